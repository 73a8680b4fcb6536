/*
 * Draws a progress bar from bitmaps: the filled part is a slice, cropped from the left, of one
 * image in ListOfBitmaps, and it sits over a background image taken from the same dictionary.
 * Value, a percentage, becomes ActualValue, a width in layout units. State and PreviousStateWithBg
 * are the dictionary keys for the fill image and the background image. Changes to ActualValue,
 * State, PreviousStateWithBg or ListOfBitmaps lead to OnProgressPropertyChanged, and only once the
 * dictionary is non-empty. Content and Foreground go straight to the text block, and Size sets
 * fixed dimensions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace BelsaTra.GarmeRix
{
	/// <summary>
	/// Interaction logic for RSProgressBar.xaml
	/// </summary>
	public partial class RSProgressBar : Grid
	{
		public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(string), typeof(RSProgressBar), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnContentPropertyChanged)));
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(RSProgressBar), new PropertyMetadata(-1, new PropertyChangedCallback(OnValuePropertyChanged)));
		public static readonly DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(int), typeof(RSProgressBar), new PropertyMetadata(0, new PropertyChangedCallback(OnStatePropertyChanged), new CoerceValueCallback(CoerceState)));
		public static readonly DependencyProperty PreviousStateWithBgProperty = DependencyProperty.Register("PreviousStateWithBg", typeof(int), typeof(RSProgressBar), new PropertyMetadata(0, new PropertyChangedCallback(OnPreviousStateWithBgChanged)));
		/// <summary>
		/// Holds the filled width derived from Value, not a percentage; it is registered without
		/// the public modifier and changes only through OnValuePropertyChanged.
		/// </summary>
		static readonly DependencyProperty ActualValueProperty = DependencyProperty.Register("ActualValue", typeof(Double), typeof(RSProgressBar), new PropertyMetadata(1.0, new PropertyChangedCallback(OnActualValuePropertyChanged)));
		public static readonly DependencyProperty ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(RSProgressBar), new PropertyMetadata(Brushes.White, new PropertyChangedCallback(OnForegroundPropertyChanged)));
		public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(RSProgressBarSize), typeof(RSProgressBar), new PropertyMetadata(RSProgressBarSize.ShortBigHeight, new PropertyChangedCallback(OnProgressSizePropertyChanged)));
		public static readonly DependencyProperty ListOfBitmapsProperty = DependencyProperty.Register("ListOfBitmaps", typeof(Dictionary<int, BitmapSource>), typeof(RSProgressBar), new PropertyMetadata(null, new PropertyChangedCallback(OnListOfBitmapsPropertyChanged)));

		public string Content
		{
			get { return (string)GetValue(ContentProperty); }
			set { SetValue(ContentProperty, value); }
		}

		public int Value
		{
			get { return (int)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		private double ActualValue
		{
			get { return (Double)GetValue(ActualValueProperty); }
			set { SetValue(ActualValueProperty, value); }
		}

		public int State
		{
			get { return (int)GetValue(StateProperty); }
			set { SetValue(StateProperty, value); }
		}

		public int PreviousStateWithBg
		{
			get { return (int)GetValue(PreviousStateWithBgProperty); }
			set { SetValue(PreviousStateWithBgProperty, value); }
		}

		public Brush Foreground
		{
			get { return (Brush)GetValue(ForegroundProperty); }
			set { SetValue(ForegroundProperty, value); }
		}

		public RSProgressBarSize Size
		{
			get { return (RSProgressBarSize)GetValue(SizeProperty); }
			set { SetValue(SizeProperty, value); }
		}

		public Dictionary<int, BitmapSource> ListOfBitmaps
		{
			get { return (Dictionary<int, BitmapSource>)GetValue(ListOfBitmapsProperty); }
			set { SetValue(ListOfBitmapsProperty, value); }
		}

		public RSProgressBar()
		{
			InitializeComponent();
			// The filled area stays hidden until Value receives a non-negative number.
			grdVisible.Visibility = Visibility.Hidden;
		}

		private static void OnContentPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			pb.txtContent.Text = (string)e.NewValue;
		}

		private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			int val = (int)e.NewValue;
			// Width is read at the moment Value changes, so Size should be set first, and a later
			// Size change does not rescale the fill. For example, Width 55 and Value 40 give
			// ActualValue 22, Value 150 clamps to the full 55, and a negative Value hides the
			// area.
			if (0 <= val && val <= 100)
			{
				pb.grdVisible.Visibility = Visibility.Visible;
				pb.ActualValue = pb.Width * val / 100;
			}
			else if (val > 100)
			{
				pb.grdVisible.Visibility = Visibility.Visible;
				pb.ActualValue = pb.Width;
			}
			else
				pb.grdVisible.Visibility = Visibility.Hidden;
		}

		private static void OnActualValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			// Returning while there is no dictionary keeps OnProgressPropertyChanged from indexing
			// null; the redraw waits for ListOfBitmaps to be set.
			if (pb.ListOfBitmaps == null || pb.ListOfBitmaps.Count == 0) return;
			OnProgressPropertyChanged(pb);
		}

		private static void OnStatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			if (pb.ListOfBitmaps == null || pb.ListOfBitmaps.Count == 0) return;
			OnProgressPropertyChanged(pb);
		}

		/// <summary>
		/// Without a dictionary, State is forced to 0. A negative State falls back to
		/// PreviousStateWithBg, so -1 with PreviousStateWithBg 3 yields 3, and the fill then uses
		/// the background's image.
		/// </summary>
		private static object CoerceState(DependencyObject d, object value)
		{
			var pb = (RSProgressBar)d;
			if (pb.ListOfBitmaps == null) return 0;
			if ((int)value < 0) value = pb.PreviousStateWithBg;
			return value;
		}

		private static void OnPreviousStateWithBgChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			if (pb.ListOfBitmaps == null || pb.ListOfBitmaps.Count == 0) return;
			OnProgressPropertyChanged(pb);
		}

		private static void OnForegroundPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			pb.txtContent.Foreground = (Brush)e.NewValue;
		}

		private static void OnProgressSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			if (e.NewValue == e.OldValue || e.NewValue == null) return;
			var sz = (RSProgressBarSize)e.NewValue;
			// Each case fixes both dimensions. Short sizes are 55 wide and the large one is 144,
			// while Low is 14 high and Big is 16.
			switch (sz)
			{
				case RSProgressBarSize.ShortLowHeight:
					{
						pb.Height = 14;
						pb.Width = 55;
						break;
					}
				case RSProgressBarSize.ShortBigHeight:
					{
						pb.Height = 16;
						pb.Width = 55;
						break;
					}
				case RSProgressBarSize.LargeBigHeight:
					{
						pb.Height = 16;
						pb.Width = 144;
						break;
					}

			}
		}

		private static void OnListOfBitmapsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			RSProgressBar pb = (RSProgressBar)d;
			if (e.NewValue == null || ((Dictionary<int, BitmapSource>)e.NewValue).Count == 0) return;
			// State may have been coerced to 0 while the dictionary was null, so coercing again
			// lets the value that was set, or its fallback, take effect.
			d.CoerceValue(RSProgressBar.StateProperty);
			OnProgressPropertyChanged(pb);
		}

		/// <summary>
		/// Reached only after a caller has checked that ListOfBitmaps is non-null and non-empty.
		/// </summary>
		private static void OnProgressPropertyChanged(RSProgressBar pb)
		{
			pb.grdProgress.Width = pb.ActualValue;
			// A missing or null background entry leaves the previous background image in place.
			if (pb.ListOfBitmaps.ContainsKey(pb.PreviousStateWithBg) && pb.ListOfBitmaps[pb.PreviousStateWithBg] != null)
				pb.backgroundBrush.ImageSource = pb.ListOfBitmaps[pb.PreviousStateWithBg];
			// If ActualValue truncates to 0, or the State key has no bitmap, the fill image is
			// cleared.
			if (pb.ListOfBitmaps.ContainsKey(pb.State) && pb.ListOfBitmaps[pb.State] != null && (int)pb.ActualValue > 0)
			{
				var crpPrgr = new CroppedBitmap();
				crpPrgr.BeginInit();
				crpPrgr.Source = pb.ListOfBitmaps[pb.State];
				// The crop width scales the bitmap's pixel width by the filled fraction of the
				// rendered width. For example, a 110-pixel image with ActualValue 22 and
				// ActualWidth 55 gives 44 pixels. Math.Max keeps the rectangle at least one pixel
				// wide.
				int wdth = Math.Max(1, (int)(crpPrgr.Source.PixelWidth * pb.ActualValue / pb.ActualWidth));
				crpPrgr.SourceRect = new Int32Rect(0, 0, wdth, crpPrgr.Source.PixelHeight);
				crpPrgr.EndInit();
				pb.progressBar.ImageSource = crpPrgr;
			}
			else pb.progressBar.ImageSource = null;
		}
	}

	public enum RSProgressBarSize
	{
		ShortLowHeight, ShortBigHeight, LargeBigHeight
	}
}
