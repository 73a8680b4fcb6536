/*
 * Skins an InfoTextBox composite from one section: after sizing and positioning it, it reads
 * values that name further sections for the inner edit box, the gray message box and the clear
 * button, plus a visibility flag and a hint text. It stops at the first inner skinning failure and
 * returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using BelsaTra.Utils;
using BelsaTra.Types;
using BelsaTra.GarmeRix;

namespace BelsaTra.SkinParser
{
    class InfoTextBoxSkinHelper : CBaseControlSkinHelper
    {
        BelsaTra.GarmeRix.InfoTextBox m_infoText;

        public InfoTextBoxSkinHelper(InfoTextBox infoText, String sdf, String cmp, String section, XYType xyCoordAdjust, CSkin skin)
            : base(sdf, cmp, section, xyCoordAdjust, skin)
        {
            m_infoText = infoText;
        }

        public bool SkinInfoTextBox()
        {
            m_skin.SetSizeAndPosition(m_infoText, m_sdfName, m_cmpName, m_sectionName, m_xyCoordAdjust);

            // key_edit
            String text_key = m_mb.GetText("key_edit");
            // The key_edit value is itself a section name, used to skin the inner edit box with
            // the same definition file and archive.
            CTextBoxSkinHelper skinTextBox = new CTextBoxSkinHelper(m_infoText.TextBoxControl, m_sdfName, m_cmpName, text_key, m_xyCoordAdjust, m_skin);
            if (skinTextBox.SkinTextBox() == false)
                return false;

            text_key = m_mb.GetText("key_edit_gray");
            skinTextBox = new CTextBoxSkinHelper(m_infoText.TextMessageControl, m_sdfName, m_cmpName, text_key, m_xyCoordAdjust, m_skin);
            if (skinTextBox.SkinTextBox() == false)
                return false;

            // show_x_button
            text_key = m_mb.GetText("show_x_button");
            if (text_key != null && text_key != string.Empty)
            {
                // '0' hides the X button, any other non-empty value shows it, and a missing value
                // keeps the control's current setting.
                if (text_key == "0")
                    m_infoText.HasXButton = false;
                else
                    m_infoText.HasXButton = true;
            }

            // key_button
            text_key = m_mb.GetText("key_button");
            // The button is skinned only when the X button is shown, so a hidden button can never
            // cause a failure.
            if (m_infoText.HasXButton && (m_skin.MakeSimpleButton(m_infoText.ButtonControl, m_sdfName, m_cmpName, text_key, m_xyCoordAdjust) == false))
                return false;

            // text_empty_edit
            text_key = m_mb.GetText("text_empty_edit");
            if (text_key != null && text_key != string.Empty)
                m_infoText.TextBoxInfo = text_key;

            return true;
        }
    }
}
