/*
 * Builds list box resource key names from a base name, substituting LX0 when
 * ParsingUtils.IsBadString rejects it and replacing spaces with underscores.
 */
using System;
using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
    class CListTNames
    {
        private string m_strBaseName;

        public CListTNames(string strBaseName)
        {
            m_strBaseName = strBaseName;
            if (ParsingUtils.IsBadString(m_strBaseName))
            {
                m_strBaseName = "LX0";
            }
            // For example "My List" gives My_List_background and My_List_LX_Style.
            m_strBaseName = m_strBaseName.Replace(' ', '_');
        }

        public string GetListBoxBackgroundImage()
        {
            return m_strBaseName + "_background";
        }

        public string GetListBoxStyle()
        {
            return m_strBaseName + "_LX_Style";
        }
    }
}
