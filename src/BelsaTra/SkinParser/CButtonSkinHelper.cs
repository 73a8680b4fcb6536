/*
 * Skins WPF buttons from a section of a skin definition file in three forms: a plain Button, a
 * multi-state MMSButton and an on/off MMSButton. Each public entry point clears the button's style
 * and resources, looks the section up through the skin parser, collapses the button when the
 * section is marked not used, and then sets size, position and caption through
 * SetSizeTextPosition. Add4StateStyle loads the up, mouse-over, pressed and disabled images as
 * ImageBrush resources, gathers font colours, text margins and alignment, and passes them to
 * CControlPartsSkinHelper.AddBUTTONStyle under a given style name. CButtonPartNames supplies the
 * key names read from the section, which vary with button type, on/off flag and index. The MMS
 * variants collect style names, fonts and captions into lists, hand them to the button with
 * SetStylesFontsAndCaptions and then call UpdateStyle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using BelsaTra.GarmeRix;
using BelsaTra.Utils;
using BelsaTra.SkinParser;
using System.Windows.Documents;
using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
    /// <summary>
    /// Class is meant to be used internally in SkinParser package only!!!
    /// </summary>
    public class CButtonSkinHelper
    {
        /// <summary>
        /// Selects which key-naming scheme CButtonPartNames uses; the two MMS kinds share image
        /// names but differ in their font colour names for non-zero indices.
        /// </summary>
        private enum eButtonTypes { eSimpleButton, eOnOffButton, eMMSButton, eMMSSkinbutton};
        /// <summary>
        /// Picks one of the four text margin keys in GetMarginName.
        /// </summary>
        private enum eMargins {left, top, right, bottom};
        /// <summary>
        /// Turns a button kind, an index and an on/off flag into the section key names for images,
        /// font colours, alignment and margins, so Add4StateStyle can treat all three button kinds
        /// with one code path.
        /// </summary>
        private class CButtonPartNames
        {
            private eButtonTypes m_buttonType;
            /// <summary>
            /// Zero means unsuffixed key names; any other value is appended as a decimal suffix,
            /// e.g. 2 turns bitmap_up into bitmap_up2.
            /// </summary>
            private int m_index;
            /// <summary>
            /// Only consulted for on/off images and for the simple/on-off font colour names; the
            /// (type) and (type, index) constructors leave it false.
            /// </summary>
            private bool m_bOnOff;

            public CButtonPartNames(eButtonTypes type)
            {
                Init(type, 0, false);
            }

            /// <summary>
            /// Used for on/off buttons; the index stays 0, so their key names never carry a numeric
            /// suffix.
            /// </summary>
            public CButtonPartNames(eButtonTypes type, bool bOnOff)
            {
                Init(type, 0, bOnOff);
            }

            /// <summary>
            /// Used for the MMS kinds, whose images and captions are numbered per state set.
            /// </summary>
            public CButtonPartNames(eButtonTypes type, int index)
            {
                Init(type, index, false);
            }

            private void Init(eButtonTypes type, int index, bool bOnOff)
            {
                m_buttonType = type;
                m_index = index;
                m_bOnOff = bOnOff;
            }

            /// <summary>
            /// Maps a visual state to the image key: simple buttons use bitmap_up/_mo/_do/_da,
            /// on/off buttons insert off_ or on_ (e.g. bitmap_on_mo), and both MMS kinds append the
            /// index unless it is 0 (index 3, pressed gives bitmap_do3).
            /// </summary>
            public string GetImageName(eButtonStates btState)
            {
                switch (btState)
                {
                    case eButtonStates.bstUp:
                        switch (m_buttonType)
                        {
                            case eButtonTypes.eSimpleButton:
                                return "bitmap_up";

                            case eButtonTypes.eOnOffButton:
                                if (!m_bOnOff)
                                {
                                    return "bitmap_off_up";
                                }
                                return "bitmap_on_up";

                            case eButtonTypes.eMMSButton:
                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "bitmap_up";
                                }
                                return "bitmap_up" + m_index;
                        }
                        break;

                    case eButtonStates.bstMo:
                        switch (m_buttonType)
                        {
                            case eButtonTypes.eSimpleButton:
                                return "bitmap_mo";

                            case eButtonTypes.eOnOffButton:
                                if (!m_bOnOff)
                                {
                                    return "bitmap_off_mo";
                                }
                                return "bitmap_on_mo";

                            case eButtonTypes.eMMSButton:
                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "bitmap_mo";
                                }
                                return "bitmap_mo" + m_index;
                        }
                        break;

                    case eButtonStates.bstDo:
                        switch (m_buttonType)
                        {
                            case eButtonTypes.eSimpleButton:
                                return "bitmap_do";

                            case eButtonTypes.eOnOffButton:
                                if (!m_bOnOff)
                                {
                                    return "bitmap_off_do";
                                }
                                return "bitmap_on_do";

                            case eButtonTypes.eMMSButton:
                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "bitmap_do";
                                }
                                return "bitmap_do" + m_index;
                        }
                        break;

                    case eButtonStates.bstDa:
                        switch (m_buttonType)
                        {
                            case eButtonTypes.eSimpleButton:
                                return "bitmap_da";

                            case eButtonTypes.eOnOffButton:
                                if (!m_bOnOff)
                                {
                                    return "bitmap_off_da";
                                }
                                return "bitmap_on_da";

                            case eButtonTypes.eMMSButton:
                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "bitmap_da";
                                }
                                return "bitmap_da" + m_index;
                        }
                        break;
                }
                // Reached only for a state outside the four handled ones.
                return null;
            }

            /// <summary>
            /// Maps a state to the colour key looked up in the skin's colour style; the naming
            /// differs per state and per button kind, so each case must be kept exactly as the skin
            /// files spell it.
            /// </summary>
            public string GetFontColorName(eButtonStates btState)
            {
                switch (btState)
                {
                    case eButtonStates.bstUp:
                        switch (m_buttonType)
                        {
                            case eButtonTypes.eSimpleButton:
                            case eButtonTypes.eOnOffButton:
                            case eButtonTypes.eMMSButton:
                            case eButtonTypes.eMMSSkinbutton:
                                // All kinds share this up-state rule; simple and on/off buttons
                                // always have index 0 here, so they get plain font_color_up.
                                if (m_index == 0)
                                {
                                    return "font_color_up";
                                }
                                return "font_color_up" + m_index;
                        }
                        break;

                    case eButtonStates.bstMo:
                        switch (m_buttonType)
                        {
                            case eButtonTypes.eSimpleButton:
                            case eButtonTypes.eOnOffButton:
                                // For simple and on/off buttons the off (and simple) case reads
                                // font_color_mo, while the on case reads font_color_do_mo.
                                if (!m_bOnOff)
                                {
                                    return "font_color_mo";
                                }
                                return "font_color_do_mo";

                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "font_color_mo";
                                }
                                return "font_color_mo" + m_index;

                            // MMSButton uses a different prefix for non-zero indices than
                            // MMSSkinbutton: index 2 gives font_color_over2 instead of
                            // font_color_mo2.
                            case eButtonTypes.eMMSButton:
                                if (m_index == 0)
                                {
                                    return "font_color_mo";
                                }
                                return "font_color_over" + m_index;
                        }
                        break;

                    case eButtonStates.bstDo:
                        switch (m_buttonType)
                        {
                            // Simple buttons and off buttons read font_color_up_mp for the pressed
                            // state; on buttons read font_color_do_mp.
                            case eButtonTypes.eSimpleButton:
                            case eButtonTypes.eOnOffButton:
                                if (!m_bOnOff)
                                {
                                    return "font_color_up_mp";
                                }
                                return "font_color_do_mp";

                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "font_color_do";
                                }
                                return "font_color_do" + m_index;

                            // Non-zero MMSButton indices use font_color_pressing, e.g.
                            // font_color_pressing4.
                            case eButtonTypes.eMMSButton:
                                if (m_index == 0)
                                {
                                    return "font_color_do";
                                }
                                return "font_color_pressing" + m_index;
                        }
                        break;

                    case eButtonStates.bstDa:
                        switch (m_buttonType)
                        {
                            // Simple buttons, whose flag is false, fall into the font_color_off_da
                            // branch together with off buttons; only on buttons read
                            // font_color_da.
                            case eButtonTypes.eSimpleButton:
                            case eButtonTypes.eOnOffButton:
                                if (!m_bOnOff)
                                {
                                    return "font_color_off_da";
                                }
                                return "font_color_da";

                            case eButtonTypes.eMMSSkinbutton:
                                if (m_index == 0)
                                {
                                    return "font_color_da";
                                }
                                return "font_color_da" + m_index;

                            // Non-zero MMSButton indices use font_color_disabled, e.g.
                            // font_color_disabled1.
                            case eButtonTypes.eMMSButton:
                                if (m_index == 0)
                                {
                                    return "font_color_da";
                                }
                                return "font_color_disabled" + m_index;
                        }
                        break;
                }
                return null;
            }

            /// <summary>
            /// Returns textHorizontalAlignment or textVerticalAlignment with the index appended
            /// when it is non-zero, e.g. textVerticalAlignment3.
            /// </summary>
            public string GetAlignmentName(bool bHorizontal)
            {
                string strFirst = bHorizontal ? "textHorizontalAlignment" : "textVerticalAlignment";
                if (m_index == 0)
                {
                    return strFirst;
                }
                return strFirst + m_index;
            }

            /// <summary>
            /// Top and bottom use the keys textUpperMargin and textLowerMargin; an unknown enum
            /// value yields an empty base name, which for a non-zero index is just the number.
            /// </summary>
            public string GetMarginName(eMargins margin)
            {
                string strFirst;
                switch (margin)
                {
                    case eMargins.left:
                        strFirst = "textLeftMargin";
                        break;
                    case eMargins.top:
                        strFirst = "textUpperMargin";
                        break;
                    case eMargins.right:
                        strFirst = "textRightMargin";
                        break;
                    case eMargins.bottom:
                        strFirst = "textLowerMargin";
                        break;
                    default:
                        strFirst = string.Empty;
                        break;
                }

                if (m_index == 0)
                {
                    return strFirst;
                }
                return strFirst + m_index;
            }
        }

        /// <summary>
        /// This function builds simple button style
        /// </summary>
        /// <param name="button">Button we are skinning</param>
        /// <param name="sdf">Skin definition file</param>
        /// <param name="cmp">Component name</param>
        /// <param name="section">Section name</param>
        /// <param name="xyCoordAdjust">By how much we should adjust x/y coordinates</param>
        /// <param name="skin">Control to support skinning</param>
        /// <returns>true on success</returns>
        public static bool MakeSimpleButton(
                                Button button,
                                string sdf, 
                                string cmp,
                                string section,
                                XYType xyCoordAdjust,
                                CSkin skin)
        {
            // Clearing the style and every resource first lets a button be re-skinned, because the
            // resource keys added below reuse the same names on each run.
            button.Style = null;
            button.Resources.MergedDictionaries.Clear();
            button.Resources.Clear();

            // A null result means the section is absent from the skin definition file, reported as
            // failure.
            CMeaningBuilder mb = skin.GetSkinParser().GetMeaningfulSection(sdf, section);
            if (null == mb)
            {// button not found
                return false;
            }

            // A section marked not used hides the button but still counts as success, so the rest
            // of the skinning is skipped.
            if (mb.IsNotUsed())
            {
                button.Visibility = System.Windows.Visibility.Collapsed;
                return true;
            }

            // set button size and position
            SetSizeTextPosition(button, sdf, cmp, section, xyCoordAdjust, "bitmap_up", skin);

            // make style
            if (Add4StateStyle(button, skin, sdf, cmp, section, new CButtonPartNames(eButtonTypes.eSimpleButton), section))
            {
                // The style is read back from the button's resources under the section name, which
                // is the name passed to Add4StateStyle as namesBase; on failure the button keeps
                // no style.
                button.Style = (Style)button.Resources[section];
            }

            // Font settings go straight onto the button properties; a font key that the font table
            // cannot resolve leaves the current font unchanged.
            string strFont = mb.GetText("font");
            if (null != strFont)
            {
                struFontDetails? fd = skin.GetSkinFonts().GetRSFont(strFont);
                if (fd.HasValue)
                {
                    button.FontFamily = fd.Value.ffamily;
                    button.FontSize = fd.Value.fsize;
                    button.FontStyle = fd.Value.fstyle;
                    button.FontWeight = fd.Value.fweight;
                }
            }

            return true;
        }

        /// <summary>
        /// Function is skin a button to MMSButton
        /// </summary>
        /// <param name="button">button to skin to MMSButton</param>
        /// <param name="sdf">Skin Description File</param>
        /// <param name="cmp">Component name</param>
        /// <param name="section">Section we want to skin</param>
        /// <param name="bSkinButtonSimulatedMMS">If true then we need to skin button to states, if false - MMS</param>
        /// <param name="xyCoordAdjust">By how much to adjust coordinates.</param>
        /// <param name="skin">Skin class</param>
        /// <returns>true on success</returns>
        public static bool MakeMMSButton(
                                        MMSButton button,
                                        string sdf,
                                        string cmp,
                                        string section,
                                        bool bSkinButtonSimulatedMMS,
                                        XYType xyCoordAdjust,
                                        CSkin skin)
        {
            button.Style = null;
            button.Resources.MergedDictionaries.Clear();
            button.Resources.Clear();

            CMeaningBuilder mb = skin.GetSkinParser().GetMeaningfulSection(sdf, section);
            if (null == mb)
            {// button not found
                return false;
            }

            if (mb.IsNotUsed())
            {
                button.Visibility = System.Windows.Visibility.Collapsed;
                return true;
            }

            // set button size and position
            SetSizeTextPosition(button, sdf, cmp, section, xyCoordAdjust, "bitmap_up", skin);

            List<string> slStyles = new List<string>();
            List<string> slCaptions = new List<string>();
            string strFont;

            // Simulated mode reads state sets 0 to 3 and keeps only the ones whose style was
            // built, so the style and caption lists can be shorter than four.
            if (bSkinButtonSimulatedMMS)
            {// SkinButton and not MMS
                for (int i = 0; i < 4; ++i)
                {
                    // Style names are section_0 to section_3; captions use caption0 to caption3
                    // from the same section.
                    if (Add4StateStyle(button, skin, sdf, cmp, section, new CButtonPartNames(eButtonTypes.eMMSSkinbutton, i), section + "_" + i))
                    {
                        slStyles.Add(section + "_" + i);
                        slCaptions.Add(mb.GetText("caption" + i));
                    }
                }
            }
            else
            {// MMSButton
                // MMS mode reads state sets 1 to 4 and adds every style name and caption whether
                // or not Add4StateStyle succeeded, so both lists always hold four entries.
                for (int i = 1; i <= 4; ++i)
                {
                    Add4StateStyle(button, skin, sdf, cmp, section, new CButtonPartNames(eButtonTypes.eMMSButton, i), section + "_" + i);
                    slStyles.Add(section + "_" + i);
                    slCaptions.Add(mb.GetText("caption" + i));
                }

            }

            // Fonts are only passed when the base font key exists; entry 0 comes from font, and
            // each later list position i uses font{i} or repeats entry 0, giving one entry per
            // style (or one entry when no style was kept).
            strFont = mb.GetText("font");
            List<struFontDetails?> slFonts;
            if (null != strFont)
            {
                slFonts = new List<struFontDetails?>();
                slFonts.Add(skin.GetSkinFonts().GetRSFont(strFont));
                // Font positions follow list positions, not state set numbers: with font and font2
                // defined in MMS mode the list is [font, font, font2, font].
                for (int i = 1; i < slStyles.Count; ++i)
                {
                    strFont = mb.GetText("font" + i);
                    if (null != strFont)
                    {
                        slFonts.Add(skin.GetSkinFonts().GetRSFont(strFont));
                    }
                    else if (slFonts.Count > 0)
                    {
                        // The list always holds at least the first font here, so a missing
                        // numbered font falls back to the base font.
                        slFonts.Add(slFonts[0]);
                    }
                }
            }
            else
            {
                // Null tells the button that no font information was given.
                slFonts = null;
            }

            // Style names, fonts and captions are matched by list position, so the three lists
            // must be built in the same order.
            button.SetStylesFontsAndCaptions(slStyles, slFonts, slCaptions);
            button.UpdateStyle();

            return true;
        }

        /// <summary>
        /// Function skins a button to an on/off MMSButton
        /// </summary>
        /// <param name="button">button to skin to MMSButton</param>
        /// <param name="sdf">Skin Description File</param>
        /// <param name="cmp">Component name</param>
        /// <param name="section">Section we want to skin</param>
        /// <param name="xyCoordAdjust">By how much to adjust coordinates.</param>
        /// <param name="skin">Skin class</param>
        /// <returns>true on success</returns>
        public static bool MakeOnOffButton(
                                        MMSButton button,
                                        string sdf,
                                        string cmp,
                                        string section,
                                        XYType xyCoordAdjust,
                                        CSkin skin)
        {
            button.Style = null;
            button.Resources.MergedDictionaries.Clear();
            button.Resources.Clear();

            CMeaningBuilder mb = skin.GetSkinParser().GetMeaningfulSection(sdf, section);
            if (null == mb)
            {// button not found
                return false;
            }

            if (mb.IsNotUsed())
            {
                button.Visibility = System.Windows.Visibility.Collapsed;
                return true;
            }

            // set button size and position
            SetSizeTextPosition(button, sdf, cmp, section, xyCoordAdjust, "bitmap_off_up", skin);

            List<string> slStyles = new List<string>();
            string strFont;
            {
                // Both styles use fixed names, which is safe only because the resources were
                // cleared above; the off style must come first in the list, ahead of the on style.
                string offStyleName = "offStyle";
                string onStyleName = "onStyle";

                // off and on button styles
                Add4StateStyle(button, skin, sdf, cmp, section, new CButtonPartNames(eButtonTypes.eOnOffButton, false), offStyleName);
                // The results are ignored, so both names are listed even if a style could not be
                // built.
                Add4StateStyle(button, skin, sdf, cmp, section, new CButtonPartNames(eButtonTypes.eOnOffButton, true), onStyleName);
                slStyles.Add(offStyleName);
                slStyles.Add(onStyleName);
            }

            strFont = mb.GetText("font");
            List<struFontDetails?> slFonts;
            if (null != strFont)
            {
                slFonts = new List<struFontDetails?>();
                slFonts.Add(skin.GetSkinFonts().GetRSFont(strFont));
                // The same font is added twice, one entry for each of the two styles.
                slFonts.Add(skin.GetSkinFonts().GetRSFont(strFont));
            }
            else
            {
                slFonts = null;
            }

            // No caption list is passed; the caption set by SetSizeTextPosition is the only text.
            button.SetStylesFontsAndCaptions(slStyles, slFonts, null);
            button.UpdateStyle();

            return true;
        }

        /// <summary>
        /// Builds one four-state style named namesBase on the button: adds background brushes as
        /// namesBase_bg_up/_mo/_do/_da, reads font colours, margins and alignment using the key
        /// names from partNames, and returns the result of AddBUTTONStyle, or false when the up
        /// image key is absent. Callers must have checked that the section exists, since mb is used
        /// without a null check.
        /// </summary>
        private static bool Add4StateStyle(
                                Button button,
                                CSkin skin,
                                string sdf, 
                                string cmp, 
                                string section,
                                CButtonPartNames partNames,
                                string namesBase)
        {// Parameters: sdf, cmp - identifies file
            CMeaningBuilder mb = skin.GetSkinParser().GetMeaningfulSection(sdf, section);

            string strImage;
            // Each of these names is set to null when its image cannot be loaded, which tells
            // AddBUTTONStyle that the state has no background and also suppresses that state's
            // font colour below.
            string resUp = namesBase + "_bg_up";
            string resMo = namesBase + "_bg_mo";
            string resDo = namesBase + "_bg_do";
            string resDa = namesBase + "_bg_da";

            // up button
            strImage = mb.GetText(partNames.GetImageName(eButtonStates.bstUp));
            // The up image key is the only required one; its absence is logged and ends this
            // style.
            if (null == strImage)
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Section " + section + " in sdf " + sdf + " doesn't contain " + partNames.GetImageName(eButtonStates.bstUp));
                return false;
            }
            BitmapImage image = skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(cmp, strImage));
            if (null != image)
            {
                button.Resources.Add(resUp, new ImageBrush(image));
            }
            else
            {// no up image
                // A key that names a file the resource manager cannot load is not an error; the
                // style is built without an up background.
                resUp = null;
            }

            // mouse over button
            image = null;
            // The mouse-over, pressed and disabled keys are optional: a missing key or an
            // unloadable image just leaves that state without a brush.
            strImage = mb.GetText(partNames.GetImageName(eButtonStates.bstMo));
            if (null != strImage)
            {
                image = skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(cmp, strImage));
            }
            if (null != image)
            {
                button.Resources.Add(resMo, new ImageBrush(image));
            }
            else
            {// no mouse over image
                resMo = null;
            }

            // mouse pressed image
            image = null;
            strImage = mb.GetText(partNames.GetImageName(eButtonStates.bstDo));
            if (null != strImage)
            {
                image = skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(cmp, strImage));
            }
            if (null != image)
            {
                button.Resources.Add(resDo, new ImageBrush(image));
            }
            else
            {// no mouse pressed image
                resDo = null;
            }

            // disable image
            image = null;
            strImage = mb.GetText(partNames.GetImageName(eButtonStates.bstDa));
            if (null != strImage)
            {
                image = skin.GetSkinResources().GetImage(CFileLocator.MakeFileLocator(cmp, strImage));
            }
            if (null != image)
            {
                button.Resources.Add(resDa, new ImageBrush(image));
            }
            else
            {// no disable image
                resDa = null;
            }

            // Colours come from the named colour style; with no style key every font colour stays
            // null.
            string styleCol = mb.GetText("style");
            string colorName;

            // Up font color
            colorName = (null == resUp) ? null : partNames.GetFontColorName(eButtonStates.bstUp);
            // A font colour is looked up only when its state has a background brush, so a state
            // without an image also gets no colour of its own.
            Color? fontColUp = (null == styleCol || null == colorName) ? null : skin.GetSkinColors().GetColor(styleCol, colorName);            

            // MouseOver font color
            colorName = (null == resMo) ? null : partNames.GetFontColorName(eButtonStates.bstMo);
            Color? fontColMo = (null == styleCol || null == colorName) ? null : skin.GetSkinColors().GetColor(styleCol, colorName);            

            // MouseDown font color
            colorName = (null == resDo) ? null : partNames.GetFontColorName(eButtonStates.bstDo);
            Color? fontColDo = (null == styleCol || null == colorName) ? null : skin.GetSkinColors().GetColor(styleCol, colorName);            

            // Disable font color
            colorName = (null == resDa) ? null : partNames.GetFontColorName(eButtonStates.bstDa);
            Color? fontColDa = (null == styleCol || null == colorName) ? null : skin.GetSkinColors().GetColor(styleCol, colorName);            

            // Each margin is optional; keys follow the index, e.g. textLeftMargin2 for state set
            // 2.
            int? left = mb.GetInt(partNames.GetMarginName(eMargins.left));
            int? right = mb.GetInt(partNames.GetMarginName(eMargins.right));
            int? top = mb.GetInt(partNames.GetMarginName(eMargins.top));
            int? bottom = mb.GetInt(partNames.GetMarginName(eMargins.bottom));

            // Missing margins become 0; present values are scaled with GUIUtils.AdjustDPI like the
            // button size.
            double leftMargin = !left.HasValue ? 0.0 : GUIUtils.AdjustDPI(left.Value);
            double rightMargin = !right.HasValue ? 0.0 : GUIUtils.AdjustDPI(right.Value);
            double topMargin = !top.HasValue ? 0.0 : GUIUtils.AdjustDPI(top.Value);
            double bottomMargin = !bottom.HasValue ? 0.0 : GUIUtils.AdjustDPI(bottom.Value);

            HorizontalAlignment? halign = mb.GetHorizontalAlign(partNames.GetAlignmentName(true)); // wants horizontal
            // Text defaults to left and vertically centred when the section gives no alignment.
            HorizontalAlignment hAlign = !halign.HasValue ? HorizontalAlignment.Left : halign.Value;
            VerticalAlignment? valign = mb.GetVerticalAlign(partNames.GetAlignmentName(false)); // wants vertical
            VerticalAlignment vAlign = !valign.HasValue ? VerticalAlignment.Center : valign.Value;      
        
            // The helper is created per call from the skin's template path.
            CControlPartsSkinHelper ch = new CControlPartsSkinHelper(skin.GetTemplatePath());

            // add the style!!!
            return ch.AddBUTTONStyle(
                                    button, namesBase, 
                                    fontColUp, fontColMo, fontColDo, fontColDa,
                                    resUp, resMo, resDo, resDa,
                                    hAlign, vAlign,
                                    new Thickness(leftMargin, topMargin, rightMargin, bottomMargin));
        }

        // Sets size, position and caption of the button.
        // In case size doesn't exists, it builds the size from the image in bmpName
        // xyCoordAdjust - adjast for this amount
        private static void SetSizeTextPosition(
                                        Button button,
                                        string sdf, 
                                        string cmp, 
                                        string section,
                                        XYType xyCoordAdjust,
                                        string bmpName,
                                        CSkin skin)
        {
            // The section lookup is repeated here; callers have already checked that it exists.
            CMeaningBuilder mb = skin.GetSkinParser().GetMeaningfulSection(sdf, section);

            // An explicit size key wins over the image size.
            XYType xySize = mb.GetXY("size");
            if(null == xySize)
            {// size not defined
                // check if the image is defined
                string imageName = mb.GetText(bmpName);
                if (null != imageName)
                {// image defined
                    // Size is taken from the given image and scaled by GUIUtils.AdjustDPI; an
                    // image that cannot be loaded gives 0 by 0 before scaling.
                    xySize = GetImageSize(
                                        CFileLocator.MakeFileLocator(cmp, imageName), skin.GetSkinResources());
                    xySize = new XYType(GUIUtils.AdjustDPI(xySize.x), GUIUtils.AdjustDPI(xySize.y));
                }
            }
            // If neither a size key nor the image key exists, xySize is still null when it reaches
            // SetSize.
            GenControlSkinHelper.SetSize(button, xySize);

            // The position key is passed as read, together with the caller's coordinate
            // adjustment.
            GenControlSkinHelper.SetPositionAndAlignment(button, mb.GetXY("position"), xyCoordAdjust);

            // set text
            string strText = mb.GetText("caption");
            if(null == strText)
            {// no caption
                // A missing caption becomes empty text, so any previous content is replaced.
                strText = string.Empty;
            }
            // The caption goes through GenUtils.MakeMultiline before becoming the button content.
            button.Content = GenUtils.MakeMultiline(strText);
        }

        /// <summary>
        /// Returns the image's Width and Height, which a BitmapImage reports in device-independent
        /// units, or 0 by 0 when the image is not found.
        /// </summary>
        private static XYType GetImageSize(CFileLocator fl, CSkinResourcesManager res)
        {
            BitmapImage image = res.GetImage(fl);

            if (null == image)
            {// image not found
                return new XYType(0, 0);
            }
            return new XYType(image.Width, image.Height);
        }
    }
}
