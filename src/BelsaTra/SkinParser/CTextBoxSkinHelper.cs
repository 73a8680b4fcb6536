/*
 * Skins a WPF TextBox from one skin section: optional size and position, a required background
 * image key stored as an ImageBrush resource, and a required colour style whose normal,
 * deactivated and focus text colours go into a style built by
 * CControlPartsSkinHelper.AddTEXTBOXStyle. Font settings are applied directly to the control
 * afterwards. Failures are logged, shown in a message box and reported as false.
 */
using System;
using System.Windows.Controls;
using BelsaTra.Types;
using System.Windows;
using BelsaTra.Utils;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelsaTra.SkinParser;
using BelsaTra.GarmeRix;

namespace BelsaTra.SkinParser
{
    public class CTextBoxSkinHelper : CBaseControlSkinHelper
    {
        private TextBox m_textBox;

        public CTextBoxSkinHelper(TextBox tb, 
                                string sdf, 
                                string cmp,
                                string section,
                                XYType xyCoordAdjust,
                                CSkin skin)
            : base(sdf, cmp, section, xyCoordAdjust, skin)
        {
            m_textBox = tb;
        }

        /// <summary>
        /// Returns true when the style was applied or the section is marked not used; every
        /// exception, including the explicit ones thrown for missing keys, ends in the catch below.
        /// </summary>
        public bool SkinTextBox()
        {
            string strImage;
            string backGroundResName;
            XYType xyTmp;
            BitmapImage image;
            CControlPartsSkinHelper ch;
            struFontDetails? fd;

            try
            {
                backGroundResName = "__bg";
                if (null == m_mb)
                {
                    throw new Exception("Meaning builder creation failed");
                }

                // A not-used section hides the box before anything is cleared, so its previous
                // style remains.
                if (m_mb.IsNotUsed())
                {
                    m_textBox.Visibility = System.Windows.Visibility.Collapsed;
                    return true;
                }

                m_textBox.Style = null;
                m_textBox.Resources.MergedDictionaries.Clear();
                m_textBox.Resources.Clear();

                // set size and position of helper
                xyTmp = m_mb.GetXY("size");
                // Size and position are each applied only when present, so a missing key keeps the
                // control's current value.
                if (null != xyTmp)
                {
                    GenControlSkinHelper.SetSize(m_textBox, xyTmp);
                }
                xyTmp = m_mb.GetXY("position");
                if (null != xyTmp)
                {
                    GenControlSkinHelper.SetPositionAndAlignment(m_textBox, xyTmp, m_xyCoordAdjust);
                }

                strImage = m_mb.GetText("bitmap_bg");
                // The background key is required, but an image that fails to load only leaves the
                // brush resource out and skinning goes on.
                if (null == strImage)
                {
                    throw new Exception("Background not defined");
                }
                image = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strImage));
                if (null != image)
                {
                    m_textBox.Resources.Add(backGroundResName, new ImageBrush(image));
                }

                // The colour style name is required because all three text colours are read from
                // it.
                strImage = m_mb.GetText("style");
                if (null == strImage)
                {
                    throw new Exception("Style is missing");
                }

                ch = new CControlPartsSkinHelper(m_skin.GetTemplatePath());

                // The margins are passed in left, right, top, bottom order and without DPI
                // scaling; the style name here must match the lookup that follows.
                if (!ch.AddTEXTBOXStyle(
                                    m_textBox,
                                    "myStyle",
                                    m_skin.GetSkinColors().GetColor(strImage, "color_normal_text"),
                                    m_skin.GetSkinColors().GetColor(strImage, "color_deact_text"),
                                    m_skin.GetSkinColors().GetColor(strImage, "color_focus_text"),
                                    backGroundResName,
                                    m_mb.GetInt("left_margin"),
                                    m_mb.GetInt("right_margin"),
                                    m_mb.GetInt("top_margin"),
                                    m_mb.GetInt("bottom_margin")))
                {
                    throw new Exception("Failed adding stlye");
                }

                m_textBox.Style = (Style)m_textBox.Resources["myStyle"];

                // handling font
                strImage = m_mb.GetText("font");
                // Font settings are applied only when the font key resolves, leaving the current
                // font otherwise.
                if (null != strImage)
                {
                    fd = m_skin.GetSkinFonts().GetRSFont(strImage);
                    if(fd.HasValue)
                    {
                        m_textBox.FontFamily = fd.Value.ffamily;
                        m_textBox.FontSize = fd.Value.fsize;
                        m_textBox.FontStyle = fd.Value.fstyle;
                        m_textBox.FontWeight = fd.Value.fweight;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                // The message text is shown to the user as well as written to the log.
                string strErrMsg = "Failed skinning the TextBox " + m_sectionName + ". Error: " + e.Message;
                Logger.Instance().WriteLog(LogLevels.Error, strErrMsg);
                MessageBox.Show(strErrMsg, "WPF");
                return false;
            }
        }
    }
}
