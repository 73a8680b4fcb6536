/*
 * Skins a WPF TextBlock from one sdf section, either as ordinary skinned text or as the label
 * shown by an empty ListBox. SkinTextBlock and SkinListBoxEmptyLabel only set the background flag
 * and the purpose field, then run MultiPurposeTextBlockSkinning. That method reads size, position,
 * style colors, background bitmap, margins, alignment, wrapping and font, and builds one style
 * named myStyle through CControlPartsSkinHelper. The purpose decides which keys are read: the
 * empty label shifts its box by ADD_Y_LB_EMPTY_PIXELS, takes color_empty_text and empty_font, and
 * always wraps and centers, while only generic text gets a caption.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using BelsaTra.Utils;
using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
    /*------------------------------------------------------------------------
	 * Skin helper for the TextBlock control
	 */
    public class CTextBlockSkinHelper : CBaseControlSkinHelper
    {
        // Used in particular the case of SkinListBoxEmptyLabel().
        enum eTextBlockPurpose
        {
            purposeGeneric, purposeListBoxEmptyLabel
        };

        private TextBlock m_textBlock;
        private bool m_bHasBackgroundImage;     // Stores the value of the parameter bIgnoreBackgroundImage on entry to SkinTextBlock()
        private eTextBlockPurpose m_textBlockPurpose;       // default = purposeGeneric

        // When skinning a ListBox we add empty rows to the skin. 
        // Add this offset to Y coord so that the text appears in the middle of the row box.
        public const int ADD_Y_LB_EMPTY_PIXELS = 40;

        public CTextBlockSkinHelper(TextBlock tb, string sdf, string cmp, string section, XYType xyCoordAdjust, CSkin skin)
            : base(sdf, cmp, section, xyCoordAdjust, skin)
        {
            this.m_textBlock = tb;
        }

        /// <summary>
        /// Skin the WPF TextBlock.
        /// </summary>
        /// <param name="bIgnoreBackgroundImage"></param>
        /// <returns></returns>
        public bool SkinTextBlock(bool bIgnoreBackgroundImage)
        {
            // The flag is the inverse of the argument, so passing true skips the bitmap lookup and
            // no background brush is added.
            m_bHasBackgroundImage = !bIgnoreBackgroundImage;
            m_textBlockPurpose = eTextBlockPurpose.purposeGeneric;
            return MultiPurposeTextBlockSkinning();
        }

        /// <summary>
        /// TextBlocks for ListBox empty label is generated and skinned outside the ListBox skinning code (special case). 
        /// </summary>
        /// <returns></returns>
        public bool SkinListBoxEmptyLabel()
        {
            // The empty label never gets a background image, whatever the sdf holds.
            this.m_bHasBackgroundImage = false;
            m_textBlockPurpose = eTextBlockPurpose.purposeListBoxEmptyLabel;
            return MultiPurposeTextBlockSkinning();
        }

        /// <summary>
        /// General skinning code, covering the TextBlocks in the skins and the TextBlock used for the empty ListBox label. 
        /// </summary>
        bool MultiPurposeTextBlockSkinning()
        {
            string strStyleName, strBitmapName;
            XYType xy;
            int? nMargin;
            struFontDetails? fontDetails = null;
            System.Windows.Media.Color? clrFont = null;
            string strKey = null;
            TextWrapping wrapping = TextWrapping.NoWrap;
            TextAlignment alignment = TextAlignment.Left;
            BitmapImage bitmap;

            try
            {
                if (m_mb == null)
                {
                    throw new Exception("Meaning builder creation failed");
                }

                // An unused section hides the text block and still counts as success.
                if (m_mb.IsNotUsed())
                {
                    m_textBlock.Visibility = Visibility.Hidden;
                    return true;
                }

                // Clearing the style, resources and text lets a text block be skinned again
                // without a duplicate bgImage key, and leaves the empty label without text, since
                // only generic text sets a caption.
                m_textBlock.Style = null;
                m_textBlock.Resources.MergedDictionaries.Clear();
                m_textBlock.Resources.Clear();
                m_textBlock.Text = "";

                // Size
                xy = m_mb.GetXY("size");
                if (xy != null)
                {
                    // For the empty label, the box is shortened and moved down by the same 40
                    // pixels: size (300,120) at position (0,0) becomes size (300,80) at position
                    // (0,40).
                    if (m_textBlockPurpose == eTextBlockPurpose.purposeListBoxEmptyLabel)
                    {
                        // TextBlocks for ListBox are played inside box of size different from the one in the sdf.
                        // Label is located at position (0,0)  --  Translate the coordinate system by y.          
                        xy.y -= ADD_Y_LB_EMPTY_PIXELS;
                    }
                    GenControlSkinHelper.SetSize(m_textBlock, xy);
                }

                // Position
                xy = m_mb.GetXY("position");
                if (xy != null)
                {
                    if (m_textBlockPurpose == eTextBlockPurpose.purposeListBoxEmptyLabel)
                    {
                        // TextBlocks for ListBox are played inside box of size different from the one in the sdf.
                        // Label is located at position (0,0)  --  Translate the coordinate system by y.      
                        xy.y += ADD_Y_LB_EMPTY_PIXELS;
                    }
                    GenControlSkinHelper.SetPositionAndAlignment(m_textBlock, xy, m_xyCoordAdjust);
                }

                // Style 
                strStyleName = m_mb.GetText("style");
                if (strStyleName != null)
                {
                    // Generic text takes font_color from the style section named by style and
                    // falls back to font_color_up; if both are missing, the font color stays null.
                    if (m_textBlockPurpose == eTextBlockPurpose.purposeGeneric)
                    {
                        // font colors
                        clrFont = m_skin.GetSkinColors().GetColor(strStyleName, "font_color");
                        if (!clrFont.HasValue)
                        {
                            clrFont = m_skin.GetSkinColors().GetColor(strStyleName, "font_color_up");
                        }
                    }

                    // The empty label reads only color_empty_text from the same style section.
                    if (m_textBlockPurpose == eTextBlockPurpose.purposeListBoxEmptyLabel)
                    {
                        // empty text color
                        clrFont = m_skin.GetSkinColors().GetColor(strStyleName, "color_empty_text");
                    }
                }

                // Bitmap background 
                if (m_bHasBackgroundImage)
                {
                    // bitmap is tried first, then bitmap_up; a missing name or image leaves strKey
                    // null, so the style gets no background.
                    strBitmapName = m_mb.GetText("bitmap");
                    if (strBitmapName == null)
                    {
                        strBitmapName = m_mb.GetText("bitmap_up"); 
                    }
                    if (strBitmapName != null)
                    {
                        bitmap = m_skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(m_cmpName, strBitmapName));
                        if (bitmap != null)
                        {
                            ImageBrush backgroundImage = new ImageBrush(bitmap);
                            // strKey is set only once the brush is in the resources, so a non-null
                            // key handed to the style names an existing resource.
                            strKey = "bgImage";
                            m_textBlock.Resources.Add(strKey, backgroundImage);
                        }
                    }
                }

                // Text margins
                int nLeft = 0, nUpper = 0, nRight = 0, nLower = 0;         // Default margins are 0

                // Each margin missing from the sdf stays 0; the four values become the padding in
                // left, upper, right, lower order.
                nMargin = m_mb.GetInt("textLeftMargin");
                if (nMargin.HasValue)
                {
                    nLeft = nMargin.Value;
                }
                nMargin = m_mb.GetInt("textUpperMargin");
                if (nMargin.HasValue)
                {
                    nUpper = nMargin.Value;
                }
                nMargin = m_mb.GetInt("textRightMargin");
                if (nMargin.HasValue)
                {
                    nRight = nMargin.Value;
                }
                nMargin = m_mb.GetInt("textLowerMargin");
                if (nMargin.HasValue)
                {
                    nLower = nMargin.Value;
                }
                m_textBlock.Padding = new System.Windows.Thickness(nLeft, nUpper, nRight, nLower);

                // Alignment (conditional or provided)
                alignment = ParsingUtils.TextAlignFromString(m_mb.GetText("textHorizontalAlignment"));

                // Wrapping
                if (m_textBlockPurpose == eTextBlockPurpose.purposeGeneric)
                {
                    // Only the value 1 turns on wrapping; any other multiline value, or none at
                    // all, keeps NoWrap.
                    nMargin = m_mb.GetInt("multiline");
                    if (nMargin.HasValue && nMargin.Value == 0x01)
                    {
                        wrapping = TextWrapping.Wrap;
                    }

                    // Font
                    strStyleName = m_mb.GetText("font");
                    if (strStyleName != null)
                    {
                        fontDetails = m_skin.GetSkinFonts().GetRSFont(strStyleName);
                    }
                }

                // EmptyList Label
                if (m_textBlockPurpose == eTextBlockPurpose.purposeListBoxEmptyLabel)
                {
                    // The empty label ignores textHorizontalAlignment and multiline: it always
                    // wraps and is centered, and its font comes from empty_font instead of font.
                    wrapping = TextWrapping.Wrap;
                    strStyleName = m_mb.GetText("empty_font");
                    if (strStyleName != null)
                    {
                        fontDetails = m_skin.GetSkinFonts().GetRSFont(strStyleName);
                    }

                    alignment = TextAlignment.Center;
                }

                // Add style
                CControlPartsSkinHelper cpsh = new CControlPartsSkinHelper(m_skin.GetTemplatePath());

                bool bResult;

                string fontFamilly = null;
                double fontSize = 0;
                FontWeight? fontWeight = null;
                FontStyle? fontStyle = null;

                // Without font details, the family stays null, the size 0, and the weight and
                // style null, and these defaults go to the style helper as they are.
                if (fontDetails.HasValue)
                {
                    fontFamilly = fontDetails.Value.ffamily.ToString();
                    fontSize = fontDetails.Value.fsize;
                    fontWeight = fontDetails.Value.fweight;
                    fontStyle = fontDetails.Value.fstyle;
                }

                // If building myStyle fails, the style is left null and no exception is raised, so
                // the method still sets the caption and returns true.
                bResult = cpsh.AddTEXTBLOCKStyle(m_textBlock, "myStyle",
                                                 clrFont, strKey, wrapping, alignment, fontFamilly, fontSize, fontWeight, fontStyle);
                if (bResult)
                {
                    m_textBlock.Style = (Style)m_textBlock.Resources["myStyle"];

                }

                // Set the caption
                if (m_textBlockPurpose == eTextBlockPurpose.purposeGeneric)
                {
                    // The caption goes through GenUtils.MakeMultiline before it is set; the empty
                    // label keeps the empty text set above.
                    strStyleName = m_mb.GetText("caption");
                    if (strStyleName != null)
                    {
                        m_textBlock.Text = GenUtils.MakeMultiline(strStyleName);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is logged, shown in a message box and reported
                // as false.
                string message = "Failed skinning the TextBlock " + this.m_sectionName + ". Error: " + ex.Message;
                Logger.Instance().WriteLog(LogLevels.Error, message);
                MessageBox.Show(message, "WPF");
                return false;
            }
        }
    }
}
