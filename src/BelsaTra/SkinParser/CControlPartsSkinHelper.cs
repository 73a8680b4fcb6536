/*
 * Builds WPF styles and templates for skinned controls from XAML text templates in one directory.
 * Each template's @-prefixed placeholders are filled with caller values or fallbacks, and the
 * resulting ResourceDictionary is merged into a FrameworkElement's resources. Every public method
 * follows the same path: read the template file, run a series of string replacements, reject the
 * text if any '@' remains, parse it with XamlReader and append it to MergedDictionaries. Optional
 * blocks in a template are switched on or off by how their comment markers are stripped: removing
 * the whole marker exposes the block, while removing only its inner part leaves the block inside
 * an XML comment. The only shared state is the template directory fixed at construction, and every
 * failure is logged and reported as a false return instead of being thrown.
 */
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows;
using System.IO;
using System.Text;

using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
    /// <summary>
    /// Holds no state besides the template directory, so one instance can serve any number of
    /// calls, and the Add methods do not depend on being called in a particular order.
    /// </summary>
    class CControlPartsSkinHelper
    {
        /// <summary>
        /// Directory that every template file name is combined with; it is set once in the
        /// constructor and never changed afterwards.
        /// </summary>
        string m_strTemplateDir;
        /// <summary>
        /// Does not check the directory in any way; a problem with it is only met when an Add
        /// method tries to read a template from it.
        /// </summary>
        public CControlPartsSkinHelper(string templateDir)
        {
            m_strTemplateDir = templateDir;
        }
        #region PAGE BUTTON
        /// <summary>
        /// Fills the single key placeholder of pagebutton.xaml and merges the result. Returns true
        /// on success, and false if reading, the leftover '@' check, parsing or the cast to
        /// ResourceDictionary fails.
        /// </summary>
        public bool AddPAGEBUTTONStyle (FrameworkElement control, string styleName)
        {
            try
            {
                // The whole template is read from disk on every call; nothing is cached between
                // calls.
                string s = GenUtils.FileToString(Path.Combine(m_strTemplateDir, "pagebutton.xaml"));

                // When ParsingUtils.IsBadString rejects styleName, the style key falls back to
                // PAGEBUTTON.
                s = s.Replace("@PAGEBUTTON", ParsingUtils.IsBadString(styleName)?"PAGEBUTTON":styleName);
                // A remaining '@' means the template holds a placeholder this method does not
                // fill, or a supplied value itself contains '@'. Either way the text is rejected
                // before XAML parsing, and the method returns false through the catch.
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for PAGEBUTTON " + (styleName == null ? "null" : styleName));
                }


                // Each successful call appends a new dictionary, so repeating a call with the same
                // key adds a second copy. In WPF resource lookup, the last merged dictionary that
                // defines a key wins.
                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not its type or stack, and the caller
                // learns of the failure only through the false return.
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
            
        }
        #endregion
        #region THUMB
        /// <summary>
        /// Produces a thumb style from thumb.xaml with a size and three state image names.
        /// Non-positive sizes become Auto, so width 0 and height 12 give Auto and 12.
        /// </summary>
        public bool AddTHUMBStyle (FrameworkElement control, string styleName, int width, int height, 
            string nameUp, string nameMo, string nameDo)
        {
            try
            {
                // A StringBuilder lets the successive Replace calls edit one buffer instead of
                // creating a new string for each placeholder.
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "thumb.xaml")));

                sb.Replace("@THUMB", ParsingUtils.IsBadString(styleName) ? "THUMB" : styleName);

                sb.Replace("@WIDTH", width <= 0 ? "Auto" : width.ToString());
                sb.Replace("@HEIGHT", height <= 0 ? "Auto" : height.ToString());

                // Each state name falls back to a fixed word when IsBadString rejects it; the
                // fallback for the @DO slot is UP.
                sb.Replace("@UP", ParsingUtils.IsBadString(nameUp) ? "UP" : nameUp);
                sb.Replace("@MO", ParsingUtils.IsBadString(nameMo) ? "MO" : nameMo);
                sb.Replace("@DO", ParsingUtils.IsBadString(nameDo) ? "UP" : nameDo);

                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for THUMB " + (styleName == null ? "null" : styleName));
                }


                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        /// <summary>
        /// Variant of AddTHUMBStyle whose template file is chosen by the caller and which also
        /// fills a margin size and two extra sets of three state names. Path.Combine returns
        /// fileName alone when it is rooted, so an absolute path ignores the template directory.
        /// </summary>
        public bool AddTHUMBScrollViewerStyle(FrameworkElement control, string styleName, string fileName, int width, int height, int marginSize, 
            string nameUp, string nameMo, string nameDo,
            string nameSideOneUp, string nameSideOneMo, string nameSideOneDo,
            string nameSideTwoUp, string nameSideTwoMo, string nameSideTwoDo)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, fileName)));

                sb.Replace("@THUMB", ParsingUtils.IsBadString(styleName) ? "THUMB" : styleName);

                sb.Replace("@WIDTH", width <= 0 ? "Auto" : width.ToString());
                sb.Replace("@HEIGHT", height <= 0 ? "Auto" : height.ToString());
                // Margin size uses the same positivity test as width and height but falls back to
                // 0 instead of Auto, so -2 gives 0 and 4 gives 4.
                sb.Replace("@MarginSize", marginSize <= 0 ? "0" : marginSize.ToString());

                // The plain @UP, @MO and @DO tokens cannot match inside the side tokens, because
                // each side token continues with "Side" right after the '@'.
                sb.Replace("@UP", ParsingUtils.IsBadString(nameUp) ? "UP" : nameUp);
                sb.Replace("@MO", ParsingUtils.IsBadString(nameMo) ? "MO" : nameMo);
                sb.Replace("@DO", ParsingUtils.IsBadString(nameDo) ? "UP" : nameDo);

                // Side fallbacks are UP, MO and DO, chosen for each slot independently of the
                // central names above.
                sb.Replace("@SideOneUP", ParsingUtils.IsBadString(nameSideOneUp) ? "UP" : nameSideOneUp);
                sb.Replace("@SideOneMO", ParsingUtils.IsBadString(nameSideOneMo) ? "MO" : nameSideOneMo);
                sb.Replace("@SideOneDO", ParsingUtils.IsBadString(nameSideOneDo) ? "DO" : nameSideOneDo);

                sb.Replace("@SideTwoUP", ParsingUtils.IsBadString(nameSideTwoUp) ? "UP" : nameSideTwoUp);
                sb.Replace("@SideTwoMO", ParsingUtils.IsBadString(nameSideTwoMo) ? "MO" : nameSideTwoMo);
                sb.Replace("@SideTwoDO", ParsingUtils.IsBadString(nameSideTwoDo) ? "DO" : nameSideTwoDo);


                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for THUMB " + (styleName == null ? "null" : styleName));
                }


                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region SCROLL BUTTON
        /// <summary>
        /// Same scheme as AddTHUMBStyle, applied to scrollbutton.xaml with SCROLLBUTTON as the
        /// fallback key.
        /// </summary>
        public bool AddSCROLLBUTTONStyle(FrameworkElement control, string styleName, int width, int height,
            string nameUp, string nameMo, string nameDo)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "scrollbutton.xaml")));

                sb.Replace("@SCROLLBUTTON", ParsingUtils.IsBadString(styleName) ? "SCROLLBUTTON" : styleName);

                sb.Replace("@WIDTH", width <= 0 ? "Auto" : width.ToString());
                sb.Replace("@HEIGHT", height <= 0 ? "Auto" : height.ToString());

                sb.Replace("@UP", ParsingUtils.IsBadString(nameUp) ? "UP" : nameUp);
                sb.Replace("@MO", ParsingUtils.IsBadString(nameMo) ? "MO" : nameMo);
                sb.Replace("@DO", ParsingUtils.IsBadString(nameDo) ? "UP" : nameDo);

                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for SCROLLBUTTON " + (styleName == null ? "null" : styleName));
                }


                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region SCROLL BAR
        /// <summary>
        /// Builds a scroll bar style whose vertical and horizontal parts are each kept or commented
        /// out on their own, depending on whether their sizes and resource names are usable.
        /// </summary>
        public bool AddSCROLLBARStyle(FrameworkElement control, string styleName, int vertBarWidth, int horizBarHeight, int vertArrowHeight, int horizArrowWidth,
            string resVertBarBackground, string resHorizBarBackground,
            string resStyleButtonUp, string resStyleButtonDown, string resStyleButtonLeft, string resStyleButtonRight,
            string resStylePageButton, string resStyleVThumb, string resStyleHThumb)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "scrollbar.xaml")));

                sb.Replace("@SCROLLBAR", ParsingUtils.IsBadString(styleName) ? "SCROLLBAR" : styleName);
                // The key and the page button style are filled before the orientation branches, so
                // they are in place whichever parts end up enabled.
                sb.Replace("@STYLE_PAGEBUTTON", ParsingUtils.IsBadString(resStylePageButton) ? "STYLE_PAGEBUTTON" : resStylePageButton);

                // The vertical part is enabled only when bar width and arrow height are positive
                // and the background and both arrow button styles pass IsBadString. The vertical
                // thumb style is not tested and is inserted as given.
                if (vertBarWidth <= 0 || vertArrowHeight <= 0
                  || ParsingUtils.IsBadString(resVertBarBackground) || ParsingUtils.IsBadString(resStyleButtonUp) || ParsingUtils.IsBadString(resStyleButtonDown))
                {
                    // Removing only "@BEGIN VERTICAL-->" leaves the opening <!-- in place, and
                    // removing "<!--@END VERTICAL" leaves the closing -->. The block therefore
                    // stays one XML comment with its markers gone: "<!--@BEGIN VERTICAL--> X
                    // <!--@END VERTICAL-->" becomes "<!-- X -->".
                    sb.Replace("@BEGIN VERTICAL-->", "");
                    sb.Replace("<!--@END VERTICAL", "");

                    // Placeholders inside the disabled block are still blanked, because the
                    // leftover '@' check scans comment text too.
                    sb.Replace("@WIDTH", "");
                    sb.Replace("@VERT_BAR_BACKGROUND", "");
                    sb.Replace("@VERTICAL_ARROW_HEIGHT", "");
                    sb.Replace("@STYLE_BUTTON_UP", "");
                    sb.Replace("@STYLE_PAGEBUTTON", "");
                    sb.Replace("@STYLE_V_THUMB", "");
                    sb.Replace("@STYLE_BUTTON_DOWN", "");
                }
                else
                {
                    // Removing both full markers exposes the block, so "<!--@BEGIN VERTICAL--> X
                    // <!--@END VERTICAL-->" becomes " X ".
                    sb.Replace("<!--@BEGIN VERTICAL-->", "");
                    sb.Replace("<!--@END VERTICAL-->", "");

                    // In this template @WIDTH carries the vertical bar width, while @HEIGHT below
                    // carries the horizontal bar height.
                    sb.Replace("@WIDTH", vertBarWidth.ToString());
                    sb.Replace("@VERT_BAR_BACKGROUND", resVertBarBackground);
                    sb.Replace("@VERTICAL_ARROW_HEIGHT", vertArrowHeight.ToString());
                    sb.Replace("@STYLE_BUTTON_UP", resStyleButtonUp);
                    sb.Replace("@STYLE_V_THUMB", resStyleVThumb);
                    sb.Replace("@STYLE_BUTTON_DOWN", resStyleButtonDown);
                }


                // Mirrors the vertical test using bar height, arrow width, background and the left
                // and right button styles; the horizontal thumb style is again not tested.
                if (horizBarHeight <= 0 || horizArrowWidth <= 0
                  || ParsingUtils.IsBadString(resHorizBarBackground) || ParsingUtils.IsBadString(resStyleButtonLeft) || ParsingUtils.IsBadString(resStyleButtonRight))
                {
                    // Same partial marker removal as in the vertical case, which keeps the
                    // horizontal block inside a comment.
                    sb.Replace("@BEGIN HORIZONTAL-->", "");
                    sb.Replace("<!--@END HORIZONTAL", "");

                    sb.Replace("@HEIGHT", "");
                    sb.Replace("@HORIZ_BAR_BACKGROUND", "");
                    sb.Replace("@HORIZONTAL_ARROW_WIDTH", "");
                    sb.Replace("@STYLE_BUTTON_LEFT", "");
                    sb.Replace("@STYLE_H_THUMB", "");
                    sb.Replace("@STYLE_BUTTON_RIGHT", "");
                }
                else
                {
                    sb.Replace("<!--@BEGIN HORIZONTAL-->", "");
                    sb.Replace("<!--@END HORIZONTAL-->", "");


                    sb.Replace("@HEIGHT", horizBarHeight.ToString());
                    sb.Replace("@HORIZ_BAR_BACKGROUND", resHorizBarBackground);
                    sb.Replace("@HORIZONTAL_ARROW_WIDTH", horizArrowWidth.ToString());
                    sb.Replace("@STYLE_BUTTON_LEFT", resStyleButtonLeft);
                    sb.Replace("@STYLE_H_THUMB", resStyleHThumb);
                    sb.Replace("@STYLE_BUTTON_RIGHT", resStyleButtonRight);
                }


                string s = sb.ToString();
                // Marker removal depends on exact text, so a marker in scrollbar.xaml spelled
                // differently from the strings above keeps its '@' and fails this check.
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for SCROLLBAR " + (styleName == null ? "null" : styleName));
                }


                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }

        #endregion
        #region SCROLL VIEWER
        /// <summary>
        /// Fills scrollviewer.xaml with a template key, a corner background and the keys of the
        /// vertical and horizontal scroll bar styles. Each rejected name falls back to its
        /// placeholder name without the '@'; for example, a bad resCornerBackground yields
        /// BACKGROUND_CORNER.
        /// </summary>
        public bool AddSCROLLVIEWERTemplate(FrameworkElement control, string templateName,
            string resCornerBackground,
            string resStyleVertScrollBar,
            string resStyleHorizScrollBar)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "scrollviewer.xaml")));

                sb.Replace("@SCROLLVIEWER", ParsingUtils.IsBadString(templateName) ? "SCROLLVIEWER" : templateName);

                sb.Replace("@BACKGROUND_CORNER", ParsingUtils.IsBadString(resCornerBackground) ? "BACKGROUND_CORNER" : resCornerBackground);
                sb.Replace("@STYLE_VERTICAL_SCROLLBAR", ParsingUtils.IsBadString(resStyleVertScrollBar) ? "STYLE_VERTICAL_SCROLLBAR" : resStyleVertScrollBar);
                sb.Replace("@STYLE_HORIZONTAL_SCROLLBAR", ParsingUtils.IsBadString(resStyleHorizScrollBar) ? "STYLE_HORIZONTAL_SCROLLBAR" : resStyleHorizScrollBar);

                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for SCROLLVIEWER " + (templateName == null ? "null" : templateName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region LIST BOX / TREE VIEW
        /// <summary>
        /// Creates a list box or tree view style from one family of templates. State colours
        /// default to Transparent for backgrounds and to the normal foreground for text.
        /// </summary>
        public bool AddLISTTYPEStyleAndColors(FrameworkElement control, string styleName, Color colorForeground, string styleScrollViewer, string resListBoxBackground,
            Color? colorBgSelected, Color? colorBgMouseOver, Color? colorBgSelNoFocus, Color? colorFgSelected, Color? colorFgMouseOver, Color? colorFgSelNoFocus, bool bTree)
        {
            try
            {
                // bTree picks treeview.xaml instead of listbox.xaml, and both are filled with the
                // same placeholder set, including the @LISTBOX key.
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, bTree? "treeview.xaml" : "listbox.xaml")));

                sb.Replace("@LISTBOX", ParsingUtils.IsBadString(styleName) ? "LISTBOX" : styleName);
                // Color.ToString gives the #AARRGGBB form, which XAML reads back as a colour;
                // opaque red, for example, is written as #FFFF0000.
                sb.Replace("@COLOR_FOREGROUND", colorForeground.ToString());
                sb.Replace("@STYLE_SCROLLVIEWER", ParsingUtils.IsBadString(styleScrollViewer) ? "STYLE_SCROLLVIEWER" : styleScrollViewer);
                sb.Replace("@BACKGROUND_LISTBOX", ParsingUtils.IsBadString(resListBoxBackground) ? "BACKGROUND_LISTBOX" : resListBoxBackground);

                // Unset background states become Transparent, while unset text states reuse
                // colorForeground. With colorForeground #FF000000 and colorFgSelected null,
                // @COLOR_FG_SELECTED becomes #FF000000.
                sb.Replace("@COLOR_BG_SELECTED",    colorBgSelected == null? "Transparent" : colorBgSelected.Value.ToString());
                sb.Replace("@COLOR_BG_MO",          colorBgMouseOver == null? "Transparent" : colorBgMouseOver.Value.ToString());
                sb.Replace("@COLOR_BG_SEL_NOFOCUS", colorBgSelNoFocus == null? "Transparent" : colorBgSelNoFocus.Value.ToString());
                sb.Replace("@COLOR_FG_SELECTED",    colorFgSelected == null? colorForeground.ToString() : colorFgSelected.Value.ToString());
                sb.Replace("@COLOR_FG_MO",          colorFgMouseOver == null? colorForeground.ToString() : colorFgMouseOver.Value.ToString());
                sb.Replace("@COLOR_FG_SEL_NOFOCUS", colorFgSelNoFocus == null? colorForeground.ToString() : colorFgSelNoFocus.Value.ToString());

                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for LISTBOX " + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region TEXTBLOCK
        /// <summary>
        /// Builds a text block style in which foreground, background and font are optional blocks
        /// toggled by comment markers, while wrapping and alignment are always written.
        /// </summary>
        public bool AddTEXTBLOCKStyle(FrameworkElement control, string styleName, 
            Color? colorForeground, string resImageBrushBackground, 
            TextWrapping textWrap, TextAlignment textAlign, 
            string fontFamily, double fontSize, FontWeight? fontWeight, FontStyle? fontStyle)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "textblock.xaml")));

                sb = sb.Replace("@TEXTBLOCK", ParsingUtils.IsBadString(styleName) ? "TEXTBLOCK" : styleName);
                // With no colour the foreground block stays commented, and its placeholder still
                // gets NOT_SET so that no '@' survives inside the comment.
                if (colorForeground == null)
                {
                    sb.Replace("@START_FOREGROUND_COLOR-->", "");
                    sb.Replace("<!--@END_FOREGROUND_COLOR", "");
                    sb.Replace("@FOREGROUND_COLOR", "NOT_SET");
                }
                else
                {
                    // The marker text @START_FOREGROUND_COLOR has an underscore, not '@', before
                    // FOREGROUND, so the shorter @FOREGROUND_COLOR token cannot match inside it.
                    sb.Replace("<!--@START_FOREGROUND_COLOR-->", "");
                    sb.Replace("<!--@END_FOREGROUND_COLOR-->", "");
                    sb.Replace("@FOREGROUND_COLOR", colorForeground.Value.ToString());
                }
                // Only null disables the background block; an empty string enables it with an
                // empty value, unlike the IsBadString tests used for names.
                if (resImageBrushBackground == null)
                {
                    sb.Replace("@START_BACKGROUND-->", "");
                    sb.Replace("<!--@END_BACKGROUND", "");
                    sb.Replace("@BACKGROUND", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@START_BACKGROUND-->", "");
                    sb.Replace("<!--@END_BACKGROUND-->", "");
                    sb.Replace("@BACKGROUND", resImageBrushBackground);
                }
                
                // Enum names such as Wrap or Center are written directly, and XAML converts them
                // back to the enum values.
                sb.Replace("@WRAPPING", textWrap.ToString());
                sb.Replace("@TEXT_ALIGN", textAlign.ToString());
                // The font block is all or nothing: a missing family, a non-positive size, or a
                // missing weight or style keeps it commented. For example, size 12 with a null
                // weight drops the whole font.
                if (fontFamily == null || fontSize <= 0 || fontWeight == null || fontStyle == null)
                {
                    sb.Replace("@START_FONT-->", "");
                    sb.Replace("<!--@END_FONT", "");
                    sb.Replace("@FONT_FAMILY", "NOT_SET");
                    sb.Replace("@FONT_SIZE", "NOT_SET");
                    sb.Replace("@FONT_WEIGHT", "NOT_SET");
                    sb.Replace("@FONT_STYLE", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@START_FONT-->", "");
                    sb.Replace("<!--@END_FONT-->", "");
                    sb.Replace("@FONT_FAMILY", fontFamily);
                    // The invariant culture keeps '.' as the decimal mark, so 10.5 is written as
                    // 10.5 even under a locale that uses a comma, which XAML would not read as a
                    // number.
                    sb.Replace("@FONT_SIZE", fontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sb.Replace("@FONT_WEIGHT", fontWeight.ToString());
                    sb.Replace("@FONT_STYLE", fontStyle.ToString());
                }
                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for TEXTBLOCK " + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region BUTTON
        /// <summary>
        /// Builds a button style with up, mouse-over, pressed and disabled foreground colours and
        /// image brushes, plus alignment and margins. Colours default to Black, and a null up brush
        /// becomes NOT_SET.
        /// </summary>
        public bool AddBUTTONStyle(FrameworkElement control, string styleName, 
            Color? colorForeUp, Color? colorForeMo, Color? colorForeDo, Color? colorForeDa,
            string resImageBrushUp, string resImageBrushMo, string resImageBrushDo, string resImageBrushDa,
            HorizontalAlignment horizAlign, VerticalAlignment vertAlign, Thickness margins)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "button.xaml")));

                sb.Replace("@BUTTON", ParsingUtils.IsBadString(styleName) ? "BUTTON" : styleName);
                sb.Replace("@FOREGROUND_COLOR_UP", colorForeUp == null ? "Black" : colorForeUp.Value.ToString());
                sb.Replace("@FOREGROUND_COLOR_MO", colorForeMo == null ? "Black" : colorForeMo.Value.ToString());
                sb.Replace("@FOREGROUND_COLOR_DO", colorForeDo == null ? "Black" : colorForeDo.Value.ToString());
                sb.Replace("@FOREGROUND_COLOR_DA", colorForeDa == null ? "Black" : colorForeDa.Value.ToString());
                sb.Replace("@BACKGROUND_UP", resImageBrushUp == null ? "NOT_SET" : resImageBrushUp);
                // True when none of the mouse-over, pressed or disabled brushes is given; it then
                // makes all three state backgrounds below NOT_SET.
                bool bEquals;
                // With no state brushes the triggers block stays commented; with at least one, it
                // is exposed.
                if (resImageBrushDo == null && resImageBrushDa == null && resImageBrushMo == null)
                {
                    sb.Replace("@BEGIN_TRIGGERS-->", "");
                    sb.Replace("<!--@END_TRIGGERS", "");
                    bEquals = true;
                }
                else
                {
                    sb.Replace("<!--@BEGIN_TRIGGERS-->", "");
                    sb.Replace("<!--@END_TRIGGERS-->", "");
                    bEquals = false;
                }
                // A state block stays commented only when its brush is null and some other state
                // brush exists. Example: Mo set with Do and Da null gives bEquals false, the MO
                // block exposed with resImageBrushMo, and the DO and DA blocks commented with
                // NOT_SET.
                if (resImageBrushMo == null && !bEquals)
                {
                    sb.Replace("@BEGIN_MO-->", "");
                    sb.Replace("<!--@END_MO", "");
                    sb.Replace("@BACKGROUND_MO", "NOT_SET");
                }
                else
                {
                    // Reached when the brush is given or when bEquals is true; in the latter case
                    // the markers are still stripped and the value written is NOT_SET.
                    sb.Replace("<!--@BEGIN_MO-->", "");
                    sb.Replace("<!--@END_MO-->", "");
                    sb.Replace("@BACKGROUND_MO", bEquals ? "NOT_SET" : resImageBrushMo);
                }
                if (resImageBrushDo == null && !bEquals)
                {
                    sb.Replace("@BEGIN_DO-->", "");
                    sb.Replace("<!--@END_DO", "");
                    sb.Replace("@BACKGROUND_DO", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@BEGIN_DO-->", "");
                    sb.Replace("<!--@END_DO-->", "");
                    sb.Replace("@BACKGROUND_DO", bEquals ? "NOT_SET" : resImageBrushDo);
                }
                if (resImageBrushDa == null && !bEquals)
                {
                    sb.Replace("@BEGIN_DA-->", "");
                    sb.Replace("<!--@END_DA", "");
                    sb.Replace("@BACKGROUND_DA", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@BEGIN_DA-->", "");
                    sb.Replace("<!--@END_DA-->", "");
                    sb.Replace("@BACKGROUND_DA", bEquals ? "NOT_SET" : resImageBrushDa);
                }

                sb.Replace("@HORIZ_ALIGN", horizAlign.ToString());
                sb.Replace("@VERT_ALIGN", vertAlign.ToString());
                sb.Replace("@MARGINS", margins.ToString());


                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for BUTTON" + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        /// <summary>
        /// Uses the same placeholder and trigger handling as AddBUTTONStyle, on togglebutton.xaml
        /// with TOGGLEBUTTON as the fallback key. The two methods share no code, so this logic
        /// exists twice.
        /// </summary>
        public bool AddTOGGLEBUTTONStyle(FrameworkElement control, string styleName, 
            Color? colorForeUp, Color? colorForeMo, Color? colorForeDo, Color? colorForeDa,
            string resImageBrushUp, string resImageBrushMo, string resImageBrushDo, string resImageBrushDa,
            HorizontalAlignment horizAlign, VerticalAlignment vertAlign, Thickness margins)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "togglebutton.xaml")));

                sb.Replace("@TOGGLEBUTTON", ParsingUtils.IsBadString(styleName) ? "TOGGLEBUTTON" : styleName);
                sb.Replace("@FOREGROUND_COLOR_UP", colorForeUp == null ? "Black" : colorForeUp.Value.ToString());
                sb.Replace("@FOREGROUND_COLOR_MO", colorForeMo == null ? "Black" : colorForeMo.Value.ToString());
                sb.Replace("@FOREGROUND_COLOR_DO", colorForeDo == null ? "Black" : colorForeDo.Value.ToString());
                sb.Replace("@FOREGROUND_COLOR_DA", colorForeDa == null ? "Black" : colorForeDa.Value.ToString());
                sb.Replace("@BACKGROUND_UP", resImageBrushUp == null ? "NOT_SET" : resImageBrushUp);
                bool bEquals;
                if (resImageBrushDo == null && resImageBrushDa == null && resImageBrushMo == null)
                {
                    sb.Replace("@BEGIN_TRIGGERS-->", "");
                    sb.Replace("<!--@END_TRIGGERS", "");
                    bEquals = true;
                }
                else
                {
                    sb.Replace("<!--@BEGIN_TRIGGERS-->", "");
                    sb.Replace("<!--@END_TRIGGERS-->", "");
                    bEquals = false;
                }
                if (resImageBrushMo == null && !bEquals)
                {
                    sb.Replace("@BEGIN_MO-->", "");
                    sb.Replace("<!--@END_MO", "");
                    sb.Replace("@BACKGROUND_MO", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@BEGIN_MO-->", "");
                    sb.Replace("<!--@END_MO-->", "");
                    sb.Replace("@BACKGROUND_MO", bEquals ? "NOT_SET" : resImageBrushMo);
                }
                if (resImageBrushDo == null && !bEquals)
                {
                    sb.Replace("@BEGIN_DO-->", "");
                    sb.Replace("<!--@END_DO", "");
                    sb.Replace("@BACKGROUND_DO", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@BEGIN_DO-->", "");
                    sb.Replace("<!--@END_DO-->", "");
                    sb.Replace("@BACKGROUND_DO", bEquals ? "NOT_SET" : resImageBrushDo);
                }
                if (resImageBrushDa == null && !bEquals)
                {
                    sb.Replace("@BEGIN_DA-->", "");
                    sb.Replace("<!--@END_DA", "");
                    sb.Replace("@BACKGROUND_DA", "NOT_SET");
                }
                else
                {
                    sb.Replace("<!--@BEGIN_DA-->", "");
                    sb.Replace("<!--@END_DA-->", "");
                    sb.Replace("@BACKGROUND_DA", bEquals ? "NOT_SET" : resImageBrushDa);
                }

                sb.Replace("@HORIZ_ALIGN", horizAlign.ToString());
                sb.Replace("@VERT_ALIGN", vertAlign.ToString());
                sb.Replace("@MARGINS", margins.ToString());


                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for TOGGLEBUTTON" + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region SLIDER
        /// <summary>
        /// Builds a slider style in which every integer is written as given without clamping, so
        /// zero or negative cut, channel and thumb values reach the XAML unchanged. Rejected brush
        /// and style names become NOT_SET.
        /// </summary>
        public bool AddSLIDERStyle(FrameworkElement control, string styleName, int nLeftCut, int nRightCut, 
            string resImageBrushBgLeft, string resImageBrushBgMid, string resImageBrushBgRight, 
            int nChanMarginX1, int nChanMarginY1, int nChanMarginX2, int nChanMarginY2, int nChanHeight,
            int nThumbPosX, int nThumbPosY,
            string stylePageButton, string styleThumb, string styleThumbMO)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "slider.xaml")));

                sb.Replace("@SLIDER", ParsingUtils.IsBadString(styleName) ? "SLIDER" : styleName);
                sb.Replace("@LEFT_CUT", nLeftCut.ToString());
                sb.Replace("@RIGHT_CUT", nRightCut.ToString());
                sb.Replace("@BG_LEFT", ParsingUtils.IsBadString(resImageBrushBgLeft) ? "NOT_SET" : resImageBrushBgLeft);
                sb.Replace("@BG_MID", ParsingUtils.IsBadString(resImageBrushBgMid) ? "NOT_SET" : resImageBrushBgMid);
                sb.Replace("@BG_RIGHT", ParsingUtils.IsBadString(resImageBrushBgRight) ? "NOT_SET" : resImageBrushBgRight);
                // The first channel pair fills @CHAN_POS_X and @CHAN_POS_Y, and the second fills
                // @CHAN_RIGHT and @CHAN_BOTTOM. Margins 4, 2, 4, 2 therefore write 4 to POS_X and
                // RIGHT and 2 to POS_Y and BOTTOM.
                sb.Replace("@CHAN_POS_X", nChanMarginX1.ToString());
                sb.Replace("@CHAN_POS_Y", nChanMarginY1.ToString());
                sb.Replace("@CHAN_RIGHT", nChanMarginX2.ToString());
                sb.Replace("@CHAN_BOTTOM", nChanMarginY2.ToString());
                sb.Replace("@CHAN_HEIGHT", nChanHeight.ToString());
                sb.Replace("@THUMB_POS_X", nThumbPosX.ToString());
                sb.Replace("@THUMB_POS_Y", nThumbPosY.ToString());
                sb.Replace("@STYLE_PAGEBUTTON", ParsingUtils.IsBadString(stylePageButton) ? "NOT_SET" : stylePageButton);
                sb.Replace("@STYLE_THUMB_UP", ParsingUtils.IsBadString(styleThumb) ? "NOT_SET" : styleThumb);
                sb.Replace("@STYLE_THUMB_MO", ParsingUtils.IsBadString(styleThumbMO) ? "NOT_SET" : styleThumbMO);


                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for SLIDER " + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                                  Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                                      return false;
            }
        }
        #endregion
        #region TEXTBOX
        /// <summary>
        /// Builds a text box style with normal, disabled and focused text colours, a background
        /// brush and four margins. Colours default to Black and margins to 0.
        /// </summary>
        public bool AddTEXTBOXStyle(FrameworkElement control, string styleName, 
            Color? colorNormalText, Color? colorDisabledText, Color? colorFocusedText,
            string resImageBrushBackground,
            int? nLeftMargin, int? nRightMargin, int? nTopMargin, int? nBottomMargin)
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "textbox.xaml")));

                sb.Replace("@TEXTBOX", ParsingUtils.IsBadString(styleName)?"TEXTBOX":styleName);
                sb.Replace("@COLOR_NORMAL", colorNormalText == null? "Black":colorNormalText.Value.ToString());
                sb.Replace("@COLOR_DISABLED", colorDisabledText == null ? "Black" : colorDisabledText.Value.ToString());
                sb.Replace("@COLOR_FOCUSED", colorFocusedText == null ? "Black" : colorFocusedText.Value.ToString());

                // The caret colour is the bitwise inverse of the normal text colour, with alpha
                // forced to 0. For #FF102030 the bytes become EF, DF and CF, giving #00EFDFCF.
                if (colorNormalText != null)
                {
                    Color newColor = new Color();
                    newColor.A = (byte)0;
                    newColor.R = (byte)~colorNormalText.Value.R;
                    newColor.G = (byte)~colorNormalText.Value.G;
                    newColor.B = (byte)~colorNormalText.Value.B;
                    sb.Replace("@COLOR_CARET_NEGATIVE", newColor.ToString());
                }
                else
                {
                    sb.Replace("@COLOR_CARET_NEGATIVE", "#00000000");
                }

                sb.Replace("@MARGIN_LEFT", nLeftMargin == null? "0" : nLeftMargin.Value.ToString());
                sb.Replace("@MARGIN_RIGHT", nRightMargin == null ? "0" : nRightMargin.Value.ToString());
                sb.Replace("@MARGIN_TOP", nTopMargin == null ? "0" : nTopMargin.Value.ToString());
                sb.Replace("@MARGIN_BOTTOM", nBottomMargin == null ? "0" : nBottomMargin.Value.ToString());

                // The background is inserted without a null or IsBadString test, unlike the other
                // string parameters of this class.
                sb.Replace("@BRUSH_BACKGROUND", resImageBrushBackground);

                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for TEXTBOX " + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
        #region COMBOBOX
        /// <summary>
        /// Builds a combo box style. List size, list background and border thickness are written as
        /// given, while brushes, button font, text padding, foreground and border colour have fixed
        /// fallbacks.
        /// </summary>
        public bool AddCOMBOBOXStyle(FrameworkElement control, string styleName, int list_width, int list_height,
            string resImageBrushUp, string resImageBrushMo, string resImageBrushDo, string resImageBrushDa,
            string btFontFamily, double btFontSize, FontWeight? btFontWeight, FontStyle? btFontStyle, 
            Color colorListBG,
            int? textLeft, int? textTop, int? textRight, int? textBottom,
            Color? colorForeground, Color? colorBorder, int borderThickness
                                     )
        {
            try
            {
                StringBuilder sb = new StringBuilder(GenUtils.FileToString(Path.Combine(m_strTemplateDir, "combobox.xaml")));

                sb.Replace("@COMBOBOX", ParsingUtils.IsBadString(styleName) ? "COMBOBOX" : styleName);
                sb.Replace("@SIZE_LIST_WIDTH", list_width.ToString());
                sb.Replace("@SIZE_LIST_HEIGHT", list_height.ToString());
                // Brushes are tested with String.IsNullOrEmpty rather than IsBadString, so any
                // non-empty string is accepted, and missing ones become Transparent.
                sb.Replace("@BACKGROUND_UP", String.IsNullOrEmpty(resImageBrushUp)? "Transparent" : resImageBrushUp);
                sb.Replace("@BACKGROUND_MO", String.IsNullOrEmpty(resImageBrushMo) ? "Transparent" : resImageBrushMo);
                sb.Replace("@BACKGROUND_DO", String.IsNullOrEmpty(resImageBrushDo) ? "Transparent" : resImageBrushDo);
                sb.Replace("@BACKGROUND_DA", String.IsNullOrEmpty(resImageBrushDa) ? "Transparent" : resImageBrushDa);

                // The button font is chosen as a unit from the family alone: an empty family
                // selects Arial 10 Medium Normal, whatever the other font arguments hold.
                if (String.IsNullOrEmpty(btFontFamily))
                {
                    sb.Replace("@BUTTON_FONT_FAMILY", "Arial");
                    sb.Replace("@BUTTON_FONT_SIZE", "10");
                    sb.Replace("@BUTTON_FONT_WEIGHT", FontWeights.Medium.ToString());
                    sb.Replace("@BUTTON_FONT_STYLE", FontStyles.Normal.ToString());
                }
                else
                {
                    // With a family given, btFontWeight and btFontStyle must have values; reading
                    // Value on a null one throws, and the catch turns that into a false return.
                    sb.Replace("@BUTTON_FONT_FAMILY", btFontFamily);
                    sb.Replace("@BUTTON_FONT_SIZE", btFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    sb.Replace("@BUTTON_FONT_WEIGHT", btFontWeight.Value.ToString());
                    sb.Replace("@BUTTON_FONT_STYLE", btFontStyle.Value.ToString());
                }

                // colorListBG is not nullable, so it is always written in #AARRGGBB form.
                sb.Replace("@LIST_BG", colorListBG.ToString());

                // Each missing text padding side becomes 3, so textLeft 5 with the others null
                // yields 5, 3, 3, 3 for left, top, right and bottom.
                sb.Replace("@TEXT_LEFT", textLeft == null? "3" : textLeft.Value.ToString());
                sb.Replace("@TEXT_TOP", textTop == null ? "3" : textTop.Value.ToString());
                sb.Replace("@TEXT_RIGHT", textRight == null ? "3" : textRight.Value.ToString());
                sb.Replace("@TEXT_BOTTOM", textBottom == null ? "3" : textBottom.Value.ToString());

                // Foreground falls back to White and the border brush to Gray when no colour is
                // given.
                sb.Replace("@COLOR_FOREGROUND", colorForeground == null? "White" : colorForeground.Value.ToString());

                sb.Replace("@BORDER_BRUSH", colorBorder == null ? "Gray" : colorBorder.Value.ToString());
                sb.Replace("@BORDER_THICKNESS", borderThickness.ToString());


                string s = sb.ToString();
                if (s.IndexOf('@') >= 0)
                {
                    throw new Exception("Not all optional parameters were parsed for COMBOBOX " + (styleName == null ? "null" : styleName));
                }

                control.Resources.MergedDictionaries.Add
                (
                   (ResourceDictionary)XamlReader.Load(GenUtils.StreamFromString(s))
                );
                return true;
            }
            catch (Exception e)
            {
                // As in every method here, any exception from reading, filling, parsing or merging
                // ends here, so a caller cannot tell a missing template from malformed XAML.
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                return false;
            }
        }
        #endregion
    }
}
