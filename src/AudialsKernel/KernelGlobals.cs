using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using AudialsGUI;
using BelsaTra.Utils;

namespace AudialsKernel
{
    /// <summary>
    /// Process-wide state of the kernel: the program's settings and the first-activation flag.
    /// </summary>
    internal static class KernelGlobals
    {
        public const string SettingsFileName = "VelraTix.settings";

        /// <summary>
        /// Cleared by the first activateMainWnd, so a saved placement is applied once.
        /// </summary>
        public static bool firstActivation = true;

        public static Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads "key=value" lines; a line starting with ';' is a comment, and a later key wins. A
        /// missing file leaves every setting unset.
        /// </summary>
        public static void LoadSettings(string path)
        {
            Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (!File.Exists(path))
            {
                Logger.Instance().WriteLog(LogLevels.Warning, "Settings file not found: " + path);
                return;
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string key, value;
                // Values hold addresses, so "//" does not start a comment here.
                if (!line.TrimStart().StartsWith(";") && ParsingUtils.SplitLeftFromRight(line, out key, out value))
                    Settings[key] = value;
            }
        }

        public static string GetSetting(string key, string defaultValue)
        {
            string value;
            return Settings.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// A relative folder setting is taken from the program's folder.
        /// </summary>
        public static string GetFolderSetting(string key, string defaultValue)
        {
            return Path.Combine(GenUtils.GetAppDir(), GetSetting(key, defaultValue));
        }

        public static bool SkipMODialog()
        {
            return GetSetting("SkipMODialog", "0") == "1";
        }

        /// <summary>
        /// Applies "WindowPlacement=left,top,width,height" from the settings; anything else leaves
        /// the window where it is.
        /// </summary>
        public static void RestoreWindowPlacement(MainWnd wnd)
        {
            List<int> placement = ParsingUtils.GetNumbers(GetSetting("WindowPlacement", ""), ',');
            if (placement == null || placement.Count != 4)
                return;
            wnd.Left = placement[0];
            wnd.Top = placement[1];
            wnd.Width = placement[2];
            wnd.Height = placement[3];
        }
    }

    internal static class LanguageSupport
    {
        /// <summary>
        /// Two-letter code of the user interface language, set once at start.
        /// </summary>
        public static string CurrentLanguage { get; set; }
    }

    internal static class UICallbackManager
    {
        /// <summary>
        /// The dispatcher of the thread that entered Main; requests of the kernel that show UI are
        /// carried over to it.
        /// </summary>
        public static Dispatcher UIDispatcher { get; private set; }

        public static void InitUICallbacks()
        {
            UIDispatcher = Dispatcher.CurrentDispatcher;
        }
    }

    internal static class Warning9Removal
    {
        /// <summary>
        /// Keeps the data binding's warnings (such as its warning 9, a binding whose source is not
        /// there yet) out of the debug output; errors are still traced.
        /// </summary>
        public static void RemoveWarning9()
        {
            PresentationTraceSources.Refresh();
            PresentationTraceSources.DataBindingSource.Switch.Level = SourceLevels.Error;
        }
    }
}
