using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Reflection;

namespace BelsaTra.GarmeRix
{
	/// <summary>
	/// Interaction logic for FullNameInfoTip.xaml
	/// </summary>
	public partial class FullNameInfoTip : ToolTip
	{
		public static DependencyProperty ResizeModeProperty = DependencyProperty.Register("ResizeMode",
						typeof(ResizeModeInfoTip), typeof(FullNameInfoTip), new PropertyMetadata(ResizeModeInfoTip.ResizeToDataTemplate));
		public ResizeModeInfoTip ResizeMode
		{
			get { return (ResizeModeInfoTip)GetValue(ResizeModeProperty); }
			set { SetValue(ResizeModeProperty, value); }
		}

		public FullNameInfoTip()
		{
			InitializeComponent();
			Placement = PlacementMode.RelativePoint;
			Padding = new Thickness(0);
		}
        
		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			var tbx = PlacementTarget as TextBlock;
			if (tbx != null)
			{
				MethodInfo mi = typeof(TextBlock).GetMethod("GetLineDetails", BindingFlags.NonPublic | BindingFlags.Instance);
				object[] tmpParams = { 0, 0, 0, 0, 0 };
				mi.Invoke(tbx, tmpParams);
				int numberOfVisibleLines = (int)tmpParams[4];
				if (!string.IsNullOrEmpty(tbx.Text) && numberOfVisibleLines > 0) { Visibility = Visibility.Visible; AdjustHeightAndPosition(); }
				else Visibility = Visibility.Collapsed;
			}
			else
			{
				Visibility = Visibility.Collapsed;  //disable ToolTip
			}

            base.OnVisualParentChanged(oldParent);
		}

		private void AdjustHeightAndPosition()
		{
			if (ResizeMode == ResizeModeInfoTip.ResizeToParent) VerticalOffset = -1;		// move a tooltip top on 1 px
			else if (ResizeMode == ResizeModeInfoTip.ResizeToDataTemplate)
			{
				Control hc = GetHeaderedControl();
				if (hc != null)
				{
					double hcRealHeight = hc.ActualHeight;
					Height = hcRealHeight;			// to avoid flickering of tooltips - pre-set desired height
					Point originPoint = PlacementTarget.TranslatePoint(new Point(0, 0), hc);	// get coordinates of the placement target relative to control to which tooltip is being attached
																								
					VerticalOffset = -originPoint.Y;									// set correct vertical position for a tooltip using difference between coordinates of tooltip's placement target and  Data Template

					// align tooltip content to center-left of the tooltip if the tooltip height is bigger than its content
					var fe = this.Content as FrameworkElement;
					if (fe != null) fe.SetBinding(VerticalAlignmentProperty, GetControlBinding(Control.VerticalContentAlignmentProperty, hc));

					Height += 5;
				}
				
			}
			HorizontalOffset = -1;											// move a tooltip left on 1 px
			BindFontToTooltip();
		}

		private Control GetHeaderedControl()
		{
			for (FrameworkElement fe = (FrameworkElement)PlacementTarget; fe != null; fe = (FrameworkElement)VisualTreeHelper.GetParent(fe))
			{
				if (fe is TreeViewItem || fe is ListBoxItem) return fe as Control;
			}
			return null;
		}
		private void BindFontToTooltip()
		{

			TextBlock tbxTopTarget = PlacementTarget as TextBlock;

			this.SetBinding(ForegroundProperty, GetControlBinding(Control.ForegroundProperty, tbxTopTarget));
			this.SetBinding(FontFamilyProperty, GetControlBinding(Control.FontFamilyProperty, tbxTopTarget));
			this.SetBinding(FontSizeProperty, GetControlBinding(Control.FontSizeProperty, tbxTopTarget));
			this.SetBinding(FontStyleProperty, GetControlBinding(Control.FontStyleProperty, tbxTopTarget));
			this.SetBinding(FontWeightProperty, GetControlBinding(Control.FontWeightProperty, tbxTopTarget));

		}

		private BindingBase GetControlBinding(DependencyProperty property, FrameworkElement control)
		{
			return new Binding(property.Name) { Mode = BindingMode.OneWay, Source = control };
		}


	}


	public enum ResizeModeInfoTip
	{
		ResizeToParent,
		ResizeToDataTemplate
	}



}
