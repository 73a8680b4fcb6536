using System;
using System.Collections.Generic;
using System.Windows.Media;

using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
    /*-------
     * Holds the color definitions in the style sdfs. 
     */
    public class CColors
    {
        Dictionary<string, Color> m_mapColorDefs;
        CSdf m_sdfStyles;

        // List<string> listPaths. Sorted list of paths (each having its 'Control' subfolder), where
        // the color definitions can be found. (Larger precedence to paths with larger index).
        public CColors(List<string> listPaths, string pathStyles_s3)
        {
            this.m_mapColorDefs = new Dictionary<string, Color>();

            // Parsed from the last path back, so that a definition in a later path wins.
            for (int i = listPaths.Count - 1; i >= 0; i--)
            {
                ParseColorsFile(listPaths[i]);
            }

            m_sdfStyles = new CSdf();
            // A styles file that fails to parse is only logged; every lookup by section then goes
            // through GetSection on that instance.
            if (!m_sdfStyles.SetSdf(pathStyles_s3))
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Error parsing " + pathStyles_s3);
            }
        }


        /// <summary>
        ///  Parses a file with colors. Each definition can occur once. Repeated definitions are ignored. 
        ///  As it is written now, case of colors is not important, but use lower case all the time anyway. 
        /// </summary>
        void ParseColorsFile(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return;
            }

            System.IO.TextReader reader;
            reader = new System.IO.StreamReader(path);

            using (reader)
            {
                string strLine;
                string colorName = default(string);
                string colorValues = default(string);
                while (null != (strLine = reader.ReadLine()))
                {
                    if (strLine.Length == 0)
                    {
                        continue;
                    }
                    strLine = strLine.Trim();
                    if (strLine == null)
                    {
                        continue;
                    }
                    if (strLine.Length == 0)
                    {
                        continue;
                    }
                    // Lines starting with ';', '[' or '/' are treated as comments or section
                    // headers; trailing comments are removed after that.
                    if (strLine[0] == ';')
                    {
                        continue;
                    }
                    if (strLine[0] == '[')
                    {
                        continue;
                    }
                    if (strLine[0] == '/')
                    {
                        continue;
                    }

                    strLine = ParsingUtils.RemoveComment(strLine);
                    if (strLine == String.Empty)
                    {
                        continue;
                    }

                    if (!ParsingUtils.SplitLeftFromRight(strLine, out colorName, out colorValues, '='))
                    {
                        continue;
                    }

                    // Names are lowercased both when stored and when looked up, so matching is
                    // case-insensitive.
                    colorName = colorName.ToLower();

                    if (m_mapColorDefs.ContainsKey(colorName))
                    {
                        Logger.Instance().WriteLog(LogLevels.Debug, "Color def " + colorName + " already exists. Skipped.");
                        continue;
                    }

                    List<int> nums = ParsingUtils.GetNumbers(colorValues, ',');
                    // Exactly three comma-separated components from 0 to 255 are required, for red,
                    // green and blue.
                    if (nums == null || nums.Count != 0x03 || nums.Exists(n => n < 0 || n > 0xFF))
                    {
                        Logger.Instance().WriteLog(LogLevels.Debug, "The color components for " + colorName + " are not correct");
                        continue;
                    }

                    m_mapColorDefs.Add(colorName, Color.FromRgb(Convert.ToByte(nums[0x00]), Convert.ToByte(nums[0x01]), Convert.ToByte(nums[0x02])));
                }
            }
        }

        bool HasColor(string key)
        {
            return (m_mapColorDefs.ContainsKey(key));
        }

        Color? GetColor(string key)
        {
            if (key == null)
            {
                return null;
            }

            Color clr;
            if (!m_mapColorDefs.TryGetValue(key, out clr))
            {
                return null;
            }

            return clr;
        }

        // Get the color for section[key]
        public Color? GetColor(string section, string key)
        {
            string strColorDef;

            // With no section, the key itself is taken as the colour name rather than looked up in
            // a style section.
            if (section == null)
            {
                strColorDef = key;
            }
            else
            {
                Dictionary<string, string> mapStyleSection = m_sdfStyles.GetSection(section);
                if (mapStyleSection == null)
                {
                    return null;
                }
                // The key is lowercased here, but the section name is passed to GetSection as it
                // is.
                if (!mapStyleSection.TryGetValue(key.ToLower(), out strColorDef))
                {
                    Logger.Instance().WriteLog(LogLevels.Warning, "Style section '" + section + "' doesn't contain color '" + key + "'.");
                    return null;
                }
            }

            strColorDef = strColorDef.ToLower();

            // A colour name missing from the definitions yields null rather than an error.
            if (!HasColor(strColorDef))
            {
                return null;
            }

            return GetColor(strColorDef);
        }
    }
}
