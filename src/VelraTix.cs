/*
 * Boots the WPF application around a ManagedKernel. Main sets up tracing and optional cursors,
 * initializes the kernel, and continues only if the kernel says the app should start. It then
 * picks the tab components named in the kernel's tab selection model, hands them to the kernel,
 * builds MainWnd, wires each component's data models and business logic into the window, and runs
 * the window modally. InitializeTormeraView fills both componentsDlls and the typed component
 * fields; LinkWpfToBusinessLogic and the IMfcTabsProvider methods read only those fields. Shutdown
 * is called with the kernel's exit code whether or not the app started.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.IO;
using System.Collections.Generic;
using ConvertFiles;
using Podcasts;
using Wishlist;
using ManagedInterfaces;
using AudialsKernel;
using BelsaTra.Utils;
using GlobalPlayer;
using AudialsGUI;

namespace VelraTix
{
    /// <summary>
    /// Application subclass that also implements IMfcTabsProvider; the instance built in Main is
    /// passed to InitializeTabs as that provider, so tab wrappers come from the components this
    /// instance loaded.
    /// </summary>
    public class VelraTix : Application, IMfcTabsProvider
    {
        /// <summary>
        /// WPF needs the UI thread to be single-threaded apartment, so the entry point carries this
        /// attribute.
        /// </summary>
        [System.STAThread]
        public static void Main(string[] args)
        {
            UICallbackManager.InitUICallbacks();
            // Removing the default listeners first means Debug output goes only to RsTraceListener
            // and not also to the default debugger output.
            System.Diagnostics.Debug.Listeners.Clear();
            System.Diagnostics.Debug.Listeners.Add(new RsTraceListener());

            // Taken before any kernel work, so ReportMainEnteredTimeStamp receives the time Main
            // was entered rather than after initialization.
            DateTime appStarter = DateTime.Now;
            // This stopwatch spans all startup work and is stopped only just before ShowDialog.
            StopWatchNET topBeforeDlg = new StopWatchNET("TOP BEFORE ShowDialog");

            // Constructing the first Application object makes it Application.Current, which the
            // cursor code below depends on.
            VelraTix tormera = new VelraTix();
            tormera.Resources["dpiXRatio"] = 1.0;
            tormera.Resources["dpiYRatio"] = 1.0;
            // Any failure while loading cursors is swallowed; a missing or unreadable file just
            // leaves that resource unset.
            try
            {
                String dragCursor = Path.Combine(GenUtils.GetAppDir(), "drag32.cur");
                String noDropCursor = Path.Combine(GenUtils.GetAppDir(), "no32.cur");
                if (File.Exists(dragCursor))
                {
                    Application.Current.Resources["cursorDrag"] = new Cursor(dragCursor);
                }
                if (File.Exists(noDropCursor))
                {
                    Application.Current.Resources["cursorNo"] = new Cursor(noDropCursor);
                }
            }
            catch (System.Exception)
            {
            }

            Warning9Removal.RemoveWarning9();

            ManagedKernel tormeraKernel = new ManagedKernel();
            tormeraKernel.ReportMainEnteredTimeStamp(appStarter);
            // The kernel must be initialized before the language is read from it and before
            // VerifyIfAppShouldStart is asked.
            tormeraKernel.InitializeTormeraKernel();

            LanguageSupport.CurrentLanguage = tormeraKernel.GetCurrentLanguage();

            // When this is false, neither the window nor the component DLLs are created or
            // destroyed, and control goes straight to Shutdown.
            if (tormeraKernel.VerifyIfAppShouldStart())
            {
                tormeraKernel.StartSplashScreenIfRequired();

                // Must run before InitializeTormeraComponentDlls, because it fills componentsDlls
                // with the licensed modules.
                tormera.InitializeTormeraView(tormeraKernel);

                // If component or business-logic initialization fails, no window is shown, but
                // DestroyAllComponentDlls still runs below.
                if (tormeraKernel.InitializeTormeraComponentDlls(tormera.componentsDlls))
                {
                    if (tormeraKernel.InitBusinessLogicInDlls())
                    {
                        StopWatchNET wpfBeforeShow = new StopWatchNET("WPF_before_ShowDialog");

                        GlobalPlayerComponent globalPlayer = new GlobalPlayerComponent();

                        MainWnd tormeraWnd = new MainWnd(tormeraKernel.GetGuiEventsHandler(), tormeraKernel.GetTormeraInterfaces());
                        // The VelraTix instance is passed as the IMfcTabsProvider, and the global
                        // player supplies the shared controls factory.
                        tormeraWnd.InitializeTabs(tormeraKernel.GetTabSelectionModel(),
                                                  tormeraKernel.GetTabIconStatesProvider(),
                                                  tormera,
                                                  globalPlayer.getSharedControlsFactory());
                        tormeraWnd.SetupThreadMonitor();
                        tormeraKernel.InitializeAudialsWindow(tormeraWnd);
                        tormeraWnd.Loaded += tormeraKernel.OnMainWnd_Loaded;
                        // It is important that the main window receives the Closing events after the kernel.
                        // The Kernel shall be able to defer the Closing event and finish the shutdown process before the main form is destroyed.
                        tormeraWnd.Closing += tormeraKernel.OnMainWnd_Closing;

                        // Handlers on an event run in the order added, so the window's own Closing
                        // handler runs after the kernel's.
                        tormeraWnd.Closing += tormeraWnd.MainWnd_Closing;
                        
                        //now that all systems are initialized, link them together.
                        tormera.LinkWpfToBusinessLogic(tormeraWnd);

                        //set the main window to avoid problems with injecting owner window.
                        tormera.MainWindow = tormeraWnd;

                        //stop profiling and start ShowDialog.
                        wpfBeforeShow.Stop();
                        topBeforeDlg.Stop();
                        tormeraKernel.StartShowDialogInitProfiling();

                        // ShowDialog blocks and runs the message loop here until the main window
                        // closes; Application.Run is never called.
                        tormeraWnd.ShowDialog();

                        Logger.Instance().WriteLog(LogLevels.Info, "Main: ShowDialog() loop exited");
                    }
                }

                // Reached after the window closes or after a failed DLL or business-logic
                // initialization.
                tormeraKernel.DestroyAllComponentDlls();
            }

            // The value returned by ExitTormeraKernel becomes the process exit code.
            tormera.Shutdown(tormeraKernel.ExitTormeraKernel());
        }

        /// <summary>
        /// Maps each selected tab to the component serving it; filled by InitializeTormeraView and
        /// handed to the kernel. One component can appear under several keys.
        /// </summary>
        private Dictionary<ETabButtonsSelection, ITormeraComponent> componentsDlls = new Dictionary<ETabButtonsSelection, ITormeraComponent>();
        /// <summary>
        /// Typed references to the same components; each stays null when its tab is not selected,
        /// which the later null checks rely on.
        /// </summary>
        private AutoRip.AutoRipTormeraComponent componentAutoRip;   private Wishlist.WishlistTormeraComponent componentWishlist;
        private Podcasts.PodcastTormeraComponent componentPodcasts; private ConvertFiles.ConvertFilesTormeraComponent componentConvertFiles;
        private Capture.CaptureTormeraComponent componentCapture; private SearchMusic.SearchMusicTormeraComponent componentSearchMusic;
        private MusicTelevision.MusicTelevisionTormeraComponent componentMusicTelevision;
        private DVDRip.DVDRipTormeraComponent componentDVDRip;

        public VelraTix()
        {
        }

        /// <summary>
        /// Loads only the components whose tabs appear in the selection model. Dictionary.Add
        /// throws on a repeated key, so each tab key must be added at most once.
        /// </summary>
        private void InitializeTormeraView(ManagedKernel managedKernel)
        {
            using (new StopWatchNET("InitializeTormeraView"))
            {
                TabButtonSelectionModel selectionModel = managedKernel.GetTabSelectionModel();
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_AUTORIPTIMERS))
                {
                    componentAutoRip = AutoRip.AutoRipTormeraComponent.Instance();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_AUTORIPTIMERS, componentAutoRip);
                }
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_WISHLIST))
                {
                    componentWishlist = Wishlist.WishlistTormeraComponent.Instance();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_WISHLIST, componentWishlist);
                }
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_PODCASTS))
                {
                    componentPodcasts = Podcasts.PodcastTormeraComponent.Instance();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_PODCASTS, componentPodcasts);
                }
                // ConvertFiles loads when any of three tabs is selected but is stored only under
                // the RIP key. For example, with only CAPTURE selected the map gets RIP to
                // ConvertFiles and CAPTURE to Capture.
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_RIP) ||
                    selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_CAPTURE_VIDEO) ||
                    selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_CAPTURE))
                {
                    componentConvertFiles = ConvertFilesTormeraComponent.Instance();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_RIP, componentConvertFiles);
                }
                // Both capture tabs share one Capture instance; the null check keeps the second
                // branch from fetching it again.
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_CAPTURE_VIDEO))
                {
                    if (componentCapture == null)
                    {
                        componentCapture = Capture.CaptureTormeraComponent.Instance();
                    }
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_CAPTURE_VIDEO, componentCapture);
                }
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_CAPTURE))
                {
                    if (componentCapture == null)
                    {
                        componentCapture = Capture.CaptureTormeraComponent.Instance();
                    }
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_CAPTURE, componentCapture);
                }
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_SEARCH))
                {
                    componentSearchMusic = SearchMusic.SearchMusicTormeraComponent.Instance();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_SEARCH, componentSearchMusic);
                }
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_MUSICTV))
                {
                    // MusicTelevision and DVDRip are created with new, while the other components
                    // come from Instance().
                    componentMusicTelevision = new MusicTelevision.MusicTelevisionTormeraComponent();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_MUSICTV, componentMusicTelevision);
                }
                if (selectionModel.Contains(ETabButtonsSelection.ETABBUTTON_DVDRIP))
                {
                    componentDVDRip = new DVDRip.DVDRipTormeraComponent();
                    componentsDlls.Add(ETabButtonsSelection.ETABBUTTON_DVDRIP, componentDVDRip);
                }
            }
        }

        /// <summary>
        /// Registers each loaded component's data models and business logic with the window;
        /// components left null are skipped.
        /// </summary>
        private void LinkWpfToBusinessLogic(MainWnd tormeraWnd)
        {
            Logger.Instance().WriteLog(LogLevels.Debug, "LinkWpfToBusinessLogic start.");
            using (new StopWatchNET("LinkWpfToBusinessLogic"))
            {
                if(null != componentPodcasts)
                {
                    tormeraWnd.AddDataModel(componentPodcasts.getDataModel());
                }

                // When both Search and Wishlist exist, the search data model is also subscribed to
                // wishlist changes.
                if (null != componentSearchMusic)
                {
                    SearchMusic.ISearchMusicDataModel dataModel = componentSearchMusic.getDataModel();
                    tormeraWnd.AddDataModel(dataModel);
                    if (null != componentWishlist)
                    {
                        componentWishlist.AddListenerForWishlistChanges(dataModel);
                    }
                }

                if (null != componentCapture)
                {
                    tormeraWnd.AddDataModel(componentCapture.getDataModel());
                }

                if (null != componentWishlist)
                {
                    tormeraWnd.AddDataModel(componentWishlist.getArtistBrowserDataModel());
                    tormeraWnd.AddBusinessLogic(componentWishlist.getWishesTabBusinessLogic());
                }

                if (null != componentAutoRip)
                {
                    tormeraWnd.AddDataModel(componentAutoRip.GetRecTimersDataModel());
                    tormeraWnd.AddBusinessLogic(componentAutoRip.GetBussinessLogic());
                }

                if (null != componentMusicTelevision)
                {
                    // The MusicTelevision business-logic object is registered through
                    // AddDataModel, not AddBusinessLogic.
                    tormeraWnd.AddDataModel(componentMusicTelevision.getBusinessLogic());
                }

                if (null != componentDVDRip)
                {
                    tormeraWnd.AddDataModel(componentDVDRip.getDataModel());
                    tormeraWnd.AddBusinessLogic(componentDVDRip.getBusinessLogic());
                }

                // The static tab selector is set last, after every data model has been added to
                // the window.
                MODlgWrapper.theTabSelector = new MainTabSelector(tormeraWnd);
            }
            Logger.Instance().WriteLog(LogLevels.Debug, "LinkWpfToBusinessLogic end.");
        }


        // Implementation of the IMfcTabsProvider interface

        IUnmanagedTormeraTabWrapper IMfcTabsProvider.getWishesTabWrapper()
        {
            // Returns null when the Wishlist tab was not selected.
            return (null != componentWishlist ? componentWishlist.getTormeraTabWrapper() : null);
        }

        IUnmanagedTormeraTabWrapper IMfcTabsProvider.getConvertTabWrapper(ITabIconStates tabIconState)
        {
            // Returns null unless one of RIP, CAPTURE_VIDEO or CAPTURE was selected, since
            // ConvertFiles loads only for those.
            return (null != componentConvertFiles ? componentConvertFiles.getTormeraTabWrapper(tabIconState) : null);
        }

        /// <summary>
        /// Passes false and no icon states, in contrast to the media portal wrapper below.
        /// </summary>
        IUnmanagedMainViewWrapper IMfcTabsProvider.getMOWrapper()
        {
            // Create a fully featured MO tab.
            return new MODlgWrapper(false, null, null, null);
        }

        /// <summary>
        /// Passes true with three icon-state providers, one per media portal tab.
        /// </summary>
        IUnmanagedMainViewWrapper IMfcTabsProvider.getMPWrapper(ITabIconStates tabIconStateMOMusic,
                                                                ITabIconStates tabIconStateMOMediaEntertein,
                                                                ITabIconStates tabIconStateMOAll)
        {
            // Create a tab for media portal
            return new MODlgWrapper(true, tabIconStateMOMusic, tabIconStateMOMediaEntertein, tabIconStateMOAll);
        }
    }
}
