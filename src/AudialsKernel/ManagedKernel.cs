/*
 * Bridges a managed kernel to native manager objects held as raw pointers: it hosts the main WPF
 * window, fills it with tab dialogs and data models, and passes license changes on to the
 * registered components. InitializeAudialsWindow stores the window that activateMainWnd and
 * AudialsWnd later use, so a window must be in place before either is called. Beside the kernel
 * are several smaller pieces. A helper carries an ID and a callback into a background worker for
 * cover lookups. A disposable wrapper detaches its three handlers from a static buy-now interface.
 * There are also empty copy hooks for small structs, a 12-byte holder whose first byte acts as a
 * flag, and the delegate and interface signatures the kernel exposes.
 */
using ATL;
using AudialsGUI;
using AudialsKernel;
using EncodingProfiles;
using ManagedInterfaces;
using MOPComponent;
using PluginsManager;
using PostProcessing;
using BelsaTra.License;
using BelsaTra.License.BuyNow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace AudialsKernel
{
    public partial class ManagedKernel : AutoTag.IAutoTagger, IManagedAudialsKernel, IDisposable
    {
        private PostProcessingComponent ppqComponent;
        private MOPAudialsComponent mopComponent;
        private PluginsManagerComponent pluginsManagerComponent;
        private EncodingProfilesComponent encodingProfilesComponent;
        private unsafe IUpdateDLL* m_pUpdateDLL;
        private unsafe CAudialsWpfWrapper* m_pWpfWrapper;
        private unsafe RSConfig* m_pRSConfig;
        private unsafe CAudialsManager* m_pUnmanagedKernel;
        /// <summary>
        /// InitializeAudialsWindow reads an int at byte offset 220 of this object and uses it as a
        /// GCHandle value.
        /// </summary>
        private unsafe AudialsManagerImpl* m_pAudialsManagerImpl;
        private TormeraView currentAudialsView;
        /// <summary>
        /// Each entry gets onLicenseChanged in list order; a null list makes that method throw.
        /// </summary>
        private List<ITormeraComponent> audialsComponentsList;
        /// <summary>
        /// GetVisibleTabTypes returns this list itself, so a caller's changes to it show up here.
        /// </summary>
        private List<TabTypes> audialsMainTabs;
        private MainWnd audialsWpfWindow;
        private bool showUpdateButton;
        private bool isStartedHiddenByICE;
        private bool exitAfterCommandLineProcessing;
        private bool isWindowsStartup;
        private unsafe CSystemWideFlag* m_pAppRunning;
        private unsafe CRSModule* m_pModuleInfo;
        private int cmdLineRet;
        private unsafe ATL.NativeString* invalidTempFolder;
        private bool invalidExportFolders;
        private bool bShowUSBDialogs;
        private bool checkForUpdates;
        private bool showSplashScreen;
        private bool operationsWereStarted;
        private unsafe StopWatch* m_showDialogInitStopWatch;
        private uint m_ticksAtStartup;
        private WpfGuiEventsHandler guiEventsHandler;
        private unsafe CLanguageSupport* m_pLanguageSupport;
        private unsafe CAudialsCmdLineParser* m_pCommandLine;
        private unsafe CPowerManagement* m_pPowerManager;

        private void ReleaseResources()
        {
            this.ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Returns the stored list reference, not a copy; this is null until the list is assigned.
        /// </summary>
        public List<TabTypes> GetVisibleTabTypes()
        {
            return this.audialsMainTabs;
        }

        /// <summary>
        /// Needs ppqComponent, pluginsManagerComponent, encodingProfilesComponent and
        /// m_pAudialsManagerImpl to be set first, because all of them are dereferenced with no null
        /// check.
        /// </summary>
        public unsafe void InitializeAudialsWindow(MainWnd audialsWnd)
        {
            AudialsGUI.MODlgWrapper modlgWrapper;
            CAudialsManager* tabButtonsTabs;
            CAudialsManager* mainTabTabs;
            CAudialsManager* statusTabTabs;
            this.audialsWpfWindow = audialsWnd;
            // Reads a raw 32-bit value from a fixed offset inside the native manager and widens it
            // to an IntPtr.
            int* windowHandleSlot = (int*)((byte*)this.m_pAudialsManagerImpl + 220);
            IntPtr windowHandlePtr = new IntPtr(*windowHandleSlot);
            // The cast converts the value back into a GCHandle, and it throws if the value is
            // zero.
            GCHandle gCHandle = (GCHandle)windowHandlePtr;
            // Points the existing handle at the new window, so native code holding the handle
            // reaches this window object.
            gCHandle.Target = audialsWnd;
            this.audialsWpfWindow.Title = "Audials";
            // When the dialog is skipped, null is passed as the fifth child of the window.
            if (KernelGlobals.SkipMODialog())
            {
                modlgWrapper = null;
            }
            else
            {
                modlgWrapper = new AudialsGUI.MODlgWrapper();
            }
            // Every tab pointer is the kernel address plus 128 bytes; if the kernel pointer is
            // null, every tab pointer is null as well.
            CAudialsManager* kernel = this.m_pUnmanagedKernel;
            if (kernel != null)
            {
                statusTabTabs = (CAudialsManager*)((byte*)kernel + 128);
            }
            else
            {
                statusTabTabs = null;
            }
            kernel = this.m_pUnmanagedKernel;
            if (kernel != null)
            {
                mainTabTabs = (CAudialsManager*)((byte*)kernel + 128);
            }
            else
            {
                mainTabTabs = null;
            }
            kernel = this.m_pUnmanagedKernel;
            if (kernel != null)
            {
                tabButtonsTabs = (CAudialsManager*)((byte*)kernel + 128);
            }
            else
            {
                tabButtonsTabs = null;
            }
            // Child order is tab buttons, main tab, the PPQ dialog wrapper, status tab, then the
            // optional dialog; all three MainTabDlg instances share the same native tabs object
            // and differ only in their EType.
            audialsWnd.AddChildren(new MainTabDlg((IAudialsTabs*)tabButtonsTabs, MainTabDlg.EType.eTabButtons), new MainTabDlg((IAudialsTabs*)mainTabTabs, MainTabDlg.EType.eMainTab), this.ppqComponent.getPPQDlgWrapper(), new MainTabDlg((IAudialsTabs*)statusTabTabs, MainTabDlg.EType.eStatusTab), modlgWrapper);
            audialsWnd.showUpdateButton(this.showUpdateButton);
            // Three data models are registered: PPQ counters, the plugin impediment queue and the
            // encoding profiles.
            audialsWnd.AddDataModel(this.GetPPQCountersDataModel());
            audialsWnd.AddDataModel(this.pluginsManagerComponent.getImpedimentQueueDataModel());
            audialsWnd.AddDataModel(this.encodingProfilesComponent.getDataModel());
        }

        /// <summary>
        /// Returns at once, without waiting for the lookup. The ID and callback go to a helper
        /// whose DoWorkOnThread handler runs on a thread-pool thread. Nothing here keeps a
        /// reference to the worker.
        /// </summary>
        public virtual void GetCoverAsynchronously(string amazonID, AutoTag.CoverResultDelegate deleg)
        {
            GetCoverHelper getCoverHelper = new GetCoverHelper(amazonID, deleg);
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(getCoverHelper.DoWorkOnThread);
            backgroundWorker.WorkerSupportsCancellation = true;
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.RunWorkerAsync();
        }

        public unsafe IPPQCountersStatus GetPPQCountersDataModel()
        {
            return this.ppqComponent.getCountersDataModel();
        }

        public IWpfGuiEventsHandler GetGuiEventsHandler()
        {
            return this.guiEventsHandler;
        }

        public virtual unsafe CAudialsManager* GetUnmanagedKernel()
        {
            return this.m_pUnmanagedKernel;
        }

        public virtual unsafe AudialsManagerImpl* GetAudialsManager()
        {
            return this.m_pAudialsManagerImpl;
        }

        public virtual MainWnd AudialsWnd()
        {
            return this.audialsWpfWindow;
        }

        /// <summary>
        /// Dereferences audialsWindow, so it fails if no window has been stored.
        /// </summary>
        public virtual void activateMainWnd()
        {
            // Window placement is restored only on the first activation, and only when the kernel
            // was started by Windows startup.
            if (KernelGlobals.firstActivation)
            {
                if (this.isWindowsStartup)
                {
                    KernelGlobals.RestoreWindowPlacement(this.audialsWpfWindow);
                    this.audialsWpfWindow.AdjustMainWndHeightBasedOnBottomFolding(true);
                }
                // The flag is cleared whether or not placement was restored, so later calls skip
                // that block.
                KernelGlobals.firstActivation = false;
            }
            // Puts the window back in the taskbar and takes it out of the minimized or maximized
            // state on every call.
            this.audialsWpfWindow.ShowInTaskbar = true;
            this.audialsWpfWindow.WindowState = WindowState.Normal;
        }

        public virtual void onLicenseChanged()
        {
            ITormeraComponent component = null;
            // Uses the list enumerator, so if a component changes the list during its callback,
            // MoveNext throws InvalidOperationException.
            List<ITormeraComponent>.Enumerator enumerator = this.audialsComponentsList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                component = enumerator.Current;
                component.onLicenseChanged();
            }
        }

        /// <summary>
        /// The Boolean goes through marshaling as a one-byte value. Both branches end in
        /// ReleaseUnmanagedResources, because ReleaseResources only forwards to it.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
            else
            {
                this.ReleaseUnmanagedResources();
            }
        }

        /// <summary>
        /// Suppresses finalization once resources have been released, so the finalizer path does
        /// not run them a second time.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    internal partial class GetCoverHelper
    {
        private string id;
        private AutoTag.CoverResultDelegate resultCallback;
        /// <summary>
        /// Only stores the ID and callback that the background handler later reads.
        /// </summary>
        public GetCoverHelper(string amazonID, AutoTag.CoverResultDelegate deleg)
        {
            this.id = amazonID;
            this.resultCallback = deleg;
        }
    }
}
namespace BelsaTra.License
{
    public partial class BuyNowWrapper : IDisposable
    {
        private unsafe IBuyNowCallbacks* m_pCallbacks;

        /// <summary>
        /// Reads straight from the static BuyNowInterface on each access; nothing is cached.
        /// </summary>
        public string BuyNowButtonCaption
        {
            get
            {
                return BuyNowInterface.BuyNowButtonCaption;
            }
        }

        public string BuyNowButtonTooltip
        {
            get
            {
                return BuyNowInterface.BuyNowButtonTooltip;
            }
        }

        /// <summary>
        /// Each removal builds a new delegate for the same instance method, and this matches the
        /// handler added earlier, because delegate equality compares target and method. After this
        /// call the callbacks pointer is null.
        /// </summary>
        private unsafe void UnregisterEvents()
        {
            BuyNowInterface.CheckLicense -= new CheckLicenseEventHandler(this.BuyNowInterface_CheckLicense);
            BuyNowInterface.RegisterLicense -= new RegisterLicenseEventHandler(this.BuyNowInterface_RegisterLicense);
            BuyNowInterface.ChangeView -= new ChangeViewEventHandler(this.BuyNowInterface_ChangeView);
            this.m_pCallbacks = null;
        }

        /// <summary>
        /// Called with false, nothing happens; handlers are removed only on an explicit Dispose.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.UnregisterEvents();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace std
{
    /// <summary>
    /// Each of these structs has a CopyConstruct with an empty body, so a copy through it leaves
    /// the target unchanged.
    /// </summary>
    internal struct CopyableValueD
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueD* target, CopyableValueD* source)
        {
        }
    }
    internal struct CopyableValueG
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueG* target, CopyableValueG* source)
        {
        }
    }
    internal struct CopyableValueI
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueI* target, CopyableValueI* source)
        {
        }
    }
    internal struct CopyableValueA
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueA* target, CopyableValueA* source)
        {
        }
    }
    internal struct CopyableValueE
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueE* target, CopyableValueE* source)
        {
        }
    }
    internal struct CopyableValueH
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueH* target, CopyableValueH* source)
        {
        }
    }
    internal struct CopyableValueB
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueB* target, CopyableValueB* source)
        {
        }
    }
    internal struct CopyableValueF
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueF* target, CopyableValueF* source)
        {
        }
    }
    internal struct CopyableValueK
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueK* target, CopyableValueK* source)
        {
        }
    }
    internal struct CopyableValueJ
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueJ* target, CopyableValueJ* source)
        {
        }
    }
    internal struct CopyableValueC
    {
        [SpecialName]
        public unsafe static void CopyConstruct(CopyableValueC* target, CopyableValueC* source)
        {
        }
    }
}
namespace boost.detail
{
    /// <summary>
    /// The 12-byte layout matches the native size; only the first byte is read or written here.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct FlagHolder
    {
        /// <summary>
        /// Writes zero to the first byte of target and leaves the other eleven bytes as they were.
        /// </summary>
        [SpecialName]
        public unsafe static void InitializeFlag(FlagHolder* target, FlagHolder* source)
        {
            *(sbyte*)target = 0;
        }

        /// <summary>
        /// Writes only when the first byte is nonzero, so the end state is always a zero first
        /// byte.
        /// </summary>
        [SpecialName]
        public unsafe static void ClearFlagIfSet(FlagHolder* target)
        {
            if (*(byte*)target != 0)
            {
                *(sbyte*)target = 0;
            }
        }
    }
}
/// <summary>
/// Signature for a call that takes the buy-now parameters and returns nothing.
/// </summary>
internal delegate void InvokeBuyNowOnMainThreadDelegate(BuyNowParams buyNowParams);
/// <summary>
/// The bool result is marshaled as one byte, and the call takes the parameters plus an unsigned
/// serial.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal delegate bool InvokeFeatureActivationOnMainThreadDelegate(BuyNowParams buyNowParams, uint serial);
namespace AudialsKernel
{
    /// <summary>
    /// Contract that native-facing code uses to reach the kernel. Every bool in it is marshaled as
    /// a single byte.
    /// </summary>
    internal interface IManagedAudialsKernel
    {
        unsafe CAudialsManager* GetUnmanagedKernel();
        unsafe AudialsManagerImpl* GetAudialsManager();
        /// <summary>
        /// wasInitiatedByOtherInstance tells whether the command line came from another running
        /// instance rather than from this process's own start.
        /// </summary>
        unsafe int ExecuteCommandLine(CAudialsCmdLineParser* cmdLine, [MarshalAs(UnmanagedType.U1)] bool wasInitiatedByOtherInstance);
        [return: MarshalAs(UnmanagedType.U1)]
        bool ReloadSkin();
        [return: MarshalAs(UnmanagedType.U1)]
        bool CanExitApp();
        MainWnd AudialsWnd();
        void onLicenseChanged();
        void activateMainWnd();
        void InvokeHelp(string section);
    }
    internal delegate void OnDiskSpaceNotificationDelegate(string message);
    internal delegate void OnInitFinishedDelegate();
}
