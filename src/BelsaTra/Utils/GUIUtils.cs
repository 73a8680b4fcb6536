/*
 * Wraps Win32 GDI region calls so code can build window shapes and apply them to a WPF window
 * through its native handle. It also has helpers that walk the visual tree, load frozen bitmaps
 * and set tooltips. Each region helper ORs a temporary region into a destination handle that the
 * caller owns, then deletes the temporary. The caller releases its own regions with deleteObject.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelsaTra.Utils
{
	public class GUIUtils
	{
		/// <summary>
		/// These values match the GDI CombineRgn mode constants, so they are passed through as
		/// plain ints.
		/// </summary>
		enum rgnOperations
		{
			RGN_AND = 1,
			RGN_OR = 2,
			RGN_XOR = 3,
			RGN_DIFF = 4,
			RGN_COPY = 5
		}

		[DllImport("user32.dll")]
		public static extern Int32 SetWindowRgn(IntPtr hWnd, IntPtr hRgn, int bRedraw);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateRectRgn(Int32 nLeft, Int32 nTop, Int32 nRight, Int32 nBottom);

		[DllImport("gdi32.dll")]
		public static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, Int32 fnCombineMode );

		[DllImport("gdi32.dll")]
		public static extern int OffsetRgn(IntPtr hrgn, Int32 nXOffset, Int32 nYOffset );

		[DllImport("gdi32.dll")]
		public static extern Int32 DeleteObject(IntPtr hGDIObj);
    
		[DllImport("gdi32.dll")]
		public static extern IntPtr ExtCreateRegion(IntPtr lpXform, uint dwCount, IntPtr lpRgnData );

		/// <summary>
		/// Matches the GDI XFORM layout: six 4-byte floats forming a 2x2 matrix (eM11..eM22) plus
		/// an x/y translation (eDx, eDy).
		/// </summary>
		[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 24)]
		private struct tagXFORM {
			[FieldOffset (0)]
			public Single eM11;
			[FieldOffset (4)]
			public Single eM12;
			[FieldOffset (8)]
			public Single eM21;
			[FieldOffset (12)]
			public Single eM22;
			[FieldOffset (16)]
			public Single eDx;
			[FieldOffset (20)]
			public Single eDy;
		}
		
		/// <summary>
		/// Copies srcRgn into a new empty region first, so the offset moves only the copy and
		/// srcRgn keeps its position. The shifted copy is then ORed into rgnWnd.
		/// </summary>
		public static void copyCombineRgn(IntPtr srcRgn, int x, int y, IntPtr rgnWnd) {
			IntPtr hRgn = CreateRectRgn(0, 0, 0, 0);
			CombineRgn(hRgn, srcRgn, IntPtr.Zero, Convert.ToInt32(rgnOperations.RGN_COPY));
			OffsetRgn(hRgn, x, y);
			CombineRgn(rgnWnd, rgnWnd, hRgn, Convert.ToInt32(rgnOperations.RGN_OR));
			DeleteObject(hRgn);
		}

		/// <summary>
		/// GDI rectangle regions exclude the right and bottom edges, so right and bottom are one
		/// past the last covered pixel.
		/// </summary>
		public static void createCombineRectRgn(int left, int top, int right, int bottom, IntPtr rgnWnd) {
			IntPtr hRgn = CreateRectRgn(left, top, right, bottom);
			CombineRgn(rgnWnd, rgnWnd, hRgn, Convert.ToInt32(rgnOperations.RGN_OR));
			DeleteObject(hRgn);
		}

		/// <summary>
		/// Turns a width and height into right and bottom edges, for example X=10 and Width=5 give
		/// left 10 and right 15.
		/// </summary>
		public static void createCombineRectRgn(Int32Rect rc, IntPtr rgnWnd) {
			createCombineRectRgn(rc.X, rc.Y, rc.X+rc.Width, rc.Y+rc.Height, rgnWnd);
		}

		/// <summary>
		/// Builds a region from raw region-data bytes, where size is their byte count, and applies
		/// an identity transform. It returns false only when an exception is thrown, after logging
		/// it.
		/// </summary>
		public static bool createRegion(byte[] regionBytes, int size, out IntPtr region) {
			region = IntPtr.Zero;
			try {
				// create managed handle
        GCHandle gCharArray = GCHandle.Alloc(regionBytes, GCHandleType.Pinned);

        // Identity matrix: eM11 and eM22 are 1 and all other entries are 0, so region coordinates
        // pass through unchanged.
        tagXFORM xForm = new tagXFORM();
        xForm.eM11 = 1f;
        xForm.eM22 = 1f;
			  xForm.eM12 = 0f;
			  xForm.eM21 = 0f;
			  xForm.eDx = 0f;
			  xForm.eDy = 0f;

        // Create Xform structure
        IntPtr hXForm = Marshal.AllocHGlobal(Marshal.SizeOf(xForm));
        Marshal.StructureToPtr(xForm, hXForm,false);

        region = ExtCreateRegion(hXForm, Convert.ToUInt32(size), gCharArray.AddrOfPinnedObject());
        Marshal.FreeHGlobal(hXForm);

        // remember to free the handle to avoid memory leaks
        gCharArray.Free();
        return true;
			}
			catch (Exception ex) {
				Logger.Instance().WriteLog(LogLevels.Debug, "Error in createRegion: " + ex.Message);
			}
			return false;
		}

		/// <summary>
		/// Gets the HWND from the WPF window, so the window must already have its native handle for
		/// the call to take effect.
		/// </summary>
		public static int setWindowRgn(Window wnd, IntPtr hRgn, int bRedraw) {
			WindowInteropHelper wih = new WindowInteropHelper(wnd);
			return SetWindowRgn(wih.Handle,hRgn,bRedraw);
		}

		public static void deleteObject(IntPtr hGDIObj) {
			if (hGDIObj == IntPtr.Zero)
				return;
			DeleteObject(hGDIObj);
		}

		/// <summary>
		/// Moves rgn right by addX and down by addY, then fills the strips left uncovered at the
		/// left and top. For example, with addX=5, addY=3, width 100 and height 50, rgn1 covers
		/// (0,0)-(5,53) and rgn2 covers (5,0)-(105,3).
		/// </summary>
		public static void increaseBottomRightRegion(int addX, int addY, int rgWidth, int rgHeight, IntPtr rgn) {
			if (addX == 0 && addY == 0)
				return;
			IntPtr rgn1 = CreateRectRgn(0, 0, addX,addY + rgHeight);
			IntPtr rgn2 = CreateRectRgn(addX, 0,addX + rgWidth, addY);
			OffsetRgn(rgn,addX,addY);
			CombineRgn(rgn, rgn, rgn1, Convert.ToInt32(rgnOperations.RGN_OR));
			CombineRgn(rgn, rgn, rgn2, Convert.ToInt32(rgnOperations.RGN_OR));
			DeleteObject(rgn1);
			DeleteObject(rgn2);
		}

		public static double AdjustDPI(double n) {
			return n;
		}

		public static double AdjustDPIInv(double n) {
			return n;
		}
		/// <summary>
		/// Depth-first search in pre-order. Each child is tested before its own children, and the
		/// first match is returned. It returns null when nothing under obj matches, and obj itself
		/// is never tested.
		/// </summary>
		public static childItem FindVisualChild<childItem>(DependencyObject obj)
			where childItem : DependencyObject
		{
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);

				if (child != null && child is childItem)
					return (childItem)child;

				childItem childOfChild = FindVisualChild<childItem>(child);
				if (childOfChild != null)
					return childOfChild;
			}

			return null;
		}

		/// <summary>
		/// Clears the Style of every FrameworkElement below obj, at every depth, but not the Style
		/// of obj itself.
		/// </summary>
		public static void RemoveAllStylesFromChildren(DependencyObject obj) {
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);

				if (child != null) {
					if (child is FrameworkElement)
						(child as FrameworkElement).Style = null;
					RemoveAllStylesFromChildren(child);
				}
			}
		}

		public static BitmapImage GetImageFromFile(string strPath) {
			try	{
				BitmapImage bmImg = new BitmapImage();
				bmImg.BeginInit();
				bmImg.UriSource = new Uri(strPath);
				bmImg.EndInit();
				// Freezing makes the bitmap read-only, so it can be used from threads other than
				// the one that created it.
				bmImg.Freeze();
				return bmImg;
			}
			catch (Exception ex) {
				Logger.Instance().WriteLog(LogLevels.Debug, strPath + ": " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// stringData must be a string or null, because it is cast directly. Literal backslash-n
		/// pairs in it become line breaks.
		/// </summary>
		public static void SetToolTip(FrameworkElement control , object stringData) {
			ToolTip tooltip = new ToolTip();
			tooltip.Content = GenUtils.MakeMultiline((string)stringData);
			control.ToolTip = tooltip;
		}

    }
}
