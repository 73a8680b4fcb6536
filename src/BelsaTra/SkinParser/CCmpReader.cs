/*
 * Reads named entries out of one packed .cmp archive. The constructor opens the file read-only,
 * and ParseHeader reads a text header: a 'FilesNumber' line with the entry count, then one line
 * per entry holding a path and two tab-separated numbers, start offset and length. Paths are
 * stored lowercased in m_cmpHeader, and the header's byte length is kept so GetFile can seek to
 * header length plus offset and read the entry's bytes. GetSize answers from the header table
 * alone.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
    public class CCmpReader
    {
        /// <summary>
        /// Location of one entry; startOffset counts from the end of the header text, not from the
        /// start of the file.
        /// </summary>
        struct fileInfoInsideCmp
        {
            public int startOffset;
            public int fileLenght;
        };

        /// <summary>
        /// Entry table keyed by lowercased path; it is empty when opening or parsing failed, so
        /// every lookup then misses.
        /// </summary>
        private Dictionary<string, fileInfoInsideCmp> m_cmpHeader;
        private FileStream m_cmpFile;
        /// <summary>
        /// Byte count of the header text, added to each entry offset when seeking.
        /// </summary>
        private int m_headerLength;
        private string m_strFilePath = "";

        public CCmpReader(string filePath)
        {            
            m_strFilePath = filePath;
            m_cmpHeader = new Dictionary<string, fileInfoInsideCmp>();

            try
            {
                m_cmpFile = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                // A bad header leaves no partial table behind: entries added before the failure
                // are dropped and the offset base is reset to zero.
                if (!ParseHeader(out m_headerLength))
                {
                    m_cmpHeader.Clear();
                    m_headerLength = 0;
                }
            }
            catch (Exception ex)
            {                               
                // Opening failures are logged and shown in a message box; the reader is still
                // constructed but finds no entries.
                m_cmpFile = null;
                string errTxt = "Error opening file " + filePath +". See system message: \n" + ex.Message;
                Logger.Instance().WriteLog(LogLevels.Error, errTxt);
                MessageBox.Show(errTxt, "WPF");
            }
        }

        private bool ParseHeader(out int headerLen)
        {
            headerLen = 0;
            TextReader reader = null;
            string line, paths = null, numbersStr = null;

            try
            {
                reader = new StreamReader(m_cmpFile);

                // check for 'FilesNumber'
                line = reader.ReadLine();
                // Two bytes are added per line for a CR LF line ending, so the count matches the
                // file's byte layout only when every header line ends in CR LF; e.g. a
                // 13-character first line contributes 15.
                headerLen += line.Length + 2;
                
                if (ParsingUtils.SplitLeftFromRight(line, out paths, out numbersStr))
                {
                    if (!paths.Equals("FilesNumber"))
                        throw new Exception("cmp file doesn't start with 'FilesNumber'");

                    int filesCount;
                    // A count of zero, a negative count or a non-number rejects the whole header.
                    if (!int.TryParse(numbersStr, out filesCount) || (filesCount < 1))
                        throw new Exception("Invalid number of files inside cmp");

                    for (int i = 0; i < filesCount; i++)
                    {
                        line = reader.ReadLine();
                        headerLen += line.Length + 2;

                        if (!ParsingUtils.SplitLeftFromRight(line, out paths, out numbersStr, '\t'))
                            throw new Exception("split error for '" + line + "'.");

                        // make sure 'path' is lower case
                        paths = paths.ToLower();

                        // Because keys are lowercased first, paths that differ only in case count
                        // as duplicates and fail the whole header.
                        if (m_cmpHeader.ContainsKey(paths))
                            throw new Exception ("Cmp file should not contain duplicate paths. " + paths);

                        // The right side must hold exactly two tab-separated numbers: the entry's
                        // offset, then its length.
                        List<int> numbers = ParsingUtils.GetNumbers(numbersStr, '\t');
                        if (numbers == null || numbers.Count != 2)
                            throw new Exception("split error for '" + line + "'.");

                        fileInfoInsideCmp fileInfo = new fileInfoInsideCmp();
                        fileInfo.startOffset = numbers[0];
                        fileInfo.fileLenght  = numbers[1];

                        m_cmpHeader.Add(paths, fileInfo);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {                
                Logger.Instance().WriteLog(LogLevels.Error, "Error parsing CMP header for " + m_strFilePath + ". Error was: " + ex.Message);
                if (reader != null)
                    reader.Close();

                return false;
            }
        }

        public byte[] GetFile(string key)
        {
            try
            {
                fileInfoInsideCmp fileInfo;
                if (!m_cmpHeader.TryGetValue(key.ToLower(), out fileInfo))
                    throw new Exception("file " + key + " not in CMP");

                byte[] bytes = new byte[fileInfo.fileLenght];

                // The seek is absolute, so read-ahead done by the StreamReader during parsing does
                // not matter. Example: with a 61-byte header, an entry at offset 100 is read
                // starting at byte 161.
                m_cmpFile.Seek(m_headerLength + fileInfo.startOffset, SeekOrigin.Begin);
                m_cmpFile.Read(bytes, 0, Convert.ToInt32(fileInfo.fileLenght));

                return bytes;
            }
            catch (Exception ex)
            {
                // Any failure, including a key that is not in the table, is logged and turned into
                // a null result.
                Logger.Instance().WriteLog(LogLevels.Error, "Error in CMP file " + m_strFilePath + ". The error was: " + ex.Message);
                return null;
            }
        }

        public int GetSize(string key)
        {
            fileInfoInsideCmp fileInfo;
            if (!m_cmpHeader.TryGetValue(key.ToLower(), out fileInfo))
                return 0;

            return fileInfo.fileLenght;
        }
    }
}
