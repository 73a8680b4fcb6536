/*
 * Reads typed values out of one parsed skin section, a dictionary from key to raw text. Each
 * getter returns null, or false for IsNotUsed, when the key is absent or the text does not parse,
 * so callers treat missing and malformed entries alike. Failures when parsing lists are also
 * logged. GetXY, GetText, GetInt, the alignment getters and Get4Ints lowercase the key before
 * lookup, while IsNotUsed, GetBoolean and Get3Strings use the key exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelsaTra.Utils;
using System.Windows;
using BelsaTra.Types;

namespace BelsaTra.SkinParser {
   public class CMeaningBuilder {
      private Dictionary<string, string> m_section;   //For example: {L"forecolor" - 255,128,64}

      /// <summary>
      /// Accepts lower case keys
      /// </summary>
      public CMeaningBuilder(Dictionary<string, string> section)
      {
         // The dictionary is held by reference, so later changes to the caller's dictionary show
         // up here.
         m_section = section;
      }

      public bool IsNotUsed()
      {
         string str;
         // Only the trimmed value "1" marks the section unused; "0", "yes" or an absent key all
         // give false.
         if (!m_section.TryGetValue("not_used", out str)) {
            return false;
         }

         str = str.Trim();
         if (str.Equals("1")) {
            return true;
         }

         return false;
      }

      public XYType GetXY(string key)
      {
         string str;
         if (!m_section.TryGetValue(key.ToLower(), out str)) {
            return null;
         }

         // Extra numbers are ignored: "10,20,30" gives (10,20), while "10" is logged and gives
         // null.
         List<int> numbers = ParsingUtils.GetNumbers(str, ',');
         if (numbers == null || numbers.Count < 2) {
            Logger.Instance().WriteLog(LogLevels.Error, "Error parsing '" + key + "=" + str + ". Expected 2 numbers.");
            return null;
         }

         return new XYType(numbers[0], numbers[1]);
      }

      public string GetText(string key)
      {
         string str;
         if (!m_section.TryGetValue(key.ToLower(), out str)) {
            return null;
         }

         return str;
      }

      public int? GetInt(string key)
      {
         string str;
         if (!m_section.TryGetValue(key.ToLower(), out str)) {
            return null;
         }

         int val;
         // int.TryParse with its default number style allows surrounding whitespace, so " 5 "
         // gives 5, while "5px" gives null.
         if (!int.TryParse(str, out val)) {
            return null;
         }

         return val;
      }

      public VerticalAlignment? GetVerticalAlign(string key)
      {
         string str;
         if (!m_section.TryGetValue(key.ToLower(), out str)) {
            return null;
         }

         // The value is compared without regard to case but is not trimmed, so "Top" matches and "
         // top" returns null.
         if (str.ToLower().Equals("bottom")) {
            return VerticalAlignment.Bottom;
         }
         if (str.ToLower().Equals("top")) {
            return VerticalAlignment.Top;
         }
         if (str.ToLower().Equals("center")) {
            return VerticalAlignment.Center;
         }
         if (str.ToLower().Equals("stretch")) {
            return VerticalAlignment.Stretch;
         }

         return null;
      }

      public HorizontalAlignment? GetHorizontalAlign(string key)
      {
         string str;
         if (!m_section.TryGetValue(key.ToLower(), out str)) {
            return null;
         }

         if (str.ToLower().Equals("left")) {
            return HorizontalAlignment.Left;
         }
         if (str.ToLower().Equals("right")) {
            return HorizontalAlignment.Right;
         }
         if (str.ToLower().Equals("center")) {
            return HorizontalAlignment.Center;
         }
         if (str.ToLower().Equals("stretch")) {
            return HorizontalAlignment.Stretch;
         }


         return null;
      }

      public Int32Rect? Get4Ints(string key)
      {
         string str;
         if (!m_section.TryGetValue(key.ToLower(), out str)) {
            return null;
         }

         List<int> numbers = ParsingUtils.GetNumbers(str, ',');
         // Exactly four numbers are required here, unlike GetXY, which accepts extra ones.
         if (numbers == null || numbers.Count != 4) {
            Logger.Instance().WriteLog(LogLevels.Error, "Error parsing '" + key + "=" + str + ". Expected 4 numbers.");
            return null;
         }

         return new Int32Rect(numbers[0], numbers[1], numbers[2], numbers[3]);
      }

      public bool? GetBoolean(string key)
      {
         string str;
         if (!m_section.TryGetValue(key, out str)) {
            return null;
         }

         // Any present value other than "0" after trimming counts as true, including "no" or
         // "false".
         str = str.Trim();
         if (str.Equals("0")) {
            return false;
         }
         else {
            return true;
         }
      }

      /// <returns>
      /// null if no such key or no 3 strings behind the key
      /// </returns>
      public List<string> Get3Strings(string key)
      {
         string str;
         if (!m_section.TryGetValue(key, out str)) {
            return null;
         }

         // Three or more strings are accepted and the whole list is returned, so callers may
         // receive more than three.
         List<string> strs = ParsingUtils.GetStrings(str, ',');
         if (strs == null || strs.Count < 3) {
            Logger.Instance().WriteLog(LogLevels.Error, "Error parsing '" + key + "=" + str + ". Expected 3 numbers.");
            return null;
         }

         return strs;
      }
   }
}
