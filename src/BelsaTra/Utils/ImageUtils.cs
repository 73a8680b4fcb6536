/*
 * Pixel-level helpers for WPF bitmaps. One makes every pixel of a chosen color fully transparent;
 * the other crops a rectangle out of a bitmap and logs and returns null when that rectangle is out
 * of bounds.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelsaTra.Utils
{
	public class ImageUtils
	{
		public static BitmapSource GetImageWithTransparentBackground(BitmapImage bi, Color transparentColor)
		{
			BitmapSource source = bi;
			// Converting to Bgra32 gives a fixed 4-byte layout of B, G, R, A, which the byte
			// offsets in the loop below depend on.
			if (source.Format != PixelFormats.Bgra32)
			{
				source = new FormatConvertedBitmap(source, PixelFormats.Bgra32, null, 0);
			}

			// Four bytes per pixel with no row padding, so a 10-pixel-wide image has a stride of
			// 40.
			int stride = source.PixelWidth * source.Format.BitsPerPixel / 8;
			byte[] pixels = new byte[source.PixelHeight * stride];
			source.CopyPixels(pixels, stride, 0);

			for (int i = 0; i < source.PixelHeight*stride; i += source.Format.BitsPerPixel / 8)
			{
				// Compares only the color channels. Matching pixels lose all opacity whatever
				// their previous alpha was.
				if (pixels[i] == transparentColor.B && pixels[i + 1] == transparentColor.G && pixels[i + 2] == transparentColor.R)
				{
					pixels[i + 3] = 0; // make transparent
				}
			}
			return BitmapSource.Create(source.PixelWidth, source.PixelHeight,
			source.DpiX, source.DpiY, PixelFormats.Bgra32, source.Palette, pixels, stride);
		}

		public static CroppedBitmap GetPartOfImage(BitmapSource biSource, int xStart, int yStart, int width, int height)
		{
			try {
				// A zero width or height takes the rest of the image from the start offset.
				if (biSource.PixelHeight < yStart + height || biSource.PixelWidth < xStart + width)
					throw new Exception("Invalid parameters for GetPartOfImage");
				int w = width > 0 ? width : biSource.PixelWidth - xStart;
				int h = height > 0 ? height : biSource.PixelHeight - yStart;
				CroppedBitmap cpBitmap = new CroppedBitmap();
				cpBitmap.BeginInit();                                                                                                                                                                                      
				cpBitmap.Source = biSource;
				cpBitmap.SourceRect = new Int32Rect(xStart, yStart, w, h);
				cpBitmap.EndInit();
				return cpBitmap;
			}
			catch (Exception ex) {
				Logger.Instance().WriteLog(LogLevels.Debug, "Error: " + ex.Message);
				return null;
			}
		}
	}
}
