/*
 * Skins a WPF ComboBox from one skin section: it checks the section, sets size and position, loads
 * four arrow-button images with fallbacks, reads font and colour settings and builds a style
 * through CControlPartsSkinHelper.AddCOMBOBOXStyle, then overrides highlight and grey-text system
 * colours locally. The section data, skin, component name and coordinate adjustment come from the
 * CBaseControlSkinHelper base, and the target control is given to the constructor, so SkinComboBox
 * runs after construction. Any failure inside SkinComboBox is logged, shown in a message box and
 * reported as false.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using BelsaTra.Types;
using BelsaTra.Utils;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelsaTra.SkinParser;

namespace BelsaTra.SkinParser
{
    public class CComboBoxSkinHelper : CBaseControlSkinHelper
    {
        private ComboBox m_comboBox;

        public CComboBoxSkinHelper(ComboBox cb, 
                                string sdf, 
                                string cmp,
                                string section,
                                XYType xyCoordAdjust,
                                CSkin skin)
            : base(sdf, cmp, section, xyCoordAdjust, skin)
        {
            m_comboBox = cb;
        }

        /// <summary>
        /// Returns true when the style was applied or the section is marked not used; every thrown
        /// exception, including the explicit ones, ends in the catch below.
        /// </summary>
        public bool SkinComboBox()
        {
            const string myStyleName = "_myStyle";
            string strImage, strColor;
            XYType xySize;
            BitmapImage image, imageCopy;
            struFontDetails? fd;
            Color? colBG, colFont, colPerim;

            try
            {
                if (null == m_mb)
                {
                    throw new Exception("Meaning builder creation failed");
                }

                // A not-used section hides the box before anything is cleared, so its old style
                // and resources stay in place.
                if (m_mb.IsNotUsed())
                {
                    m_comboBox.Visibility = System.Windows.Visibility.Collapsed;
                    return true;
                }

                // Clearing lets the fixed resource keys added below be added again on a re-skin.
                m_comboBox.Style = null;
                m_comboBox.Resources.MergedDictionaries.Clear();
                m_comboBox.Resources.Clear();

                // set size and position of helper
                GenControlSkinHelper.SetSize(m_comboBox, m_mb.GetXY("size"));
                GenControlSkinHelper.SetPositionAndAlignment(m_comboBox, m_mb.GetXY("position"), m_xyCoordAdjust);

                CControlPartsSkinHelper ch = new CControlPartsSkinHelper(m_skin.GetTemplatePath());

                string stlName = myStyleName;               

                // The drop-down list size comes from size_list; without it the control's own size
                // is used with the height forced to 100.
                xySize = m_mb.GetXY("size_list");
                if (null == xySize)
                {// no size defined
                    xySize = m_mb.GetXY("size");
                    xySize.y = 100;
                }
                
                // Reading scroll button images
                image = null;
                imageCopy = null;
                // The up image is mandatory; the later states each fall back to the image of the
                // state before them.
                strImage = m_mb.GetText("bitmap_up");
                if (null != strImage)
                {
                    image = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strImage));
                }
                if (null == image)
                {
                    throw new Exception("bitmap_up missing.");
                }
                m_comboBox.Resources.Add("_up", new ImageBrush(image));
                imageCopy = image; // default if not exists
                strImage = m_mb.GetText("bitmap_mo");
                if (null != strImage)
                {
                    image = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strImage));
                }
                // image still holds the previous state's picture when the key is missing and is
                // null when loading failed, so both cases end up with the previous image; with
                // only bitmap_up and bitmap_do defined, _mo gets the up image and _da gets the
                // pressed image.
                if (null == image)
                {// view list arrow button mouse over
                    image = imageCopy;
                }
                m_comboBox.Resources.Add("_mo", new ImageBrush(image));
                imageCopy = image; // default if not exists
                strImage = m_mb.GetText("bitmap_do");
                if (null != strImage)
                {// view list arrow mouse down
                    image = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strImage));
                }
                if (null == image)
                {
                    image = imageCopy;
                }
                m_comboBox.Resources.Add("_do", new ImageBrush(image));
                imageCopy = image; // default if not exists
                strImage = m_mb.GetText("bitmap_da");
                if (null != strImage)
                {// view list arrow disabled
                    image = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strImage));
                }
                if (null == image)
                {
                    image = imageCopy;
                }
                m_comboBox.Resources.Add("_da", new ImageBrush(image));

                // other properties
                fd = null;
                strImage = m_mb.GetText("font");
                if (null != strImage)
                {
                    fd = m_skin.GetSkinFonts().GetRSFont(strImage);
                }
                // All three colours stay null without a style key; the background then defaults to
                // black in the call below.
                colBG = colFont = colPerim = null;
                strColor = m_mb.GetText("style");
                if (null != strColor)
                {
                    colBG = m_skin.GetSkinColors().GetColor(strColor, "color_normal_bk");
                    colFont = m_skin.GetSkinColors().GetColor(strColor, "color_normal_text");
                    colPerim = m_skin.GetSkinColors().GetColor(strColor, "color_border");
                }
                int dropDownColumns = 1;

                // The four brush keys are passed by name, and the margins are passed as read,
                // without DPI scaling; unlike the button helper, top and bottom use textTopMargin
                // and textBottomMargin.
                if (!ch.AddCOMBOBOXStyle(
                                        m_comboBox,
                                        stlName,
                                        xySize.intX(), 
                                        xySize.intY(),
                                        "_up",
                                        "_mo",
                                        "_do",
                                        "_da",
                                        (null == fd) ? null : fd.Value.ffamily.ToString(),
                                        (null == fd) ? 0 : fd.Value.fsize,
                                        (null == fd) ? FontWeights.Normal : fd.Value.fweight, 
                                        (null == fd) ? FontStyles.Normal : fd.Value.fstyle,
                                        (null == colBG) ? Colors.Black : colBG.Value,
                                        m_mb.GetInt("textLeftMargin"),
                                        m_mb.GetInt("textTopMargin"),
                                        m_mb.GetInt("textRightMargin"),
                                        m_mb.GetInt("textBottomMargin"),
                                        colFont,
                                        colPerim, dropDownColumns))
                {
                    throw new Exception("Failed creating style for scroll viewer.");
                }

                // now colors for system 
                colBG = null;
                // These resources override the listed system colour keys for resource lookups made
                // inside this combo box only, changing the highlight and disabled text colours of
                // its items.
                strColor = m_mb.GetText("style");
                if (null != strColor)
                {
                    colBG = m_skin.GetSkinColors().GetColor(strColor, "color_highlight_bk");
                    if (colBG.HasValue)
                    {
                        m_comboBox.Resources.Add(System.Windows.SystemColors.HighlightBrushKey, new SolidColorBrush(colBG.Value));
                    }
                    colBG = m_skin.GetSkinColors().GetColor(strColor, "color_highlight_text");
                    if (colBG.HasValue)
                    {
                        // This key is a colour key, so the Color value itself is stored rather
                        // than a brush.
                        m_comboBox.Resources.Add(System.Windows.SystemColors.HighlightTextColorKey, colBG);
                    }
                    colBG = m_skin.GetSkinColors().GetColor(strColor, "color_deact_text");
                    if (colBG.HasValue)
                    {
                        m_comboBox.Resources.Add(System.Windows.SystemColors.GrayTextBrushKey, new SolidColorBrush(colBG.Value));
                    }
                }

                // The style built by AddCOMBOBOXStyle is read back from the control's resources
                // under the same name.
                m_comboBox.Style = (Style)m_comboBox.Resources[stlName];

                return true;
            }
            catch (Exception e)
            {
                // The message text is shown to the user as well as written to the log.
                string strErrMsg = "Failed skinning the ListBox " + m_sectionName + ". Error: " + e.Message;
                Logger.Instance().WriteLog(LogLevels.Error, strErrMsg);
                MessageBox.Show(strErrMsg, "WPF");
                return false;
            }
        }
    }
}
