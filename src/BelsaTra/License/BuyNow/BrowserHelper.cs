/*
 * Opens a web address in an external browser. The address goes first to the shell; if that raises
 * a Win32Exception, Internet Explorer is started with the address as its argument. A failure that
 * is not recovered shows one localized message box and is rethrown.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.ComponentModel;

namespace BelsaTra.License.BuyNow
{
    public class BrowserHelper
    {
        public static void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                // If the fallback fails, it reports and rethrows that failure itself. The sibling
                // catch below does not see exceptions thrown from inside this catch block.
                TryOpenUrlWithIE(url);
            }
            catch (Exception e)
            {
                ReportError(url, e);
                throw;
            }
        }

        static private void TryOpenUrlWithIE(string url)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo("IExplore.exe", url);
                Process.Start(startInfo);
            }
            catch (Exception e)
            {
                ReportError(url, e);
                throw;
            }
        }

        static private void ReportError(string url, Exception ex)
        {
            MessageBox.Show(global::BuyNow.Properties.Resources.BrowserHelper_ErrorOpenBrowserFailed, "Tormera Error");
        }

    }
}
