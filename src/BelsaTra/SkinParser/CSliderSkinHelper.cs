/*
 * Skins a WPF Slider from one sdf section. SkinSlider reads the total size, the background cuts
 * and the channel and thumb placements through the meaning builder. It then fills the slider's own
 * resource dictionary with background and thumb brushes. After that it asks
 * CControlPartsSkinHelper for page button, thumb and slider styles, which refer to those brushes
 * and styles by their key names. AddBackgroundResources and MakeThumbStyles are called only from
 * SkinSlider, after it has cleared the resources, so their Add calls start from an empty
 * dictionary. Every failure inside SkinSlider's try block is raised as an exception and turned
 * into a log entry, a message box and a false result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using BelsaTra.Utils;
using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
    /// <summary>
    /// Helper class for an Slider.
    /// Skinning of the Slider has to be done in 2 steps:
    /// a) Skin static resources and slider size -> font, image and main resources
    /// b) Make needed styles for interactive parts -> button style, thumb style -> make this possibly twice
    /// </summary>
    class CSliderSkinHelper : CBaseControlSkinHelper
    {
        /// <summary>
        /// The slider being skinned; all background and thumb brushes below are added to its own
        /// Resources.
        /// </summary>
        private Slider m_slider;

        public CSliderSkinHelper(Slider sl, string sdf, string cmp, string section, XYType xyCoordAdjust, CSkin skin)
            : base(sdf, cmp, section, xyCoordAdjust, skin)
        {
            m_slider = sl;
        }


        /// <summary>
        /// Skin the Slider. 
        /// </summary>
        public bool SkinSlider()
        {
            XYType xy;
            XYType size;
            int? nTmp;

            // parameters
            int nBgLeftCut = 0;
            int nBgRightCut = 0;
            int nMidPositionX = 0;
            int nMidPositionY = 0;
            int nMidSizeX = 0;
            int nMidSizeY = 0;
            int nMidWidth = 0;
            int nThumbPositionX = 0;
            int nThumbPositionY = 0;

            try
            {
                //Check if OK
                if (m_mb == null)
                {
                    throw new Exception("Meaning builder creation failed");
                }
                // A section marked as not used hides the slider and counts as success, leaving its
                // previous style and resources as they were.
                if (m_mb.IsNotUsed())
                {
                    m_slider.Visibility = Visibility.Hidden;
                    return true;
                }
                // Clearing the style and both dictionaries lets the slider be skinned again:
                // ResourceDictionary.Add throws on a key that already exists, and fixed keys such
                // as bgLeft and thUP are added on every run.
                m_slider.Style = null;
                m_slider.Resources.MergedDictionaries.Clear();
                m_slider.Resources.Clear();

                //Get Values
                //total size of slider
                size = m_mb.GetXY("size");
                if (size == null)
                {
                    throw new Exception("size is missing is sdf");
                }

                // Missing cuts default to 0, which AddBackgroundResources turns into a plain white
                // brush for that end instead of an image slice.
                nTmp = m_mb.GetInt("bitmap_bg_left_cut");
                if (nTmp == null) { nBgLeftCut = 0; }
                else { nBgLeftCut = nTmp.Value; }

                nTmp = m_mb.GetInt("bitmap_bg_right_cut");
                if (nTmp == null) { nBgRightCut = 0; }
                else { nBgRightCut = nTmp.Value; }

                //done in 2 steps, because each XY(Double) can give a eihter a Double or NULL value
                xy = m_mb.GetXY("channel_position");
                if (xy == null)
                {
                    nMidPositionX = 0;
                    nMidPositionY = 0;
                }
                else
                {
                    nMidPositionX = xy.intX();
                    nMidPositionY = xy.intY();
                }

                xy = m_mb.GetXY("channel_size");
                if (xy == null)
                {
                    nMidSizeX = 0;
                    nMidSizeY = 0;
                }
                else
                {
                    // The middle size is what remains of the total size after the channel_size
                    // values and the channel offset; for size (200,30), channel_position (10,12)
                    // and channel_size (20,6) this gives nMidSizeX = 200-20-10 = 170 and nMidSizeY
                    // = 30-6-12 = 12.
                    nMidSizeX = size.intX() - xy.intX() - nMidPositionX;                    
                    nMidSizeY = size.intY() - xy.intY() - nMidPositionY;
                }
                // nMidWidth takes the raw y of channel_size (6 in the example above) and is 0 when
                // channel_size is absent.
                nMidWidth = (xy==null)?0:xy.intY();

                xy = m_mb.GetXY("thumb_position");
                if (xy == null)
                {
                    nThumbPositionX = 0;
                    nThumbPositionY = 0;
                }
                else
                {
                    nThumbPositionX = xy.intX();
                    nThumbPositionY = xy.intY();
                }

                //Setup design
                //size
                GenControlSkinHelper.SetSize(m_slider, size);

                //position
                GenControlSkinHelper.SetPositionAndAlignment(m_slider, m_mb.GetXY("position"), m_xyCoordAdjust);

                //add resources background
                string bgLeftName = "bgLeft";
                string bgMidName = "bgMid";
                string bgRightName = "bgRight";
                // The three names are the resource keys of the background brushes, and the same
                // names are passed to AddSLIDERStyle below so the slider style can refer to them.
                this.AddBackgroundResources(bgLeftName, bgMidName, bgRightName, nBgLeftCut, nBgRightCut);

                //pagebutton
                string strPageButtonStyle = "pgbutton";
                // One parts helper, built from the skin's template path, creates both the page
                // button style and the slider style; MakeThumbStyles builds its own helper.
                CControlPartsSkinHelper cpsh = new CControlPartsSkinHelper(m_skin.GetTemplatePath());
                bool bResult = cpsh.AddPAGEBUTTONStyle(m_slider, strPageButtonStyle);
                if (!bResult)
                {
                    throw new Exception("failed creating pagebutton style");
                }

                //Thumb resources and style
                string thumbStyleName = "styleTh";
                string thumbStyleNameMo = "styleThMo";
                // Adds the thumb brushes and two thumb styles under these names, which
                // AddSLIDERStyle then receives as its two thumb style names.
                this.MakeThumbStyles(thumbStyleName, thumbStyleNameMo);

                //Slider style
                string strStyleName = this.m_sectionName + "_sliderStyle";
                // The style key is prefixed with the section name, so section slider1 gives
                // slider1_sliderStyle.
                bResult = cpsh.AddSLIDERStyle(m_slider, strStyleName, nBgLeftCut, nBgRightCut,
                                                bgLeftName, bgMidName, bgRightName, nMidPositionX, nMidPositionY,
                                                nMidSizeX, nMidSizeY, nMidWidth, nThumbPositionX, nThumbPositionY,
                                                strPageButtonStyle, thumbStyleName, thumbStyleNameMo); 
                if (!bResult)
                {
                    throw new Exception("failed creating slider style");
                }
                // The finished style is read back from the slider's resources under the key passed
                // to AddSLIDERStyle.
                m_slider.Style = (Style)m_slider.Resources[strStyleName];

                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from the helper methods called above also end here: each is logged as
                // an error, shown in a message box and reported as false.
                string message = "Failed skinning the Slider " + this.m_sectionName + ". Error: " + ex.Message;
                Logger.Instance().WriteLog(LogLevels.Error, message);
                MessageBox.Show(message, "WPF");
                return false;
            }
        }

        /// <summary>
        /// Make background resources for slider and all states.
        /// Adjust bitmaps according to cut values.
        ///     Full -> Left,Mid,Right
        ///     Full -> LeftDown,Mid,Right
        /// </summary>
        private void AddBackgroundResources(string nameBgLeft, string nameBgMid, string nameBgRight, int nLeftCut, int nRightCut)
        {
            BitmapImage bitmap;

            // bitmap_background is tried first and bitmap_background_up is the fallback; with
            // neither of them, or with an image that cannot be loaded, the whole skinning fails.
            string strFileName = m_mb.GetText("bitmap_background");
            if (strFileName == null)
            {
                strFileName = m_mb.GetText("bitmap_background_up");
                if (strFileName == null)
                {
                    throw new Exception("bitmap_background[_up] is missing in sdf");
                }
            }  
            bitmap = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strFileName));
            if (bitmap == null)
            {
                throw new Exception(strFileName + " is missing");
            }

            // A zero cut gives a white solid brush for that end instead of an image slice.
            if (nLeftCut == 0)
            {
                m_slider.Resources.Add(nameBgLeft, new SolidColorBrush(Colors.White));
            }
            else
            {
                m_slider.Resources.Add(nameBgLeft, new ImageBrush(ImageUtils.GetPartOfImage(bitmap, 0, 0, nLeftCut, 0)));
            }

            if (nRightCut == 0)
            {
                m_slider.Resources.Add(nameBgRight, new SolidColorBrush(Colors.White));
            }
            else
            {
                // The right slice starts nRightCut pixels before the right edge; for a 100 px wide
                // bitmap with cuts 10 and 15, the left slice covers x 0 to 10, the right slice
                // starts at 85 with width 15, and the middle below starts at 10 with width 75.
                m_slider.Resources.Add(nameBgRight, new ImageBrush(ImageUtils.GetPartOfImage(bitmap, bitmap.PixelWidth-nRightCut, 0, nRightCut, 0)));
            }

            // With no cuts at all, the middle brush shows the whole bitmap unchanged.
            if (nLeftCut == 0 && nRightCut == 0)
            {
                m_slider.Resources.Add(nameBgMid, new ImageBrush(bitmap));
            }
            else
            {
                m_slider.Resources.Add(nameBgMid, new ImageBrush(ImageUtils.GetPartOfImage(bitmap, nLeftCut, 0, bitmap.PixelWidth - nLeftCut - nRightCut,  0)));
            }
        }

        /// <summary>
        /// Add resources for thumb of slider
        /// Mouse-over and mouse-down images fall back to the previous image when missing.
        /// </summary>
        private void MakeThumbStyles(string nameThumbStyle, string nameThumbStyleMo)
        {
            // thumb_size is required; its x and y become the width and height given to both thumb
            // styles.
            XYType sizeThumb = m_mb.GetXY("thumb_size");
            if (sizeThumb == null)
            {
                throw new Exception("thumb_size missing");
            }

            BitmapImage bitmap, bitmapDefault;

            // bitmap_thumb is tried before bitmap_thumb_up; unlike the later states, a missing up
            // image aborts the skinning.
            string strFileName = m_mb.GetText("bitmap_thumb");
            if (strFileName == null)
            {
                strFileName = m_mb.GetText("bitmap_thumb_up");
                if (strFileName == null)
                {
                    throw new Exception("bitmap_thumb[_up] is missing in sdf");
                }
            }
            bitmap = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strFileName));
            if (bitmap == null)
            {
                throw new Exception(strFileName + " is missing");
            }
            string thumbUpName = "thUP";
            string thumbMoName = "thMO";
            string thumbDoName = "thDO";
            m_slider.Resources.Add(thumbUpName, new ImageBrush(bitmap));

            // Each later state falls back to the image chosen for the state before it: mouse-over
            // falls back to up, and mouse-down to mouse-over. A missing name or image is never an
            // error here, and with only bitmap_thumb set all three brushes show the same image.
            bitmapDefault = bitmap;
            strFileName = m_mb.GetText("bitmap_thumb_mo");
            if (strFileName == null)
            {
                bitmap = bitmapDefault;
            }
            else
            {
                bitmap = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strFileName));
                if (bitmap == null)
                {
                    bitmap = bitmapDefault;
                }
            }
            m_slider.Resources.Add(thumbMoName, new ImageBrush(bitmap));

            bitmapDefault = bitmap;
            strFileName = m_mb.GetText("bitmap_thumb_do");
            if (strFileName == null)
            {
                bitmap = bitmapDefault;
            }
            else
            {
                bitmap = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strFileName));
                if (bitmap == null)
                {
                    bitmap = bitmapDefault;
                }
            }
            m_slider.Resources.Add(thumbDoName, new ImageBrush(bitmap));

            CControlPartsSkinHelper cpsh = new CControlPartsSkinHelper(m_skin.GetTemplatePath());
            // The first thumb style uses the up, mouse-over and down brushes as given.
            bool bResult = cpsh.AddTHUMBStyle(m_slider, nameThumbStyle,
                                              sizeThumb.intX(), sizeThumb.intY(),
                                              thumbUpName, thumbMoName, thumbDoName);
            if (!bResult)
            {
                throw new Exception("failed creating thumbUP style");
            }
            // The second thumb style uses the mouse-over brush for its up state as well, so at
            // rest its thumb shows the mouse-over image.
            bResult = cpsh.AddTHUMBStyle(m_slider, nameThumbStyleMo,
                                              sizeThumb.intX(), sizeThumb.intY(),
                                              thumbMoName, thumbMoName, thumbDoName);
            if (!bResult)
            {
                throw new Exception("failed creating thumbMO style");
            }
        }
    }
}
