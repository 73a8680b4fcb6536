using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media;
using System.Diagnostics;
using BelsaTra.Utils;
using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
  /// <summary>
  /// Builds scroll bar, thumb, arrow and corner brushes for one control from its skin section and
  /// registers them, with the styles and template that use them, in that control's own resource
  /// dictionary.
  /// </summary>
  public class ScrollViewerSkinHelper : CBaseControlSkinHelper
  {
    private Control m_control;
    public ScrollViewerNames m_scrollNames;

    public ScrollViewerSkinHelper(Control scroll, string sdf, string cmp, string section,
                                  XYType xyCoordAdjust, CSkin skin)
      : base(sdf, cmp, section, xyCoordAdjust, skin)
    {
      m_control = scroll;
      // With a null section there are no resource names, so every later call that reads
      // m_scrollNames would fail.
      m_scrollNames = (section == null ? null : new ScrollViewerNames(section));
    }

    /// <summary>
    /// wrapping function that instantiate the skinning of the scroll viewer
    /// </summary>
    /// <returns>true iff successful</returns>
    public bool SkinScrollViewer()
    {
      // These are out parameters, so they are always assigned, with zero sizes when a scroll bar
      // is not skinned; SetStyles then still receives a definite value.
      Size sizeVertButton, sizeHorzButton; // size of (left/up) buttons
      int? hMarginWidth, vMarginHeight; // width of middle part of scroll bar

      // A missing horizontal or vertical bar only logs a warning and skinning goes on; only an
      // exception, including a failed SetStyles, makes the whole method return false.
      try
      {
        // skin horizontal scroll bar, if not there will have verticle scroll bar
        sizeHorzButton = new Size(0.0, 0.0);
        // The extra assignment above is overwritten by the out parameter; the method sets the size
        // itself before any early return.
        if (!SkinHorizontalScrollBar(out sizeHorzButton, out hMarginWidth))
        {
          Logger.Instance().WriteLog(LogLevels.Warning, m_sectionName +
                                                      " will not have horizontal scrollbar.");
        }

        // skin vertical scroll bar, if not there will have horizontal scroll bar
        if (!SkinVerticalScrollBar(out sizeVertButton, out vMarginHeight))
        {
          Logger.Instance().WriteLog(LogLevels.Warning, m_sectionName +
                                                      " will not have vertical scrollbar.");
        }

        // skin the corner (if exist)
        string filename = m_mb.GetText("bitmap_corner");
        // The corner bitmap is optional; when it is absent or cannot be loaded, no corner brush is
        // registered under the corner name, though the template set up later still refers to that
        // name.
        if (filename != null)
        {
          Debug.Assert(m_cmpName != null);
          BitmapImage bm = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
          if (bm != null)
          {
            // ResourceDictionary.Add throws on a duplicate key, so running this twice on the same
            // control ends in the catch block instead of replacing the brushes.
            m_control.Resources.Add(m_scrollNames.GetCornerImage(), new ImageBrush(bm));
          }
        }

        // construct all kind of styles needed for the 'transformation'
        if (!SetStyles(sizeVertButton, sizeHorzButton, hMarginWidth, vMarginHeight))
        {
          // Thrown rather than returned so that the failure is logged and shown to the user in one
          // place.
          throw new Exception("styles creation failed.");
        }

        return true;
      }
      catch (Exception e)
      {
        string error = "Failed skinning the ScrollViewer " + m_sectionName + ". Error: " + e.Message;
        Logger.Instance().WriteLog(LogLevels.Error, error);
        // Every failure shows a modal message box on top of the log entry, so this method must run
        // on the UI thread.
        MessageBox.Show(error, "WPF");
        return false;
      }
    }

    /// <summary>
    /// method that skins the horizontal scroll bar
    /// </summary>
    /// <param name="sizeHorizButton">the size of the left button of the scroll bar</param>
    /// <param name="hMarginWidth">width of the middle part of the bar</param>
    /// <returns>true iff successful</returns>
    private bool SkinHorizontalScrollBar(out Size sizeHorizButton, out int? hMarginWidth)
    {
      // The horizontal skin bitmap holds four equal cells of width cx: index 0 is the left arrow,
      // 1 the right arrow, 2 the thumb and 3 the track background.
      string filename;
      BitmapImage bmUpRaw = null, bmMoRaw = null, bmDoRaw = null;
      int? cx, cy;
      cy = null;
      sizeHorizButton = new Size(0.0, 0.0);
      // Defaults returned when the method exits early, before a size is known.
      hMarginWidth = null;

      // get the main bitmap
      filename = m_mb.GetText("bitmap_horz_sb");
      if (filename == null)
        return false;
      // The up image is required; the hover and pressed images fall back to it further below.
      bmUpRaw = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
      if (bmUpRaw == null)
        return false;

      // get cx1 - the width of one of the arrows
      cx = m_mb.GetInt("horz_sb_arrows_width");
      // Without the cell width the bitmap cannot be cut into cells, so the horizontal bar is not
      // skinned.
      if (!cx.HasValue)
        return false;

      // get the height of the image
      cy = m_mb.GetInt("horz_sb_height");
      // When no height is given, the full pixel height of the bitmap is used as the cell height.
      if (!cy.HasValue)
        cy = bmUpRaw.PixelHeight;

      // get wm - the width of the horizontal margins
      hMarginWidth = m_mb.GetInt("horz_sb_margins_width");
      // Zero margins make GetPieceThumb return null for the thumb ends, so the checks below then
      // make this bar fail.
      if (!hMarginWidth.HasValue)
        hMarginWidth = 0;

      // get the other images
      filename = m_mb.GetText("bitmap_horz_sb_mo");
      if (filename != null)
      {
        bmMoRaw = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
      }
      else
      {
        // Reusing the up bitmap gives the same look in every state, and since all three lists then
        // have the same size, the four-cell check still holds.
        bmMoRaw = bmUpRaw; // if none use the other
      }

      filename = m_mb.GetText("bitmap_horz_sb_do");
      if (filename != null)
      {
        bmDoRaw = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
      }
      else
      {
        bmDoRaw = bmUpRaw; // if none use the other
      }

      // create image list for the results
      ImageList ilUp = new ImageList(bmUpRaw, cx.Value, cy.Value);
      ImageList ilMo = new ImageList(bmMoRaw, cx.Value, cy.Value);
      ImageList ilDo = new ImageList(bmDoRaw, cx.Value, cy.Value);

      // make sure they are all 4 images
      Debug.Assert(ilUp.IconCount() == 4 && ilMo.IconCount() == 4 && ilDo.IconCount() == 4);
      // The asserts fire only in debug builds; this check keeps release builds from indexing cells
      // that do not exist.
      if (ilUp.IconCount() != 4 || ilMo.IconCount() != 4 || ilDo.IconCount() != 4)
        return false;

      // for making all thumb styles
      // make sure the thumb will be used to span/stretch
      CroppedBitmap cbUpCenter = ilUp.GetIcon(2);
      // The full uncropped thumb cell is kept, because the end pieces are cut from its edges, not
      // from the one-pixel strip.
      CroppedBitmap cbMoCenter = ilMo.GetIcon(2);
      CroppedBitmap cbDoCenter = ilDo.GetIcon(2);

      // adjust them to 1 pixel wide
      CroppedBitmap thbUpCenter = AdjustHorizontalThumb(cbUpCenter);
      CroppedBitmap thbMoCenter = AdjustHorizontalThumb(cbMoCenter);
      CroppedBitmap thbDoCenter = AdjustHorizontalThumb(cbDoCenter);

      // make sure adjusting the thumb ended as expected
      Debug.Assert(thbUpCenter != null && thbMoCenter != null && thbDoCenter != null);
      if (thbUpCenter == null || thbMoCenter == null || thbDoCenter == null)
        return false;

      // the pieces of the thumb
      CroppedBitmap thbUpLeft = GetPieceThumb(cbUpCenter, ScrollViewerNames.eDirections.eLeft, hMarginWidth);
      CroppedBitmap thbMoLeft = GetPieceThumb(cbMoCenter, ScrollViewerNames.eDirections.eLeft, hMarginWidth);
      CroppedBitmap thbDoLeft = GetPieceThumb(cbDoCenter, ScrollViewerNames.eDirections.eLeft, hMarginWidth);

      // make sure all are valid
      Debug.Assert(thbUpLeft != null && thbUpLeft != null && thbDoLeft != null);
      if (thbUpLeft == null || thbMoLeft == null || thbDoLeft == null)
        return false;

      CroppedBitmap thbUpRight = GetPieceThumb(cbUpCenter, ScrollViewerNames.eDirections.eRight, hMarginWidth);
      CroppedBitmap thbMoRight = GetPieceThumb(cbMoCenter, ScrollViewerNames.eDirections.eRight, hMarginWidth);
      CroppedBitmap thbDoRight = GetPieceThumb(cbDoCenter, ScrollViewerNames.eDirections.eRight, hMarginWidth);

      // make sure all are valid
      Debug.Assert(thbUpRight != null && thbUpRight != null && thbDoRight != null);
      if (thbUpRight == null || thbMoRight == null || thbDoRight == null)
        return false;

      // set the size
      sizeHorizButton = new Size(cx.Value, cy.Value);

      // create the resources for the control
      // thumb buttons
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eCenter,
                                                          eButtonStates.bstUp), new ImageBrush(thbUpCenter));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eCenter,
                                                          eButtonStates.bstMo), new ImageBrush(thbMoCenter));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eCenter,
                                                          eButtonStates.bstDo), new ImageBrush(thbDoCenter));

      // pieces of the thumb
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eLeft,
                                                          eButtonStates.bstUp), new ImageBrush(thbUpLeft));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eLeft,
                                                          eButtonStates.bstMo), new ImageBrush(thbMoLeft));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eLeft,
                                                          eButtonStates.bstDo), new ImageBrush(thbDoLeft));

      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eRight,
                                                          eButtonStates.bstUp), new ImageBrush(thbUpRight));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eRight,
                                                          eButtonStates.bstMo), new ImageBrush(thbMoRight));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eRight,
                                                          eButtonStates.bstDo), new ImageBrush(thbDoRight));

      // scroll buttons
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eLeft,
                                                                 eButtonStates.bstUp), new ImageBrush(ilUp.GetIcon(0)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eLeft,
                                                                 eButtonStates.bstMo), new ImageBrush(ilMo.GetIcon(0)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eLeft,
                                                                 eButtonStates.bstDo), new ImageBrush(ilDo.GetIcon(0)));

      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eRight,
                                                                 eButtonStates.bstUp), new ImageBrush(ilUp.GetIcon(1)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eRight,
                                                                 eButtonStates.bstMo), new ImageBrush(ilMo.GetIcon(1)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eRight,
                                                                 eButtonStates.bstDo), new ImageBrush(ilDo.GetIcon(1)));

      // scrollbar background
      m_control.Resources.Add(m_scrollNames.GetScrollBarBackgroundImage(false), new ImageBrush(ilUp.GetIcon(3)));

      return true;
    }

    /// <summary>
    /// method that skins the vertical scroll bar
    /// </summary>
    /// <param name="sizeVertButton">the size of the up button of the scroll bar</param>
    /// <param name="vMarginHeight">height of the middle part of the bar</param>
    /// <returns>true iff successful</returns>
    private bool SkinVerticalScrollBar(out Size sizeVertButton, out int? vMarginHeight)
    {
      // The vertical skin bitmap uses the same layout stacked downward: cells of height cy, with
      // index 0 the up arrow, 1 the down arrow, 2 the thumb and 3 the track.
      string filename;                      // filename of the main image
      BitmapImage bmUpRaw = null, bmMoRaw = null, bmDoRaw = null;
      int? cx, cy;
      cx = null;
      sizeVertButton = new Size(0.0, 0.0);
      vMarginHeight = null;

      // get the main bitmap
      filename = m_mb.GetText("bitmap_vert_sb");
      if (filename == null)
        return false;
      bmUpRaw = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
      if (bmUpRaw == null)
        return false;

      // get cy1 - the height of one of the arrows
      cy = m_mb.GetInt("vert_sb_arrows_height");
      // Without the arrow height the bitmap cannot be cut, so the vertical bar is not skinned.
      if (!cy.HasValue)
        return false;

      // get the width of the image
      cx = m_mb.GetInt("vert_sb_width");
      // When no width is given, the full pixel width of the bitmap is used as the cell width.
      if (!cx.HasValue)
        cx = bmUpRaw.PixelWidth;

      // get wm - the height of the vertical margins
      vMarginHeight = m_mb.GetInt("vert_sb_margins_height");
      // A zero margin makes the thumb end pieces null, which then makes this bar fail below.
      if (!vMarginHeight.HasValue)
        vMarginHeight = 0;

      // get the other images
      filename = m_mb.GetText("bitmap_vert_sb_mo");
      if (filename != null)
      {
        bmMoRaw = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
      }
      else
      {
        bmMoRaw = bmUpRaw; // if none use the other
      }

      filename = m_mb.GetText("bitmap_vert_sb_do");
      if (filename != null)
      {
        bmDoRaw = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, filename));
      }
      else
      {
        bmDoRaw = bmUpRaw; // if none use the other
      }

      // create image list for the results
      ImageList ilUp = new ImageList(bmUpRaw, cx.Value, cy.Value);
      ImageList ilMo = new ImageList(bmMoRaw, cx.Value, cy.Value);
      ImageList ilDo = new ImageList(bmDoRaw, cx.Value, cy.Value);

      // make sure they are all 4 images
      Debug.Assert(ilUp.IconCount() == 4 && ilMo.IconCount() == 4 && ilDo.IconCount() == 4);
      // Kept apart from the debug-only assert so release builds also reject a bitmap that does not
      // split into exactly four cells.
      if (ilUp.IconCount() != 4 || ilMo.IconCount() != 4 || ilDo.IconCount() != 4)
        return false;

      // for making all thumb styles
      // make sure the thumb will be used to span/stretch
      CroppedBitmap cbUpCenter = ilUp.GetIcon(2);
      CroppedBitmap cbMoCenter = ilMo.GetIcon(2);
      CroppedBitmap cbDoCenter = ilDo.GetIcon(2);

      // adjust them to 1 pixel high
      CroppedBitmap thbUpCenter = AdjustVerticalThumb(cbUpCenter);
      CroppedBitmap thbMoCenter = AdjustVerticalThumb(cbMoCenter);
      CroppedBitmap thbDoCenter = AdjustVerticalThumb(cbDoCenter);

      // make sure adjusting the thumb ended as expected
      Debug.Assert(thbUpCenter != null && thbMoCenter != null && thbDoCenter != null);
      if (thbUpCenter == null || thbMoCenter == null || thbDoCenter == null)
        return false;

      // the pieces of the thumb
      CroppedBitmap thbUpUp = GetPieceThumb(cbUpCenter, ScrollViewerNames.eDirections.eUp, vMarginHeight);
      CroppedBitmap thbMoUp = GetPieceThumb(cbMoCenter, ScrollViewerNames.eDirections.eUp, vMarginHeight);
      CroppedBitmap thbDoUp = GetPieceThumb(cbDoCenter, ScrollViewerNames.eDirections.eUp, vMarginHeight);

      // make sure all are valid
      Debug.Assert(thbUpUp != null && thbUpUp != null && thbDoUp != null);
      if (thbUpUp == null || thbMoUp == null || thbDoUp == null)
        return false;

      CroppedBitmap thbUpDown = GetPieceThumb(cbUpCenter, ScrollViewerNames.eDirections.eDown, vMarginHeight);
      CroppedBitmap thbMoDown = GetPieceThumb(cbMoCenter, ScrollViewerNames.eDirections.eDown, vMarginHeight);
      CroppedBitmap thbDoDown = GetPieceThumb(cbDoCenter, ScrollViewerNames.eDirections.eDown, vMarginHeight);

      // make sure all are valid
      Debug.Assert(thbUpDown != null && thbUpDown != null && thbDoDown != null);
      if (thbUpDown == null || thbMoDown == null || thbDoDown == null)
        return false;

      // set the size
      sizeVertButton = new Size(cx.Value, cy.Value);

      // create the resources for the control
      // thumb buttons
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eCenter,
                                                          eButtonStates.bstUp), new ImageBrush(thbUpCenter));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eCenter,
                                                          eButtonStates.bstMo), new ImageBrush(thbMoCenter));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eCenter,
                                                          eButtonStates.bstDo), new ImageBrush(thbDoCenter));

      // pieces of the thumb
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eUp,
                                                          eButtonStates.bstUp), new ImageBrush(thbUpUp));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eUp,
                                                          eButtonStates.bstMo), new ImageBrush(thbMoUp));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eUp,
                                                          eButtonStates.bstDo), new ImageBrush(thbDoUp));

      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eDown,
                                                          eButtonStates.bstUp), new ImageBrush(thbUpDown));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eDown,
                                                          eButtonStates.bstMo), new ImageBrush(thbMoDown));
      m_control.Resources.Add(m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eDown,
                                                          eButtonStates.bstDo), new ImageBrush(thbDoDown));

      // scroll buttons
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eUp,
                                                                 eButtonStates.bstUp), new ImageBrush(ilUp.GetIcon(0)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eUp,
                                                                 eButtonStates.bstMo), new ImageBrush(ilMo.GetIcon(0)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eUp,
                                                                 eButtonStates.bstDo), new ImageBrush(ilDo.GetIcon(0)));

      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eDown,
                                                                 eButtonStates.bstUp), new ImageBrush(ilUp.GetIcon(1)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eDown,
                                                                 eButtonStates.bstMo), new ImageBrush(ilMo.GetIcon(1)));
      m_control.Resources.Add(m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eDown,
                                                                 eButtonStates.bstDo), new ImageBrush(ilDo.GetIcon(1)));

      // scrollbar background
      m_control.Resources.Add(m_scrollNames.GetScrollBarBackgroundImage(true), new ImageBrush(ilUp.GetIcon(3)));

      return true;
    }

    /// <summary>
    /// method that gets a piece from the edge of the source image
    /// supports up, down, left and right
    /// </summary>
    /// <param name="cbSource">the source image to extract from</param>
    /// <param name="eDirections">direction of extraction</param>
    /// <param name="pieceSize">the width/height of the piece</param>
    /// <returns>CroppedBitmap of the extraction or null if fails</returns>
    private CroppedBitmap GetPieceThumb(CroppedBitmap cbSource, ScrollViewerNames.eDirections eDirections, int? pieceSize)
    {
      // Returns null for an empty source or a missing, zero or negative size; a size larger than
      // the source is not checked here and is left to GetPartOfImage.
      if (cbSource == null || cbSource.PixelHeight == 0 || cbSource.PixelWidth == 0 ||
          !pieceSize.HasValue || pieceSize.Value <= 0)
        return null;

      switch (eDirections)
      {
        case ScrollViewerNames.eDirections.eUp:
          return ImageUtils.GetPartOfImage(cbSource, 0, 0, cbSource.PixelWidth, pieceSize.Value);
        case ScrollViewerNames.eDirections.eDown:
          // The bottom piece starts pieceSize rows above the end, so it ends on the last row.
          return ImageUtils.GetPartOfImage(cbSource, 0, cbSource.PixelHeight - pieceSize.Value,
                                                 cbSource.PixelWidth, pieceSize.Value);
        case ScrollViewerNames.eDirections.eLeft:
          return ImageUtils.GetPartOfImage(cbSource, 0, 0, pieceSize.Value, cbSource.PixelHeight);
        case ScrollViewerNames.eDirections.eRight:
          // The right piece starts pieceSize columns before the end, so it ends on the last
          // column.
          return ImageUtils.GetPartOfImage(cbSource, cbSource.PixelWidth - pieceSize.Value, 0,
                                                     pieceSize.Value, cbSource.PixelHeight);
      }

      // Center is not a valid edge, and any direction other than the four edges gives null.
      return null;
    }

    /// <summary>
    /// adjust the source (vertical) image to one pixel height
    /// </summary>
    /// <param name="cbSource">source image</param>
    /// <returns>a cropped bitmap of 1 pixle vertical thumb</returns>
    private CroppedBitmap AdjustVerticalThumb(CroppedBitmap cbSource)
    {
      if (cbSource == null || cbSource.PixelHeight == 0)
        return null;

      // if only one pixel simply return identity
      if (cbSource.PixelHeight == 1)
        return cbSource;

      // take the middle middle pixel the height
      int height = (cbSource.PixelHeight / 2) - 1;
      return ImageUtils.GetPartOfImage(cbSource, 0, height, cbSource.PixelWidth, 1);
    }

    /// <summary>
    /// adjust the source (horizontal) image to one pixel width
    /// </summary>
    /// <param name="cbSource">source image</param>
    /// <returns>a cropped bitmap of 1 pixle horizontal thumb</returns>
    private CroppedBitmap AdjustHorizontalThumb(CroppedBitmap cbSource)
    {
      if (cbSource == null || cbSource.PixelWidth == 0)
        return null;

      // if only one pixel simply return identity
      if (cbSource.PixelWidth == 1)
        return cbSource;

      // take the middle middle pixel of the width
      int width = (cbSource.PixelWidth / 2) - 1;
      return ImageUtils.GetPartOfImage(cbSource, width, 0, 1, cbSource.PixelHeight);
    }

    /// <summary>
    /// set all the needed styles
    /// </summary>
    /// <param name="sizeVerticalButton">size of the up button</param>
    /// <param name="sizeHorizontalButton">size of the left button</param>
    /// <param name="hMarginWidth">width of horizontal thumb (pieces)</param>
    /// <param name="vMarginHeight">height of verticle thumb (pieces)</param>
    /// <returns>true if successful</returns>
    private bool SetStyles(Size sizeVerticalButton, Size sizeHorizontalButton, int? hMarginWidth, int? vMarginHeight)
    {
      // Each style below refers to brushes and styles by resource name, so the brushes must
      // already be in m_control.Resources, and the scroll bar style must be added after the
      // button, page and thumb styles it names.
      CControlPartsSkinHelper csh = new CControlPartsSkinHelper(m_skin.GetTemplatePath());

      // add pageButton style
      if (!csh.AddPAGEBUTTONStyle(m_control, m_scrollNames.GetPageButtonStyle()))
        return false;

      // add the thumb styles (vertical and horizontal)
      if (!csh.AddTHUMBScrollViewerStyle(m_control, m_scrollNames.GetThumbStyle(true), "thumbV.xaml",
                                         Convert.ToInt32(sizeVerticalButton.Width), 0, 
                                         (vMarginHeight == null ? 0 : vMarginHeight.Value),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eCenter, eButtonStates.bstUp),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eCenter, eButtonStates.bstMo),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eCenter, eButtonStates.bstDo),
  
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eUp, eButtonStates.bstUp),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eUp, eButtonStates.bstMo),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eUp, eButtonStates.bstDo),
    
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eDown, eButtonStates.bstUp),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eDown, eButtonStates.bstMo),
                  m_scrollNames.GetThumbImage(true, ScrollViewerNames.eDirections.eDown, eButtonStates.bstDo)))
        return false;

      // The horizontal thumb is the mirror case: a width of zero, the arrow height, and the left
      // and right end pieces.
      if (!csh.AddTHUMBScrollViewerStyle(m_control, m_scrollNames.GetThumbStyle(false), "thumbH.xaml",
                                         0, Convert.ToInt32(sizeHorizontalButton.Height),
                                         (hMarginWidth == null ? 0 : hMarginWidth.Value),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eCenter, eButtonStates.bstUp),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eCenter, eButtonStates.bstMo),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eCenter, eButtonStates.bstDo),
  
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eLeft, eButtonStates.bstUp),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eLeft, eButtonStates.bstMo),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eLeft, eButtonStates.bstDo),
    
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eRight, eButtonStates.bstUp),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eRight, eButtonStates.bstMo),
                  m_scrollNames.GetThumbImage(false, ScrollViewerNames.eDirections.eRight, eButtonStates.bstDo)))
        return false;

      // add scroll button style
      if (!csh.AddSCROLLBUTTONStyle(m_control, m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eUp), 
                                    Convert.ToInt32(sizeVerticalButton.Width), Convert.ToInt32(sizeVerticalButton.Height),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eUp, eButtonStates.bstUp),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eUp, eButtonStates.bstMo),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eUp, eButtonStates.bstDo)))
        return false;

      if (!csh.AddSCROLLBUTTONStyle(m_control, m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eDown),
                                    Convert.ToInt32(sizeVerticalButton.Width), Convert.ToInt32(sizeVerticalButton.Height),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eDown, eButtonStates.bstUp),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eDown, eButtonStates.bstMo),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eDown, eButtonStates.bstDo)))
        return false;

      if (!csh.AddSCROLLBUTTONStyle(m_control, m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eLeft),
                                    Convert.ToInt32(sizeHorizontalButton.Width), Convert.ToInt32(sizeHorizontalButton.Height),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eLeft, eButtonStates.bstUp),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eLeft, eButtonStates.bstMo),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eLeft, eButtonStates.bstDo)))
        return false;

      if (!csh.AddSCROLLBUTTONStyle(m_control, m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eRight),
                                    Convert.ToInt32(sizeHorizontalButton.Width), Convert.ToInt32(sizeHorizontalButton.Height),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eRight, eButtonStates.bstUp),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eRight, eButtonStates.bstMo),
                     m_scrollNames.GetScrollButtonImage(ScrollViewerNames.eDirections.eRight, eButtonStates.bstDo)))
        return false;

      // add scroll bar style
      if (!csh.AddSCROLLBARStyle(m_control, m_scrollNames.GetScrollBarStyle(), 
                                Convert.ToInt32(sizeVerticalButton.Width), Convert.ToInt32(sizeHorizontalButton.Height), 
                                Convert.ToInt32(sizeVerticalButton.Height), Convert.ToInt32(sizeHorizontalButton.Width), 
                                m_scrollNames.GetScrollBarBackgroundImage(true), 
                                m_scrollNames.GetScrollBarBackgroundImage(false), 
                                m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eUp), 
                                m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eDown), 
                                m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eLeft), 
                                m_scrollNames.GetScrollButtonStyle(ScrollViewerNames.eDirections.eRight),
                                m_scrollNames.GetPageButtonStyle(), 
                                m_scrollNames.GetThumbStyle(true), 
                                m_scrollNames.GetThumbStyle(false)))
        return false;

      // add the scroll viewer template
      if (!csh.AddSCROLLVIEWERTemplate(m_control, m_scrollNames.GetScrollViewerTemplate(), 
                                       m_scrollNames.GetCornerImage(),
                                       m_scrollNames.GetScrollBarStyle(),
                                       m_scrollNames.GetScrollBarStyle()))
        return false;

      return true;
    }
  }
}
