using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;
using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
    /*---------------------------------------------------------------------
     * Helper class for making positions, sizes, and alignments.
     */
    public class GenControlSkinHelper
    {
        public static void SetSize(FrameworkElement control, XYType xySize)
        {
            if (xySize != null)
            {
                control.Width = xySize.x;
                control.Height = xySize.y;
            }
        }

        /// <summary>
        ///  nCoordAdjust is used when we are dealing with the coordinate systems having the origin in the middle.
        /// </summary>
        public static void SetPositionAndAlignment(FrameworkElement control, XYType xyPosition, XYType xyCoordAdjust)
        {
            if (xyPosition == null)
            {
                return;
            }

            if (xyPosition != null)
            {
                if (xyCoordAdjust != null)
                {
                    // This modifies the caller's XYType in place, so passing the same instance
                    // twice applies the adjustment twice.
                    xyPosition.x = xyPosition.x - xyCoordAdjust.x;
                    xyPosition.y = xyPosition.y - xyCoordAdjust.y;
                }

                // Determine alignment and margin, adjust position if origin on opposite side
                XYType xyLeftTop = new XYType(0, 0);
                XYType xyRightBottom = new XYType(0, 0);
                // A non-negative coordinate is measured from the left or top edge. A negative one
                // is measured from the right or bottom edge to the control's near side, so the
                // control's extent is subtracted to get the right or bottom margin. With x = -300
                // and Width 100, the right margin is 200.
                if (xyPosition.x >= 0)
                {
                    control.HorizontalAlignment = HorizontalAlignment.Left;
                    xyLeftTop.x = xyPosition.x;
                }
                else
                {
                    xyPosition.x = -xyPosition.x;
                    // An unset (NaN) Width counts as no extent, so the right margin is the whole
                    // distance.
                    xyPosition.x = xyPosition.x - (double.IsNaN(control.Width) ? 0 : control.Width);
                    control.HorizontalAlignment = HorizontalAlignment.Right;
                    xyRightBottom.x = xyPosition.x;
                }

                if (xyPosition.y >= 0)
                {
                    control.VerticalAlignment = VerticalAlignment.Top;
                    xyLeftTop.y = xyPosition.y;
                }
                else
                {
                    xyPosition.y = -xyPosition.y;
                    xyPosition.y = xyPosition.y - (double.IsNaN(control.Height) ? 0 : control.Height);
                    control.VerticalAlignment = VerticalAlignment.Bottom;
                    xyRightBottom.y = xyPosition.y;
                }
                // Set margin  
                control.Margin = new Thickness(xyLeftTop.x, xyLeftTop.y, xyRightBottom.x, xyRightBottom.y);
            }
        }
    }
}
