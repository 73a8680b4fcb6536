using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Types;

namespace BelsaTra.GarmeRix
{
	/// <summary>
	/// Multi-state button: the skin hands it one style (a key in its resources), font and caption
	/// per state, and UpdateStyle applies the ones of the current state.
	/// </summary>
	public class MMSButton : Button
	{
		private List<string> m_styles;
		private List<struFontDetails?> m_fonts;
		private List<string> m_captions;
		private int m_nState;

		/// <summary>
		/// Index into the lists given to SetStylesFontsAndCaptions; for on/off buttons 0 is off and
		/// 1 is on.
		/// </summary>
		public int State
		{
			get { return m_nState; }
			set { m_nState = value; UpdateStyle(); }
		}

		/// <summary>
		/// fonts and captions may be null; the button then keeps its font and content.
		/// </summary>
		public void SetStylesFontsAndCaptions(List<string> styles, List<struFontDetails?> fonts, List<string> captions)
		{
			m_styles = styles;
			m_fonts = fonts;
			m_captions = captions;
		}

		public void UpdateStyle()
		{
			if (m_styles == null || m_nState < 0 || m_nState >= m_styles.Count)
				return;

			Style style = TryFindResource(m_styles[m_nState]) as Style;
			if (style != null)
				Style = style;

			if (m_fonts != null && m_nState < m_fonts.Count && m_fonts[m_nState].HasValue)
			{
				struFontDetails font = m_fonts[m_nState].Value;
				FontFamily = font.ffamily;
				FontSize = font.fsize;
				FontWeight = font.fweight;
				FontStyle = font.fstyle;
			}

			if (m_captions != null && m_nState < m_captions.Count && m_captions[m_nState] != null)
				Content = m_captions[m_nState];
		}
	}
}
