using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using AudialsGUI;
using BelsaTra.License;
using BelsaTra.License.BuyNow;
using BelsaTra.SkinParser;
using BelsaTra.Utils;
using EncodingProfiles;
using ManagedInterfaces;
using MOPComponent;
using PluginsManager;
using PostProcessing;

namespace AudialsKernel
{
    /// <summary>
    /// The start and the end of the kernel, in the order Main calls them.
    /// </summary>
    public partial class ManagedKernel : ITabIconStates
    {
        private const string AppRunningFlagName = "VelraTix.AppRunning";

        private unsafe IBuyNowCallbacks* m_pBuyNowCallbacks;
        private BuyNowWrapper buyNowWrapper;
        private TabButtonSelectionModel tabSelectionModel;
        private CSkin skin;

        public void ReportMainEnteredTimeStamp(DateTime mainEntered)
        {
            m_ticksAtStartup = unchecked((uint)Environment.TickCount - (uint)(DateTime.Now - mainEntered).TotalMilliseconds);
            Logger.Instance().WriteLog(LogLevels.Info, "Main entered at " + mainEntered.ToString("HH:mm:ss.fff"));
        }

        /// <summary>
        /// Reads the settings from the program's folder, creates the native kernel objects, the
        /// kernel's own components and the buy-now joining.
        /// </summary>
        public unsafe void InitializeTormeraKernel()
        {
            KernelGlobals.LoadSettings(Path.Combine(GenUtils.GetAppDir(), KernelGlobals.SettingsFileName));
            string[] args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            this.exitAfterCommandLineProcessing = args.Any(a => a.Equals("/exit", StringComparison.OrdinalIgnoreCase));
            this.isWindowsStartup = args.Any(a => a.Equals("/startup", StringComparison.OrdinalIgnoreCase));
            // The native updater is not here, so no update is ever known to be waiting.
            this.showUpdateButton = false;

            this.m_pModuleInfo = NativeKernel.New<CRSModule>();
            this.m_pRSConfig = NativeKernel.New<RSConfig>();
            this.m_pUpdateDLL = NativeKernel.New<IUpdateDLL>();
            this.m_pLanguageSupport = NativeKernel.New<CLanguageSupport>();
            this.m_pCommandLine = NativeKernel.New<CAudialsCmdLineParser>();
            this.m_pPowerManager = NativeKernel.New<CPowerManagement>();
            this.m_pWpfWrapper = NativeKernel.New<CAudialsWpfWrapper>();
            this.m_pUnmanagedKernel = NativeKernel.CreateManager();
            this.m_pAudialsManagerImpl = NativeKernel.CreateManagerImpl();
            NativeKernel.CoversFolder = KernelGlobals.GetFolderSetting("CoversFolder", "covers");

            this.tabSelectionModel = new TabButtonSelectionModel(KernelGlobals.GetSetting("Tabs", ""));
            this.audialsMainTabs = Enum.GetValues(typeof(ETabButtonsSelection)).Cast<ETabButtonsSelection>()
                .Where(this.tabSelectionModel.Contains).Select(tab => (TabTypes)(int)tab).ToList();

            this.ppqComponent = new PostProcessingComponent();
            this.mopComponent = new MOPAudialsComponent();
            this.pluginsManagerComponent = new PluginsManagerComponent();
            this.encodingProfilesComponent = new EncodingProfilesComponent();
            this.audialsComponentsList = new List<ITormeraComponent> { this.ppqComponent, this.mopComponent, this.pluginsManagerComponent, this.encodingProfilesComponent };

            BuyNowInterface.Init();
            BuyNowInterface.BuyNowBaseUrl = KernelGlobals.GetSetting("BuyNowBaseUrl", null);
            FeatureActivation.CodecActivationUrl = KernelGlobals.GetSetting("CodecActivationUrl", FeatureActivation.CodecActivationUrl);
            BuyNowInterface.TormeraVersion = typeof(ManagedKernel).Assembly.GetName().Version.ToString();
            BuyNowInterface.Language = this.GetCurrentLanguage();
            BuyNowInterface.PartnerId = KernelGlobals.GetSetting("PartnerId", "");
            BuyNowInterface.AffiliateId = KernelGlobals.GetSetting("AffiliateId", "");
            TormeraView view;
            if (!Enum.TryParse(KernelGlobals.GetSetting("View", "TormeraOne"), out view))
                view = TormeraView.TormeraOne;
            BuyNowInterface.PreferredTormeraView = view;
            BuyNowInterface.ActiveTormeraView = view;
            this.currentAudialsView = view;

            this.m_pBuyNowCallbacks = NativeKernel.New<IBuyNowCallbacks>();
            this.buyNowWrapper = new BuyNowWrapper(this.m_pBuyNowCallbacks);
            this.guiEventsHandler = new WpfGuiEventsHandler(this.buyNowWrapper);
        }

        public string GetCurrentLanguage()
        {
            return KernelGlobals.GetSetting("Language", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// False when another instance holds the running flag, and when the program was started
        /// only to run its command line ("/exit"); the command line's result becomes the exit code.
        /// </summary>
        public unsafe bool VerifyIfAppShouldStart()
        {
            bool alreadyRunning;
            this.m_pAppRunning = NativeKernel.AcquireSystemWideFlag(AppRunningFlagName, out alreadyRunning);
            if (alreadyRunning)
            {
                Logger.Instance().WriteLog(LogLevels.Info, "Another instance is running; this one ends.");
                return false;
            }
            if (this.exitAfterCommandLineProcessing)
            {
                this.cmdLineRet = this.ExecuteCommandLine(this.m_pCommandLine, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The program ships no splash image; the request is only logged.
        /// </summary>
        public void StartSplashScreenIfRequired()
        {
            if (this.showSplashScreen)
                Logger.Instance().WriteLog(LogLevels.Info, "Splash screen requested, but the program has no splash image.");
        }

        /// <summary>
        /// Registers the loaded feature modules, each once even where it stands under two tabs.
        /// </summary>
        public bool InitializeTormeraComponentDlls(Dictionary<ETabButtonsSelection, ITormeraComponent> componentsDlls)
        {
            if (componentsDlls == null)
                return false;
            foreach (ITormeraComponent component in componentsDlls.Values.Distinct())
            {
                if (!this.audialsComponentsList.Contains(component))
                    this.audialsComponentsList.Add(component);
            }
            return true;
        }

        /// <summary>
        /// The modules start their business logic when they are created; nothing is left to do.
        /// </summary>
        public bool InitBusinessLogicInDlls()
        {
            Logger.Instance().WriteLog(LogLevels.Info, this.audialsComponentsList.Count + " components ready.");
            return true;
        }

        internal IManagedAudialsKernel GetTormeraInterfaces()
        {
            return this;
        }

        public TabButtonSelectionModel GetTabSelectionModel()
        {
            return this.tabSelectionModel;
        }

        public ITabIconStates GetTabIconStatesProvider()
        {
            return this;
        }

        public unsafe void OnMainWnd_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.m_showDialogInitStopWatch != null)
            {
                Logger.Instance().WriteLog(LogLevels.Info, "ShowDialog to Loaded: " + NativeKernel.ElapsedMilliseconds(this.m_showDialogInitStopWatch) + " ms");
                NativeKernel.Free(this.m_showDialogInitStopWatch);
                this.m_showDialogInitStopWatch = null;
            }
            this.activateMainWnd();
        }

        /// <summary>
        /// Defers the closing while the kernel can't exit yet.
        /// </summary>
        public void OnMainWnd_Closing(object sender, CancelEventArgs e)
        {
            if (!this.CanExitApp())
                e.Cancel = true;
        }

        public unsafe void StartShowDialogInitProfiling()
        {
            this.m_showDialogInitStopWatch = NativeKernel.StartStopWatch();
        }

        public void DestroyAllComponentDlls()
        {
            this.audialsComponentsList.Clear();
        }

        /// <summary>
        /// Releases the kernel and returns the exit code: the result of the command line, if one
        /// was run.
        /// </summary>
        public int ExitTormeraKernel()
        {
            int exitCode = this.cmdLineRet;
            this.Dispose();
            return exitCode;
        }

        private unsafe void ReleaseUnmanagedResources()
        {
            if (this.buyNowWrapper != null)
            {
                this.buyNowWrapper.Dispose();
                this.buyNowWrapper = null;
            }
            NativeKernel.Free(this.m_pBuyNowCallbacks);
            this.m_pBuyNowCallbacks = null;
            NativeKernel.ReleaseSystemWideFlag(this.m_pAppRunning);
            this.m_pAppRunning = null;
            NativeKernel.FreeManagerImpl(this.m_pAudialsManagerImpl);
            this.m_pAudialsManagerImpl = null;
            NativeKernel.Free(this.m_pUnmanagedKernel);
            this.m_pUnmanagedKernel = null;
            NativeKernel.Free(this.m_pModuleInfo);
            this.m_pModuleInfo = null;
            NativeKernel.Free(this.m_pRSConfig);
            this.m_pRSConfig = null;
            NativeKernel.Free(this.m_pUpdateDLL);
            this.m_pUpdateDLL = null;
            NativeKernel.Free(this.m_pLanguageSupport);
            this.m_pLanguageSupport = null;
            NativeKernel.Free(this.m_pCommandLine);
            this.m_pCommandLine = null;
            NativeKernel.Free(this.m_pPowerManager);
            this.m_pPowerManager = null;
            NativeKernel.Free(this.m_pWpfWrapper);
            this.m_pWpfWrapper = null;
            NativeKernel.Free(this.m_showDialogInitStopWatch);
            this.m_showDialogInitStopWatch = null;
            NativeKernel.Free(this.invalidTempFolder);
            this.invalidTempFolder = null;
        }

        public virtual unsafe int ExecuteCommandLine(CAudialsCmdLineParser* cmdLine, bool wasInitiatedByOtherInstance)
        {
            int result = NativeKernel.ExecuteCommandLine(cmdLine);
            // A command line handed on by a second instance brings this one to the front.
            if (wasInitiatedByOtherInstance && this.audialsWpfWindow != null)
                this.activateMainWnd();
            return result;
        }

        /// <summary>
        /// Loads the skin from the "SkinFolder" setting: its xaml, cmp, bmp and s3 folders.
        /// </summary>
        public virtual bool ReloadSkin()
        {
            string skinFolder = KernelGlobals.GetFolderSetting("SkinFolder", "skin");
            if (!Directory.Exists(skinFolder))
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Skin folder not found: " + skinFolder);
                return false;
            }
            this.skin = new CSkin(Path.Combine(skinFolder, "xaml"), Path.Combine(skinFolder, "cmp"), Path.Combine(skinFolder, "bmp"),
                                  Path.Combine(skinFolder, "s3"), LanguageSupport.CurrentLanguage);
            return true;
        }

        /// <summary>
        /// Exit waits while operations that the kernel started are still running.
        /// </summary>
        public virtual bool CanExitApp()
        {
            return !this.operationsWereStarted;
        }

        /// <summary>
        /// Opens the help page of the "HelpUrl" setting at the given section.
        /// </summary>
        public virtual void InvokeHelp(string section)
        {
            string helpUrl = KernelGlobals.GetSetting("HelpUrl", null);
            if (helpUrl == null)
            {
                Logger.Instance().WriteLog(LogLevels.Warning, "No help address set; help for '" + section + "' is not shown.");
                return;
            }
            BrowserHelper.OpenUrl(string.IsNullOrEmpty(section) ? helpUrl : helpUrl + "#" + section);
        }
    }

    internal partial class GetCoverHelper
    {
        /// <summary>
        /// Runs on the worker thread: looks the cover up and hands it, or null, to the callback.
        /// </summary>
        public void DoWorkOnThread(object sender, DoWorkEventArgs e)
        {
            this.resultCallback(this.id, NativeKernel.GetCover(this.id));
        }
    }
}
