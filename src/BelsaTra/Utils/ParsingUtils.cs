/*
 * Static helpers for line-based text settings: they strip ';' and '//' comments, split key=value
 * pairs, split separated lists of ints or strings, read alignment names and unwrap [section]
 * headers. Failures come back as false, null or an empty string, and pair and section failures
 * also write a debug log line.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BelsaTra.Utils
{
    public class ParsingUtils
    {
      /// <summary>
      /// Cuts at the first ';' and then at the first "//", then trims, so "a = 1 ; note" gives "a =
      /// 1". The markers are cut even inside values, so "path=a//b" gives "path=a".
      /// </summary>
      public static string RemoveComment(string str)
      {
        if(str == null)
        {
          return null;
        }
        if(str == string.Empty)
        {
		  return str;
        }
	    int nIdx;
        nIdx = str.IndexOf(';');
        if (nIdx != -1)
        {
          str = str.Substring(0,nIdx);
        }
        nIdx = str.IndexOf("//");
        if (nIdx != -1)
        {
          str = str.Substring(0,nIdx);
        }
        return str.Trim();
      }

      public static bool SplitLeftFromRight(string strIN, out string strLeft, out string strRight)
      {
	    return SplitLeftFromRight(strIN, out strLeft, out strRight, '=');
      }

      /// <summary>
      /// Splits at the first separator only, so "a=b=c" gives "a" and "b=c". The whole input is
      /// trimmed first, which means a separator at either end fails, and on success both sides are
      /// non-empty.
      /// </summary>
      public static bool SplitLeftFromRight(string strIN, out string strLeft, out string strRight,char separator)
      {
        strLeft = strRight = null;

        if( strIN == null)
        {
          return false;
        }
        string strToSplit = strIN.Trim();
        int nIdx = strToSplit.IndexOf(separator);
        if(nIdx < 0)
        {
          Logger.Instance().WriteLog(LogLevels.Debug,"Separator is missing: " + strToSplit);
          return false;
        }
        if (nIdx == 0)
        {
          Logger.Instance().WriteLog(LogLevels.Debug,"Left side missing: " + strToSplit);
          return false;
        }
        if (nIdx == strToSplit.Length -1)
        {
          Logger.Instance().WriteLog(LogLevels.Debug,"Right side missing: " + strToSplit);
          return false;
        }

        strRight = strToSplit.Substring(nIdx+1).Trim();
        strLeft = strToSplit.Substring(0,nIdx).Trim();
        return true;
      }

      /// <summary>
      /// "1, 2,3" gives [1, 2, 3]. A trailing separator, an empty item such as the one in "1,,2",
      /// or any item that does not parse makes the whole result null. int.TryParse accepts
      /// surrounding spaces. Null input throws.
      /// </summary>
      public static List<int> GetNumbers(string strSeparated,char separator)
      {
        string strLeft;
        int nNum;
        string strRight = strSeparated.Trim();
        int nIdx;
        List<int> retList = new List<int>();
        while (true)
        {
          nIdx = strRight.IndexOf(separator);
          if(nIdx ==  -1)
          {
            break;
          }
          strLeft = strRight.Substring(0,nIdx);
          if(nIdx == strRight.Length-1)
            return null;
          strRight = strRight.Substring(nIdx+1,strRight.Length-nIdx-1);
          strLeft.Trim();
          if(!int.TryParse(strLeft,out nNum))
            return null;
          retList.Add(nNum);
        }
        strRight.Trim();
        if(!int.TryParse(strRight,out nNum))
          return null;
        retList.Add(nNum);
        return retList;
      }

      /// <summary>
      /// "a, b ,c" gives ["a", "b", "c"], and "a,,b" keeps an empty middle item. A trailing
      /// separator returns null. Input with no separator gives a one-item list.
      /// </summary>
      public static List<string> GetStrings(string strSeparated,char separator)
      {
        string strLeft;
        string strRight = strSeparated.Trim();
        int nIdx;
        List<string> retList = new List<string>();
        while (true)
        {
          nIdx = strRight.IndexOf(separator);
          if(nIdx ==  -1)
          {
            break;
          }
          strLeft = strRight.Substring(0,nIdx);
          if(nIdx == strRight.Length-1)
            return null;
          strRight = strRight.Substring(nIdx+1,strRight.Length-nIdx-1);
          retList.Add(strLeft.Trim());
        }
        retList.Add(strRight.Trim());
        return retList;
      }

      public static bool IsBadString(string str) {
        if(str == null || str.Trim() == string.Empty)
          return true;
        return false;
      }

      /// <summary>
      /// Case-insensitive. Null and any unrecognized text fall back to Left.
      /// </summary>
      public static TextAlignment TextAlignFromString(string str) {
        if(str == null)
          return TextAlignment.Left;

        switch (str.ToLower())  {
          case "right": return TextAlignment.Right;
          case "center": return TextAlignment.Center;
        }
        return TextAlignment.Left;
      }

      /// <summary>
      /// Comments are removed before the bracket check, so "[Main] ; x" gives "Main". At least one
      /// character is needed between the brackets, so "[]" fails. The inner text is not trimmed, so
      /// "[ a ]" gives " a ".
      /// </summary>
      public static string MakeGoodSection(string sectionName) {
        if (sectionName == null) {
          Logger.Instance().WriteLog(LogLevels.Debug,"NULL section name.");
          return string.Empty;
        }
        sectionName = RemoveComment(sectionName);
        sectionName = sectionName.Trim();
        if (sectionName == string.Empty) {
          Logger.Instance().WriteLog(LogLevels.Debug,"Empty or invalid section name.");
          return string.Empty;
        }
        if (sectionName.Length  < 3 || sectionName[0] != '[' || sectionName[sectionName.Length-1] != ']') {
          Logger.Instance().WriteLog(LogLevels.Debug,"Invalid section name: " + sectionName);
          return string.Empty;
        }
        sectionName = sectionName.Substring(1,sectionName.Length-2);
        return sectionName;
      }
    }
}
