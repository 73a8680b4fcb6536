/*
 * Loads INI-style skin definition files into a map from lowercased section name to a dictionary of
 * lowercased keys and raw values. SetSdf clears the map and parses a file. ApplyTDF parses a
 * further file on top of the current map without clearing it, so its sections merge into existing
 * ones and its keys overwrite earlier values. Parsing reads line by line and collects each
 * section's lines until the next header or the end of the file. ProcessSection then folds those
 * lines into the map, and GetSection hands out the stored dictionaries.
 */
using System;
using System.Collections.Generic;
using BelsaTra.Utils;

namespace BelsaTra.SkinParser {
   public class CSdf {
      private Dictionary<string, Dictionary<string, string>> m_mapSections;

      public CSdf()
      {
         m_mapSections = new Dictionary<string,Dictionary<string,string>>();
      }

      /// <summary>
      /// Parse and remember section names with their keys and values
      /// </summary>
      public bool SetSdf(string path)
      {
         m_mapSections.Clear();
         // The path is lowercased before opening, unlike ApplyTDF, which passes its path
         // unchanged.
         return ParseSdfTdf(path.ToLower(), false);
      }

      private bool ParseSdfTdf(string strPath, bool bTdf)
      {
         System.IO.TextReader reader = null;
         try {
            // If an exception occurs partway through, the sections already processed stay in the
            // map while false is returned.
            reader = new System.IO.StreamReader(strPath);
            List<string> linesOfCurSection = new List<string>();
            string line;
            string sectionName = null;

            while (true) {
               line = reader.ReadLine();
               // At end of file the last collected section has no following header to trigger it,
               // so it is processed here.
               if (line == null) {
                  //Consider the last section
                  ProcessSection(sectionName, linesOfCurSection, bTdf);
                  break;
               }

               line = line.Trim();

               // Blank lines and lines starting with ";" or "//" are skipped before any section
               // handling.
               if (line == string.Empty || line[0] == ';' || (line[0] == '/' && line.Length > 1 && line[1] == '/')) {
                  continue;
               }

               if (line[0] == '[') {//the line defines SDF Section
                  if (sectionName != null) {//This is not the first section
                     ProcessSection(sectionName, linesOfCurSection, bTdf);
                  }

                  // The raw trimmed header text is kept, including the bracket; ProcessSection
                  // normalizes it.
                  sectionName = line;
                  linesOfCurSection.Clear();
               }
               else {
                  if (sectionName != null) {//first skip lines that are before the first section
                     linesOfCurSection.Add(line);
                  }
               }
            }

            reader.Close();
         }
         catch (Exception e) {
            if (reader != null) {
               reader.Close();
            }
            Logger.Instance().WriteLog(LogLevels.Error, e.Message);
            return false;
         }

         return true;
      }

      private void ProcessSection(string sectionName, List<string> lines, bool bTdf)
      {
         // A header that normalizes to nothing is dropped together with all of its lines.
         sectionName = ParsingUtils.MakeGoodSection(sectionName);
         if (sectionName == string.Empty) {
            return;
         }

         sectionName = sectionName.ToLower();

         // A section with no lines is not added, so GetSection returns null for it unless an
         // earlier file added it.
         if (lines.Count == 0) {
            Logger.Instance().WriteLog(LogLevels.Warning, "Empty section. " + sectionName);
            return;
         }

         Dictionary<string, string> dict = null;
         bool bFreshSection = false;
         if (m_mapSections.ContainsKey(sectionName)) {
            // For TDF input, merging is expected, so the warning is written only for SDF input.
            if (!bTdf) {
               Logger.Instance().WriteLog(LogLevels.Warning, "Already having section " + sectionName + ". Doing merge between the two.");
            }

            if (!m_mapSections.TryGetValue(sectionName, out dict)) {
               dict = null;
            }
         }

         // A new dictionary enters the map only after its lines are read; an existing one is
         // filled in place.
         if (dict == null) {
            dict = new Dictionary<string, string>();
            bFreshSection = true;
         }

         string uncommentedLine;
         string left = null;
         string right = null;

         foreach (string line in lines) {
            uncommentedLine = ParsingUtils.RemoveComment(line);
            if (uncommentedLine == string.Empty) {
               Logger.Instance().WriteLog(LogLevels.Warning, "comment or empty line. " + sectionName);
               continue;
            }

            if (!ParsingUtils.SplitLeftFromRight(uncommentedLine, out left, out right)) {
               Logger.Instance().WriteLog(LogLevels.Error, "There was a warning in section " + sectionName + ". Skipped.");
               continue;
            }

            // Keys are lowercased and values are kept as written. When two lines in the merged
            // section have keys that differ only in case, the later value replaces the earlier
            // one.
            left = left.ToLower();
            if (dict.ContainsKey(left)) {
               if (!bTdf) {
                  Logger.Instance().WriteLog(LogLevels.Warning, "Already had " + uncommentedLine + " in the list. Now it's being overwritten. " + sectionName);
               }

               dict.Remove(left);
            }
            dict.Add(left, right);
         }

         if (bFreshSection) {
            m_mapSections.Add(sectionName, dict);
         }
      }

      /// <param name="sectionID">In lower case</param>
      public Dictionary<string, string> GetSection(string sectionID)
      {
         Dictionary<string, string> dict;
         // The id is lowercased here as well, and the returned dictionary is the stored one, not a
         // copy.
         if (!m_mapSections.TryGetValue(sectionID.ToLower(), out dict)) {
            return null;
         }

         return dict;
      }

      public bool ApplyTDF(string tdfFullPath)
      {
         // Passing true suppresses the duplicate-section and duplicate-key warnings.
         return ParseSdfTdf(tdfFullPath, true);
      }
   }
}
