using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using BelsaTra.Types;
using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
  /// <summary>
  /// Maps lowercase font keys from the skin settings file to a family, a DPI-adjusted size, a
  /// weight and a style.
  /// </summary>
  public class CFonts
  {
    private Dictionary<string, struFontDetails> m_mapFonts;

    /// <summary>
    /// CTOR gets the s3 section file
    /// </summary>
    /// <param name="s3path">path to the section file</param>
    public CFonts(string s3path)
    {
      // init the section of none is specified
      m_mapFonts = new Dictionary<string, struFontDetails>();

      // if has no font section simply exit
      if (!File.Exists(s3path))
        return;
  
      // firstly get the file
      TextReader reader = new StreamReader(s3path);
  
      // read lines one by one
      string strLine, strLeft = default(string), strRight = default(string);
  
      // Only lines that start with 'f' after lowercasing are read; the match is done before
      // comments are removed, so a line with leading spaces is skipped.
      while ((strLine = reader.ReadLine()) != null)
      {
        if (strLine == string.Empty)
          continue;
  
        strLine = strLine.ToLower();

        // make sure it is starting with 'f'
        if (strLine[0] != 'f')
          continue;

        // remove the comment
        strLine = ParsingUtils.RemoveComment(strLine);
  
        // empty section?
        if (strLine == string.Empty)
          continue;
  
        // parse the string
        if (!ParsingUtils.SplitLeftFromRight(strLine, out strLeft, out strRight))
          continue;
  
        // add the font
        AddFont(strLeft, strRight);
      }
  
      // The reader is not closed when a read throws, because there is no using block or finally.
      reader.Close();
    }

    /// <summary>
    /// method that parses and add a font to the font map
    /// </summary>
    /// <param name="strLeft">string section</param>
    /// <param name="strRight">string value</param>
    private void AddFont(string strLeft, string strRight)
    {
      // Any bad line, such as one with fewer than two commas or a duplicate key, is logged and
      // skipped without stopping the file load.
      try
      {
        // create struct for details
        struFontDetails fd = new struFontDetails();

        // extract face name
        string sz;
        // With no comma, IndexOf returns -1 and Substring throws, which the catch reports.
        int indexComma = strRight.IndexOf(',');
        sz = strRight.Substring(0, indexComma).Trim();
        strRight = strRight.Substring(indexComma + 1);
        fd.ffamily = new FontFamily(sz);

        // extract font size
        indexComma = strRight.IndexOf(',');
        sz = strRight.Substring(0, indexComma).Trim();
        strRight = strRight.Substring(indexComma + 1);
        double size;
        if (!Double.TryParse(sz, out size))
          return;   // invalid fsize
        fd.fsize = size;
        // For example, "f1 = arial, 12, bold, italic" gives family arial, size 12 adjusted for
        // DPI, weight Bold and style Italic.
        fd.fsize = GUIUtils.AdjustDPI(fd.fsize);

        // extract style
        indexComma = strRight.IndexOf(',');

        if (indexComma == -1)
        {
          sz = strRight.Trim();
          strRight = string.Empty;
        }
        else
        {
          sz = strRight.Substring(0, indexComma).Trim();
          if (indexComma >= strRight.Length)
            strRight = string.Empty;
          else
            strRight = strRight.Substring(indexComma + 1).Trim();
        }

        // Any word other than "bold", including none, gives a Normal weight.
        if (sz.ToLower().Equals("bold"))
          fd.fweight = FontWeights.Bold;
        else
          fd.fweight = FontWeights.Normal;

        // check italic
        if (strRight.ToLower().Equals("italic"))
          fd.fstyle = FontStyles.Italic;
        else
          fd.fstyle = FontStyles.Normal;

        // The key is already lowercase because the whole line was lowercased, which matches the
        // ToLower lookup in GetRSFont.
        m_mapFonts.Add(strLeft, fd);
      }
      catch (Exception e)
      {
        Logger.Instance().WriteLog(LogLevels.Error, e.Message);
      }
    }

    /// <summary>
    /// method that return font from the font map
    /// </summary>
    /// <param name="strKey">the map key</param>
    /// <returns>nullable return value</returns>
    public struFontDetails? GetRSFont(string strKey)
    {
      struFontDetails fd;

      // A null strKey throws here rather than returning null.
      if (!m_mapFonts.TryGetValue(strKey.ToLower(), out fd))
        return null;

      return fd;
    }
  }
}
