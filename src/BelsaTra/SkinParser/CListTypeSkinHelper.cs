/*
 * Applies skin settings to a ListBox- or TreeView-like WPF control. SkinListBox reads the
 * control's section values through m_mb, sizes and places the control, and hands scroll bar
 * skinning to a ScrollViewerSkinHelper. It then fills the control's own resource dictionary with a
 * tiled background brush, colors and a generated style, and assigns that style. SetStyles builds
 * the style through CControlPartsSkinHelper, and both methods get the style key and background
 * image key from the same m_partNames calls, so the brush SkinListBox adds and the style it reads
 * back match what SetStyles uses. Any failure is logged, shown in a message box and reported as
 * false.
 */
using System;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using BelsaTra.Utils;
using BelsaTra.GarmeRix;
using BelsaTra.Types;
using System.Windows.Controls;
using System.Windows;

namespace BelsaTra.SkinParser {
   /// <summary>
   /// including listbox and treeview
   /// it also handles some types of list boxes only
   /// </summary>
   public class CListTypeSkinHelper : CBaseControlSkinHelper {
      /// <summary>
      /// SetStyles throws for error, so a control built with error fails SkinListBox once it
      /// reaches style creation.
      /// </summary>
      public enum ListTypes {
         error, listbox, treeview
      }

      private Control m_control;
      /// <summary>
      /// Resource keys for the style and the background brush; null when the constructor gets a
      /// null section.
      /// </summary>
      private CListTNames m_partNames;
      private ScrollViewerSkinHelper m_scrollHelper;
      private ListTypes m_type;



      /// <summary>
      /// The same control and skin arguments go to the scroll viewer helper, so both helpers skin
      /// one control from one section.
      /// </summary>
      public CListTypeSkinHelper(Control lb, string sdf, string cmp, string section, XYType xyCoordAdjust, CSkin skin, ListTypes type)
         : base(sdf, cmp, section, xyCoordAdjust, skin)
      {
         m_control = lb;
         m_partNames = section == null ? null : new CListTNames(section);
         m_scrollHelper = new ScrollViewerSkinHelper(lb, sdf, cmp, section, xyCoordAdjust, skin);
         m_type = type;
      }

      public bool SkinListBox()
      {
         try {
            // Without m_mb nothing can be read; the throw leads to the catch block below, which
            // logs the failure and returns false.
            if (m_mb == null) {
               throw new Exception("Meaning builder creation failed");
            }

            // A section marked not used hides the control and counts as success, and nothing else
            // is applied.
            if (m_mb.IsNotUsed()) {
               m_control.Visibility = Visibility.Hidden;
               return true;
            }

            // The earlier style and resources are removed first, so the Resources.Add calls below
            // do not meet keys left from an earlier skinning pass, which would throw.
            m_control.Style = null;
            m_control.Resources.MergedDictionaries.Clear();
            m_control.Resources.Clear();

            //size+position
            GenControlSkinHelper.SetSize(m_control, m_mb.GetXY("size"));
            // The position is applied only when maximize_to_parent is present and equals "0". If
            // the key is absent, GetBoolean returns null and the control keeps its current
            // position.
            bool? bMaximize = m_mb.GetBoolean("maximize_to_parent");
            if (bMaximize != null && !bMaximize.Value) {
               XYType pos = m_mb.GetXY("position");
               if (pos != null) {
                  GenControlSkinHelper.SetPositionAndAlignment(m_control, pos, m_xyCoordAdjust);
               }
            }

            // A scroll viewer failure is only a warning, and the list is skinned with whatever
            // scroll viewer it already has.
            if (!m_scrollHelper.SkinScrollViewer()) {
               Logger.Instance().WriteLog(LogLevels.Warning, m_sectionName + " will not have skinned ScrollViewer.");
            }

            // The tiled brush is added before SetStyles runs, under the background image key that
            // SetStyles also receives.
            string strKey = m_mb.GetText("bitmap_bg");
            if (strKey != null) {
               BitmapImage bg = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strKey));
               if (bg != null) {
                  SetListBoxBackground(bg);
               }
            }

            // Only RSListControl instances get bitmap lists and an image list; other controls skip
            // this step.
            RSListControl rsList = m_control as RSListControl;
            if (rsList != null) {
               rsList.ListOfBitmaps = m_skin.GetListOfBitmapsFromKeys(rsList.listOfSdfBitmaps,m_sdfName,m_cmpName,m_sectionName);
               rsList.IconImageList = m_skin.ImageListFromKey(m_sdfName, m_cmpName, m_sectionName, "imagelist");
            }

            //font
            strKey = m_mb.GetText("font");
            if (strKey != null) {
               struFontDetails? font_tmp = m_skin.GetSkinFonts().GetRSFont(strKey);
               if (font_tmp.HasValue) {
                  m_control.FontFamily = font_tmp.Value.ffamily;
                  m_control.FontSize = font_tmp.Value.fsize;
                  m_control.FontStyle = font_tmp.Value.fstyle;
                  m_control.FontWeight = font_tmp.Value.fweight;
               }
            }

            //Set is as first color instead of null because 3rd parameter in the next func has to to have value.
            Color colorListBoxText = Colors.Black;
            // If the style defines color_fg, it replaces the black default; the same style key is
            // read again further down.
            strKey = m_mb.GetText("style");
            if (strKey != null) {
               Color? color_temp = m_skin.GetSkinColors().GetColor(strKey, "color_fg");
               if (color_temp.HasValue) {
                  colorListBoxText = color_temp.Value;
               }
            }

            // A false result is turned into an exception so that the shared catch block reports
            // it.
            if (!SetStyles(colorListBoxText)) {
               throw new Exception("styles creation failed.");
            }

            //Get the other colors
            Color? color = null;
            strKey = m_mb.GetText("style");
            // These entries override WPF system color keys in the control's own resources, so
            // content inside the control that uses those system brushes picks up the skin colors.
            // Each entry is added only when the style defines it.
            if (strKey != null) {
               color = m_skin.GetSkinColors().GetColor(strKey, "color_highlight_bg");
               if (color.HasValue) {//highlight for lbox items
                  m_control.Resources.Add(SystemColors.HighlightBrushKey, new SolidColorBrush(color.Value));
               }

               color = m_skin.GetSkinColors().GetColor(strKey, "color_highlight_text");
               if (color.HasValue) {//selected_text for lboxitems
                  m_control.Resources.Add(SystemColors.HighlightTextColorKey, color);
                  m_control.Resources.Add(SystemColors.ControlTextBrushKey, new SolidColorBrush(color.Value));
               }

               color = m_skin.GetSkinColors().GetColor(strKey, "color_inactive_items");
               if (color.HasValue) {
                  m_control.Resources.Add(SystemColors.ControlBrushKey, new SolidColorBrush(color.Value));
               }
            }


            // The style is read back from the control's resources under the key passed to
            // SetStyles; if no entry exists there, the cast yields null and the control is left
            // without a style.
            m_control.Style = (Style)m_control.Resources[m_partNames.GetListBoxStyle()];
            return true;
         }
         catch (Exception exc) {
            string errMsg = "Failed skinning the ListBox or Tree " + m_sectionName + ". Error: " + exc.Message;
            Logger.Instance().WriteLog(LogLevels.Error, errMsg);
            MessageBox.Show(errMsg, "WPF");
            return false;
         }
      }

      //return: true if created successfully
      private bool SetStyles(Color colorListBoxText)
      {
         // bTree tells the parts helper whether to build a tree view style or a list box style.
         CControlPartsSkinHelper parts = new CControlPartsSkinHelper(m_skin.GetTemplatePath());
         bool bTree;
         switch (m_type) {
            case ListTypes.listbox:
               bTree = false;
               break;
            case ListTypes.treeview:
               bTree = true;
               break;
            default:
               throw new Exception("unexpected listbox-like type");
         }

         string strKey = m_mb.GetText("style");
         // Without a style key, only the text color, the scroll viewer template and the background
         // key are passed, and all six optional colors are null.
         if (strKey == null) {
            if (!parts.AddLISTTYPEStyleAndColors(m_control, m_partNames.GetListBoxStyle(), colorListBoxText,
                  m_scrollHelper.m_scrollNames.GetScrollViewerTemplate(),
                  m_partNames.GetListBoxBackgroundImage(),
                  null, null, null, null, null, null, bTree)) {
               return false;
            }
         }
         else {//do with colors and template
            // Each optional color is looked up in the style's section and is null when that entry
            // is absent.
            if (!parts.AddLISTTYPEStyleAndColors(m_control,
                  m_partNames.GetListBoxStyle(),//style
                  colorListBoxText,//color to unslected text
                  m_scrollHelper.m_scrollNames.GetScrollViewerTemplate(),//template
                  m_partNames.GetListBoxBackgroundImage(),//key to image in resources that is brush for bg
                  m_skin.GetSkinColors().GetColor(strKey, "color_highlight_items_bg"),//selected color
                  m_skin.GetSkinColors().GetColor(strKey, "color_bg_hover_item"),//mouse over color
                  m_skin.GetSkinColors().GetColor(strKey, "color_bg_selected_inactive_item"),//selected in background
                  m_skin.GetSkinColors().GetColor(strKey, "color_highlight_text"),//selected text
                  m_skin.GetSkinColors().GetColor(strKey, "color_highlight_text2"),//selected text inactive
                  m_skin.GetSkinColors().GetColor(strKey, "color_inactive_items"), bTree)) {
               return false;
            }
         }

         return true;
      }

      /// <summary>
      /// Apply background tile on the listbox.
      /// </summary>
      private void SetListBoxBackground(BitmapSource bsTemp)
      {
         if (bsTemp == null) {
            return;
         }

         // The brush tiles with an absolute viewport the size of the bitmap in pixels, so a 32 by
         // 16 image repeats every 32 by 16 units at its own size, without stretching.
         ImageBrush ib = new ImageBrush(bsTemp);
         ib.TileMode = TileMode.Tile;
         ib.ViewportUnits = BrushMappingMode.Absolute;
         ib.Stretch = Stretch.None;
         ib.Viewport = new Rect(new Point(0, 0), new Size(bsTemp.PixelWidth, bsTemp.PixelHeight));

         // Add throws if the key already exists; SkinListBox clears the resources first and calls
         // this at most once per pass.
         this.m_control.Resources.Add(m_partNames.GetListBoxBackgroundImage(), ib);
      }
   }
}
