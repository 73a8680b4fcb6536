/*
 * Applies one skin section to a WPF ToggleButton. First it clears the button's style and
 * resources, and it hides the button if the section is marked unused. Otherwise it sets size,
 * position and caption from the section. Add4StateStyle then registers up/mo/do/da background
 * brushes in the button's resources under names built from the section. It also gathers per-state
 * font colours, text margins and alignment, and hands everything to CControlPartsSkinHelper, whose
 * style is expected under the section key. The font is applied last.
 */
using BelsaTra.Utils;
using BelsaTra.Types;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BelsaTra.SkinParser
{
    #region CToggleButtonSkinHelper
    class ToggleButtonSkinHelper
    {
        /// <summary>
        /// Maps button states, margins and alignment directions to the key names read from an SDF
        /// section.
        /// </summary>
        private class CButtonPartNames
        {
            /// <summary>
            /// An undefined state value yields null, which the section lookup then receives as the
            /// key.
            /// </summary>
            public string GetImageName( eButtonStates btState )
            {
                switch( btState )
                {
                    case eButtonStates.bstUp:
                        return "bitmap_up";
                    case eButtonStates.bstMo:
                        return "bitmap_mo";
                    case eButtonStates.bstDo:
                        return "bitmap_do";
                    case eButtonStates.bstDa:
                        return "bitmap_da";
                    default:
                        return null;
                }
            }

            public string GetFontColorName( eButtonStates btState )
            {
                switch( btState )
                {
                    case eButtonStates.bstUp:
                        return "font_color_up";
                    case eButtonStates.bstMo:
                        return "font_color_mo";
                    case eButtonStates.bstDo:
                        return "font_color_do";
                    case eButtonStates.bstDa:
                        return "font_color_da";
                    default:
                        return null;
                }
            }

            public string GetAlignmentName( bool bHorizontal )
            {
                string strAlignment = bHorizontal ? "textHorizontalAlignment" : "textVerticalAlignment";
                return strAlignment;
            }

            /// <summary>
            /// An undefined margin value yields an empty key name.
            /// </summary>
            public string GetMarginName( eMargins margin )
            {
                string strMargin;
                switch( margin )
                {
                    case eMargins.left:
                        strMargin = "textLeftMargin";
                        break;
                    case eMargins.top:
                        strMargin = "textUpperMargin";
                        break;
                    case eMargins.right:
                        strMargin = "textRightMargin";
                        break;
                    case eMargins.bottom:
                        strMargin = "textLowerMargin";
                        break;
                    default:
                        strMargin = string.Empty;
                        break;
                }
                return strMargin;
            }
        };
        
        /// <summary>
        /// Returns false only when the section cannot be resolved; a hidden, unused section still
        /// counts as success.
        /// </summary>
        public static bool MakeToggleButton( ToggleButton button, string sdf, string cmp, string section, XYType xyCoordAdjust, CSkin skin )
        {
            button.Style = null;
            // Clearing first matters: ResourceDictionary.Add throws on a duplicate key, so
            // skinning the same button twice would fail at the brush registration below.
            button.Resources.MergedDictionaries.Clear();
            button.Resources.Clear();

            CMeaningBuilder b = skin.GetSkinParser().GetMeaningfulSection(sdf, section);
            if( b == null )
                return false;

            // Returns before any style is built, so the button stays hidden with its style
            // cleared.
            if( b.IsNotUsed() )
            {
                // hide this section
                button.Visibility = Visibility.Hidden;
                return true;
            }

            // set button size
            SetSizeTextPosition(button, sdf, cmp, section, xyCoordAdjust, "bitmap_up", skin);

            // add 4state based style
            CButtonPartNames partNames = new CButtonPartNames();
            // The cast assumes the style helper stored a Style under the section name; it is read
            // only when that helper reported success.
            if( Add4StateStyle( button, skin, sdf, cmp, section, partNames, section ) )
            {
                button.Style = (Style)button.Resources[section];
            }

            // set font
            string strFont = b.GetText("font");
            // Font properties change only when a "font" key exists and the font table resolves it;
            // otherwise the inherited values stay.
            if( strFont != null )
            {
                struFontDetails? fontDetails = skin.GetSkinFonts().GetRSFont( strFont );
                if( fontDetails != null )
                {
                    button.FontFamily = fontDetails.Value.ffamily;
                    button.FontSize = fontDetails.Value.fsize;
                    button.FontStyle = fontDetails.Value.fstyle;
                    button.FontWeight = fontDetails.Value.fweight;
                }
            }

            return true;
        }

        /// <summary>
        /// Expects the caller to have resolved the same section already, since bld is used without
        /// a null check. Brush keys are namesBase plus a suffix; for section "play" they are
        /// play_bg_up, play_bg_mo, play_bg_do and play_bg_da.
        /// </summary>
        private static bool Add4StateStyle( ToggleButton button, CSkin skin, string sdf, string cmp, string section, CButtonPartNames partNames, string namesBase )
        {
            CMeaningBuilder bld = skin.GetSkinParser().GetMeaningfulSection(sdf, section);

            // up
            string strButtonImageName = namesBase + "_bg_up";
            string strButtonImageUpFile = bld.GetText(partNames.GetImageName(eButtonStates.bstUp));
            // bitmap_up is the one required key: without it there is no style. If the key exists
            // but the image fails to load, the method goes on with a null up-brush name.
            if( strButtonImageUpFile == null )
            {
                Logger.Instance().WriteLog( LogLevels.Info, "Section "+section+" in sdf "+sdf+" doesn't contain "+partNames.GetImageName(eButtonStates.bstUp) );
                return false;
            }
            BitmapImage bg_up = skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(cmp, strButtonImageUpFile));
            if( bg_up != null )
            {
                button.Resources.Add( strButtonImageName, new ImageBrush( bg_up ) );
            }
            else
                strButtonImageName = null;

            // highlited
            string strButtonImageNameHighlited = namesBase + "_bg_mo";
            BitmapImage bg_highlited = null;
            string strButtonImageMoFile = bld.GetText(partNames.GetImageName(eButtonStates.bstMo));
            if( strButtonImageMoFile != null )
            {
                bg_highlited = skin.GetSkinResources().GetImage( CFileLocator.MakeFileLocator( cmp, strButtonImageMoFile ) );
            }
            if( bg_highlited != null )
            {
                button.Resources.Add( strButtonImageNameHighlited, new ImageBrush( bg_highlited ) );
            }
            else
                strButtonImageNameHighlited = null;

            // down
            string strButtonImageNameIsDown = namesBase + "_bg_do";
            BitmapImage bg_isDown = null;
            string strButtonImageDoFile = bld.GetText(partNames.GetImageName(eButtonStates.bstDo));
            if( strButtonImageDoFile != null )
            {
                bg_isDown = skin.GetSkinResources().GetImage( CFileLocator.MakeFileLocator( cmp, strButtonImageDoFile ) );
            }
            if( bg_isDown != null )
            {
                button.Resources.Add( strButtonImageNameIsDown, new ImageBrush( bg_isDown ) );
            }
            else
                strButtonImageNameIsDown = null;

            // disabled
            string strButtonImageNameDisabled = namesBase + "_bg_da";
            BitmapImage bg_disabled = null;
            string strButtonImageDaFile = bld.GetText(partNames.GetImageName(eButtonStates.bstDa));
            if( strButtonImageDaFile != null )
            {
                bg_disabled = skin.GetSkinResources().GetImage( CFileLocator.MakeFileLocator( cmp, strButtonImageDaFile ) );
            }
            if( bg_disabled != null )
            {
                button.Resources.Add( strButtonImageNameDisabled, new ImageBrush( bg_disabled ) );
            }
            else
                strButtonImageNameDisabled = null;

            // The "style" value names the colour group that per-state font colours are looked up
            // in.
            string strFontStyle = bld.GetText("style");

            // fonts
            string strFontColorName = strButtonImageName == null ? null : partNames.GetFontColorName(eButtonStates.bstUp);
            // A state's font colour is looked up only when that state's brush was registered. With
            // no bitmap_mo, fc_mo stays null even if font_color_mo is defined.
            Color? fc_up = ( strFontStyle != null && strFontColorName != null ) ? skin.GetSkinColors().GetColor(strFontStyle, strFontColorName) : null;

            strFontColorName = strButtonImageNameHighlited == null ? null : partNames.GetFontColorName(eButtonStates.bstMo);
            Color? fc_mo = ( strFontStyle != null && strFontColorName != null ) ? skin.GetSkinColors().GetColor(strFontStyle, strFontColorName) : null;

            strFontColorName = strButtonImageNameIsDown == null ? null : partNames.GetFontColorName(eButtonStates.bstDo);
            Color? fc_do = ( strFontStyle != null && strFontColorName != null ) ? skin.GetSkinColors().GetColor(strFontStyle, strFontColorName) : null;

            strFontColorName = strButtonImageNameDisabled == null ? null : partNames.GetFontColorName(eButtonStates.bstDa);
            Color? fc_da = ( strFontStyle != null && strFontColorName != null ) ? skin.GetSkinColors().GetColor(strFontStyle, strFontColorName) : null;

            // set text margins
            int? left = bld.GetInt(partNames.GetMarginName(eMargins.left));
            // A missing margin counts as 0; a given one is DPI-adjusted before use.
            double fLeft = left == null ? 0 : GUIUtils.AdjustDPI(left.Value);

            int? right = bld.GetInt(partNames.GetMarginName(eMargins.right));
            double fRight = right == null ? 0 : GUIUtils.AdjustDPI(right.Value);

            int? top = bld.GetInt(partNames.GetMarginName(eMargins.top));
            double fTop = top == null ? 0 : GUIUtils.AdjustDPI(top.Value);

            int? bottom = bld.GetInt(partNames.GetMarginName(eMargins.bottom));
            double fBottom = bottom == null ? 0 : GUIUtils.AdjustDPI(bottom.Value);

            HorizontalAlignment? horAlign = bld.GetHorizontalAlign(partNames.GetAlignmentName(true));
            // Without explicit alignment keys, text sits left-aligned and vertically centred.
            HorizontalAlignment horAlignment = horAlign == null ? HorizontalAlignment.Left : horAlign.Value;
            VerticalAlignment? vertAlign = bld.GetVerticalAlign(partNames.GetAlignmentName(false));
            VerticalAlignment vertAlignment = vertAlign == null ? VerticalAlignment.Center : vertAlign.Value;
            
            // Thickness takes left, top, right, bottom, which differs from the order the margins
            // were read in above.
            return new CControlPartsSkinHelper(skin.GetTemplatePath()).AddTOGGLEBUTTONStyle(button, namesBase, fc_up, fc_mo, fc_do, fc_da, strButtonImageName, strButtonImageNameHighlited, strButtonImageNameIsDown, strButtonImageNameDisabled, horAlignment, vertAlignment, new Thickness(fLeft, fTop, fRight, fBottom));
        }

        /// <summary>
        /// Size comes from the "size" key when present. Otherwise it comes from the image named by
        /// bmpName, scaled with AdjustDPI. If neither exists, a null size goes to SetSize.
        /// </summary>
        private static void SetSizeTextPosition(ToggleButton button, string sdf, string cmp, string section, XYType xyCoordAdjust, string bmpName, CSkin skin)
        {
            CMeaningBuilder b = skin.GetSkinParser().GetMeaningfulSection(sdf, section);

            // size
            XYType size = b.GetXY("size");
            if( size == null )
            {
                string bgfileName = b.GetText(bmpName);
                if( bgfileName != null )
                {
                    // GetImageSize yields 0×0 when the image cannot be loaded, so the button then
                    // gets a zero size rather than none.
                    size = GetImageSize( CFileLocator.MakeFileLocator(cmp, bgfileName), skin.GetSkinResources() );
                    size = new XYType( GUIUtils.AdjustDPI(size.x), GUIUtils.AdjustDPI(size.y) );
                }
            }
            GenControlSkinHelper.SetSize(button, size);

            GenControlSkinHelper.SetPositionAndAlignment(button, b.GetXY("position"), xyCoordAdjust);

            string strCaption = b.GetText("caption");
            if( strCaption == null )
                strCaption = string.Empty;
            // A missing caption becomes an empty string before it is made multiline.
            button.Content = GenUtils.MakeMultiline(strCaption);
        }

        /// <summary>
        /// BitmapImage.Width and Height are in device-independent units (1/96 inch), not pixels.
        /// </summary>
        private static XYType GetImageSize( CFileLocator fl, CSkinResourcesManager res )
        {
            BitmapImage bmp = res.GetImage( fl );
            if( bmp == null )
                return new XYType( 0, 0 );
            return new XYType(bmp.Width, bmp.Height);
        }

        /// <summary>
        /// Selects which text-margin key CButtonPartNames.GetMarginName returns.
        /// </summary>
        private enum eMargins
        {
            left,
            top,
            right,
            bottom
        };
    };
    #endregion CToggleButtonSkinHelper
}
