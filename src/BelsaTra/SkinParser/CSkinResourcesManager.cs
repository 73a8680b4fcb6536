/*
 * Locates skin images and raw bytes by archive name plus relative path. CFileLocator carries that
 * pair, lowercased. CSkinResourcesManager opens one CCmpReader per .cmp file in the archive folder
 * at construction and resolves each locator by trying the archive first, then a loose file in a
 * same-named folder under the archive directory, then the same under the BMP directory, and for
 * .bmp paths finally fallback.bmp. When all of these fail the error is logged and shown in a
 * message box. GetImage returns decoded, frozen images; GetBytes returns the bytes and their size.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows;
using BelsaTra.Types;
using BelsaTra.Utils;

namespace BelsaTra.SkinParser
{
    public class CFileLocator
    {
        public string m_cmpName;
        public string m_relativePath;

        private CFileLocator(string cmpName, string relativePath)
        {
            // Lowercasing both parts matches the lowercased keys of the manager's archive table
            // and of each reader's entry table.
            m_cmpName = cmpName.ToLower();
            m_relativePath = relativePath.ToLower();
        }

        /// <summary>
        /// Returns null instead of throwing when either part is null; the manager treats a null
        /// locator as not found.
        /// </summary>
        public static CFileLocator MakeFileLocator(string cmpName, string relativePath)
        {
            if (cmpName == null || relativePath == null)
                return null;

            return new CFileLocator(cmpName, relativePath);
        }
    }

    public class CSkinResourcesManager
    {
        /// <summary>
        /// Open archives keyed by lowercased file name without extension, e.g. 'Buttons.CMP' is
        /// stored as 'buttons'.
        /// </summary>
        private Dictionary<string, CCmpReader> m_compressedResources;
        private string m_strBMPFallbackDir;
        private string m_strCMPDir;

        public CSkinResourcesManager(String strCMPBaseDir, String strBMPBaseDir)
        {
            using (StopWatchNET stopWatch = new StopWatchNET("CSkinResourcesManager"))
            {

            m_compressedResources = new Dictionary<string, CCmpReader>();
            try
            {
                m_strBMPFallbackDir = strBMPBaseDir;
                m_strCMPDir = strCMPBaseDir;
            
                String[] fileList = Directory.GetFiles(strCMPBaseDir, "*.cmp");
                foreach (String file in fileList)
                {
                    // The extra extension check drops files that the '*.cmp' pattern also matches
                    // with a longer extension, such as '.cmpx'.
                    if (file.ToLower().EndsWith(".cmp") == false)
                        continue;

                    m_compressedResources.Add(Path.GetFileNameWithoutExtension(file).ToLower(), new CCmpReader(file));
                }
            }
            catch (Exception e)
            {
                // Failures are only logged; archives added before the failure stay available and
                // the remaining files are skipped.
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
            }
            }

        }    

        private BitmapImage GetImageFromCMP(CFileLocator locator)
        {
            try
            {
                BitmapImage sourceImg = new BitmapImage();
                sourceImg.BeginInit();
                // An empty archive name skips the archive lookup, so the caller goes on to loose
                // files.
                if (String.IsNullOrEmpty(locator.m_cmpName))
                    return null;

                CCmpReader cmp;
                if (!m_compressedResources.TryGetValue(locator.m_cmpName, out cmp))
                    throw new Exception("CMP not found: " + locator.m_cmpName);

                byte[] srcBytes = cmp.GetFile(locator.m_relativePath);
                if (srcBytes == null)
                    throw new Exception("error reading buffer from cmp");
                
                sourceImg.StreamSource = new MemoryStream(srcBytes);
                sourceImg.EndInit();
                // Freezing makes the image read-only, so it can be shared across threads.
                sourceImg.Freeze();

                return sourceImg;
            }
            catch(Exception e)
            {
                // Failures here are only logged; GetImage still tries the loose-file locations
                // before reporting a skin error.
                Logger.Instance().WriteLog(LogLevels.Error, locator.m_cmpName + " : " + locator.m_relativePath + " : " + e.Message);
                return null;
            }
        }

        public BitmapImage GetImage(CFileLocator locator)
        {
            BitmapImage img = null;

            if (locator != null)
            {
                img = GetImageFromCMP(locator);

                if (img == null)
                {
                    // Loose files live at base dir, archive name, relative path: ('buttons',
                    // 'ok.bmp') checks CMP dir\buttons\ok.bmp, then BMP dir\buttons\ok.bmp.
                    String path = Path.Combine(m_strCMPDir, locator.m_cmpName);
                    path = Path.Combine(path, locator.m_relativePath);
                    if (File.Exists(path))
                        img = GUIUtils.GetImageFromFile(path);
                }

                if (img == null)
                {
                    String path = Path.Combine(m_strBMPFallbackDir, locator.m_cmpName);
                    path = Path.Combine(path, locator.m_relativePath);
                    if (File.Exists(path))
                        img = GUIUtils.GetImageFromFile(path);
                }
            }

            // use the fallback image for missing BMPs
            if (img == null && locator != null && locator.m_relativePath.ToLower().EndsWith(".bmp"))
            {
                String path = Path.Combine(m_strCMPDir, "fallback.bmp");
                if (File.Exists(path))
                    img = GUIUtils.GetImageFromFile(path);
            }

            // A null locator also reaches this point and is reported as a null-locator error.
            if (img == null)
                ShowSkinError(locator);

            return img;
        }

        private bool GetBytesFromFile(string path, out byte[] bytes, out long size)
        {
            // open the file, read content
            FileStream src = null;
            try
            {
                src = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read);
                long len = src.Length;
                byte[] buffer = new byte[len];
                // The whole file is read in one call; a length too large for an int makes Convert
                // throw, which is caught and reported as failure.
                src.Read(buffer, 0, Convert.ToInt32(len));
                src.Close();

                bytes = buffer;
                size = len;
                return true;
            }
            catch (Exception e)
            {
                if (src != null)
                    src.Close();
                Logger.Instance().WriteLog(LogLevels.Error, e.Message);
                bytes = null;
                size = 0;
                return false;
            }
        }

        public bool GetBytes(CFileLocator locator, out byte[] bytes, out Int64 size)
        {
            bool bRes;

            if (locator != null)
            {
                CCmpReader cmpRes;
                if (m_compressedResources.TryGetValue(locator.m_cmpName, out cmpRes))
                {
                    bytes = cmpRes.GetFile(locator.m_relativePath);
                    size = cmpRes.GetSize(locator.m_relativePath);
                    // An archive hit counts only with non-null bytes and a nonzero size, so a
                    // zero-length entry falls through to the loose-file locations.
                    if (bytes != null && size != 0)
                        return true;
                }

                String path = Path.Combine(m_strCMPDir, locator.m_cmpName);
                path = Path.Combine(path, locator.m_relativePath);
                if (File.Exists(path))
                {
                    // Once a loose file exists, its read result is final: a read failure is
                    // reported and returned without trying the next location.
                    bRes = GetBytesFromFile(path, out bytes, out size);
                    if (!bRes)
                        ShowSkinError(locator);
                    return bRes;
                }

                path = Path.Combine(m_strBMPFallbackDir, locator.m_cmpName);
                path = Path.Combine(path, locator.m_relativePath);
                if (File.Exists(path))
                {
                    bRes = GetBytesFromFile(path, out bytes, out size);
                    if (!bRes)
                        ShowSkinError(locator);
                    return bRes;
                }
            }

            // use the fallback image for missing BMPs
            if (locator != null && locator.m_relativePath.ToLower().EndsWith(".bmp"))
            {
                String path = Path.Combine(m_strCMPDir, "fallback.bmp");
                if (File.Exists(path))
                {
                    bRes = GetBytesFromFile(path, out bytes, out size);
                    if (!bRes)
                        ShowSkinError(locator);
                    return bRes;
                }
            }

            bytes = null;
            size = 0;
            ShowSkinError(locator);

            return false;
        }

        private void ShowSkinError(CFileLocator locator)
        {
            string error;

            if (locator != null)
                error = "Skin error: " + locator.m_relativePath + " was not found for cmp \"" + locator.m_cmpName + "\".";
            else
                error = "Skin error: NULL locator";

            Logger.Instance().WriteLog(LogLevels.Error, error);
            MessageBox.Show(error, "Tormera WPF Skin");
        }
    }
}
