/*
 * Loads skin definition (SDF) files into a map keyed by lower-cased file name, overlays each with
 * a matching TDF file, and hands out single sections as CMeaningBuilder lookups. RecurseAddSDF
 * walks a directory tree and fills m_mapSDF through AddSDF. CheckAddTDFs then goes over the loaded
 * entries only, so it must run after the SDFs are loaded. For each entry it picks a TDF path with
 * MakeTDFPath and applies it through AddTDF. GetMeaningfulSection reads from the same map
 * afterwards.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Windows;

using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
    /// <summary>
    /// Each value selects one per-state key in ToggleButtonSkinHelper; for example, bstMo picks
    /// bitmap_mo and font_color_mo.
    /// </summary>
    public enum eButtonStates
    {
        bstUp,
        bstMo,
        bstDo,
        bstDa
    };

    #region CSkinParser
    public class CSkinParser
    {
        /// <summary>
        /// Keys are lower-cased SDF file names without extension, and every lookup lowers its
        /// argument, so "Main" and "main" reach the same entry.
        /// </summary>
        private Dictionary<string, CSdf> m_mapSDF;

        public CSkinParser()
        {
            m_mapSDF = new Dictionary<string, CSdf>();
        }

        /// <summary>
        /// Returns false and keeps the existing entry when the ID is already present. A file that
        /// fails to parse is logged and never stored.
        /// </summary>
        private bool AddSDF(string sdfID, string sdfPath)
        {
            sdfID = sdfID.ToLower();
            if (m_mapSDF.ContainsKey(sdfID) == true)
                return false;

            CSdf o_sdf = new CSdf();
            if( !o_sdf.SetSdf(sdfPath) )
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Parsing failed for sdf: " + sdfPath);
                return false;
            }
            m_mapSDF.Add(sdfID, o_sdf);
            
            return true;
        }

        /// <summary>
        /// Both names are lowered before lookup. A missing SDF or section shows a message box and
        /// returns null, so every caller must check for null.
        /// </summary>
        public CMeaningBuilder GetMeaningfulSection(string sdf, string section)
        {
            sdf = sdf.ToLower();
            section = section.ToLower();

            CSdf o_sdf;
            if( false == m_mapSDF.TryGetValue(sdf, out o_sdf) )
            {
                MessageBox.Show("WPF skin error: SDF "+sdf+" not found", "Audials WPF Skin");
                return null;
            }

            Dictionary<string, string> sectionMap = o_sdf.GetSection(section);
            if( sectionMap == null )
            {
                MessageBox.Show("WPF skin error: section " + section + " not found in SDF " + sdf, "Audials WPF Skin");
                return null;
            }

            return new CMeaningBuilder(sectionMap);
        }

        /// <summary>
        /// A null path, which MakeTDFPath returns when no file exists, is logged and gives false.
        /// An unknown ID gives false without a log entry.
        /// </summary>
        public bool AddTDF(string sdfID, string tdfFullPath, string lang)
        {
            if( tdfFullPath == null )
            {
                Logger.Instance().WriteLog( LogLevels.Error, "No " + sdfID + "TDF Found" );
                return false;
            }

            CSdf o_sdf;
            if( false == m_mapSDF.TryGetValue(sdfID.ToLower(), out o_sdf) )
            {
                return false;
            }
            return o_sdf.ApplyTDF( tdfFullPath );
        }


        /// <summary>
        /// Prefers the language file. For dir "skins", name "main" and lang "de" it tries
        /// skins\main_de.tdf, then skins\main.tdf. It returns null if neither exists, or if
        /// building or checking the path throws (the exception is logged).
        /// </summary>
        private string MakeTDFPath(string dir, string name, string lang)
        {
            try
            {
                string tdfPath = Path.Combine(dir, name);
                if (lang != null && lang.Length > 0)
                {
                    if (File.Exists(tdfPath + "_" + lang + ".tdf"))
                        return tdfPath + "_" + lang + ".tdf";
                }

                if (File.Exists(tdfPath + ".tdf"))
                    return tdfPath + ".tdf";
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Error, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Files in a directory are handled before its subdirectories, depth first. An exception
        /// aborts only the rest of that directory: the caller's catch is per call, so sibling
        /// directories still get processed.
        /// </summary>
        public void RecurseAddSDF(string startPath, string lang)
        {
            try
            {
                string[] files = Directory.GetFiles(startPath, "*.sdf");
                foreach (string file in files)
                {
                    // A "*.sdf" search pattern can also match longer extensions that begin with
                    // .sdf, so this check keeps only names ending exactly in .sdf.
                    if (file.ToLower().EndsWith(".sdf"))
                    {
                        string sdfID = Path.GetFileNameWithoutExtension(file).ToLower();
                        Logger.Instance().WriteLog(LogLevels.Info, "+++ SDF '"+sdfID+"'");

                        // If two directories hold files with the same name, the first one found
                        // wins, because AddSDF rejects the duplicate.
                        bool bParsed = AddSDF(sdfID, file);
                        Logger.Instance().WriteLog(LogLevels.Info, "--- SDF '" + sdfID + "' " + (bParsed?"succesfully":"NOT") + " parsed.");
                    }
                }

                string[] dirs = Directory.GetDirectories(startPath);
                foreach (string dir in dirs)
                {
                    RecurseAddSDF(dir, lang);
                }
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Error, ex.Message);
            }
        }

        /// <summary>
        /// Only the CSdf objects change during the loop, not the dictionary, so enumerating
        /// m_mapSDF here stays valid.
        /// </summary>
        public void CheckAddTDFs(string tdfDir, string lang)
        {
            foreach( var kvp in m_mapSDF )
            {
                string sdfID = kvp.Key;
                Logger.Instance().WriteLog( LogLevels.Info, "+++ TDF "+sdfID );
                bool bParsed = AddTDF(sdfID, MakeTDFPath(tdfDir, sdfID, lang), lang);
                Logger.Instance().WriteLog( LogLevels.Info, "--- TDF "+sdfID+ (bParsed?" succesfully":" not")+" parsed" );
            }
        }
    }
    #endregion CSkinParser
}
