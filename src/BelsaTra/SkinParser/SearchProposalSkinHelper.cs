/*
 * Skins a search proposal user control from its sdf section. After sizing and placing the whole
 * control, it finds its info text box, optional button and list box by name and hands each to the
 * skin's builders, with section names read from this section.
 */
using BelsaTra.GarmeRix;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Types;

namespace BelsaTra.SkinParser
{
    class SearchProposalSkinHelper : CBaseControlSkinHelper
    {
        SearchProposalUserControl searchProposal;

        public SearchProposalSkinHelper(SearchProposalUserControl control, string sdf, string cmp,
                                        string section, XYType xyAdjust, CSkin skin)
            : base(sdf, cmp, section, xyAdjust, skin)
        {
            this.searchProposal = control;
        }

        public bool Skin()
        {
            bool bRes = true;

            // A failed section lookup leaves no meaning builder.
            if (this.m_mb == null)
            {
                // Without a meaning builder the control is left untouched and false is returned.
                return false;
            }
            if (this.m_mb.IsNotUsed())
            {
                this.searchProposal.Visibility = Visibility.Hidden;
                return bRes;
            }

            this.m_skin.SetSizeAndPosition(this.searchProposal, this.m_sdfName, this.m_cmpName, this.m_sectionName, this.m_xyCoordAdjust);

            // Skin InfoTextBox
            string strTextBoxSection = this.m_mb.GetText("infotextbox");
            InfoTextBox infoText = this.searchProposal.FindName("infoText") as InfoTextBox;
            // The info text box result is assigned to bRes directly while bRes is still true;
            // later steps only ever turn it false, so every part is still skinned after an earlier
            // part fails.
            bRes = this.m_skin.MakeInfoTextBox(infoText, this.m_sdfName, this.m_cmpName, strTextBoxSection, null);
          
            // Skin Button (optional)
            string strButtonSection = this.m_mb.GetText("button");
            // The button is skinned only when a non-empty button section is given.
            if (!string.IsNullOrEmpty(strButtonSection))
            {
                Button button = this.searchProposal.FindName("button") as Button;
                bRes = (!this.m_skin.MakeSimpleButton(button, this.m_sdfName, this.m_cmpName, strButtonSection, null)) ? false : bRes;
            }

            // Skin ListBox
            string strListBoxSection = this.m_mb.GetText("listbox");
            ListBox listBox = this.searchProposal.FindName("listBox") as ListBox;
            bRes = (!this.m_skin.MakeListBox(listBox, this.m_sdfName, this.m_cmpName, strListBoxSection, null)) ? false : bRes;

            return bRes;
        }
    }
}
