// Stand-in for the program's native half (MFC, ATL, the C++ runtime, boost and the program's own
// C++ classes) as the managed view of it in src/Module1.*.cs (class Module1) sees it: every
// native type is held only by pointer there, so each is an opaque declaration; the few enums the
// code names get the members it uses. Types declared in stubs/NativeKernel.cs are not repeated
// here.
internal struct AFX_MAINTAIN_STATE2 { } internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { } internal struct CACCoreCutManager { } internal struct CArchive { }
internal struct CAutoRipQualityFilterManager { } internal struct CAutoTaggingItemsManager { }
internal struct CBasePage { } internal struct CDialog { }
internal struct CDiskOperationsHandlerImpl { } internal struct CDownloadingItemsManager { }
internal struct CDuplicateFilterManager { } internal struct CEncodingItemsManager { }
internal struct CFPCutManager { } internal struct CFPUploadManager { } internal struct CFileFind { }
internal struct CFileMovingItemsManager { } internal struct CGlobalPlayerApp { }
internal struct CGlobalPlayerCore { } internal struct CGlobalPlayerOsciDlg { }
internal struct CGlobalPlayerPlayerControl { }
internal struct CGlobalPlayerSharedPlaybackControlDlg { } internal struct CGlobalPlayerVideoDlg { }
internal struct CLivePlayDownloadAdapter { } internal struct CMutex { }
internal struct CNegativeFilter { } internal struct CNegativeFilterDlg { }
internal struct CNormalizingItemsManager { } internal struct CObject { }
internal struct COsciDataBuffer { } internal struct CPPAutoTagWorker { }
internal struct CPPFilesManager { } internal struct CPPQCountersData { }
internal struct CPPQStatusInfo { } internal struct CPPQueueData { }
/// <summary>
/// CPoint and CSize are empty here, while in MFC each carries two ints (x and y, cx and cy).
/// </summary>
internal struct CPPStatusManager { } internal struct CPlex { } internal struct CPoint { }
internal struct CPostProcessingConfig { } internal struct CPostProcessingDlg { }
internal struct CPostProcessingItem { } internal struct CPostProcessingQueue { }
internal struct CPostProcessingUnmanagedComponent { } internal struct CPreFilterManager { }
internal struct CProcessedItemsManager { } internal struct CProcessingItemsManager { }
internal struct CReportCollector { } internal struct CSingleLock { } internal struct CSize { }
internal struct CStringArray { } internal struct CSyncObject { }
internal struct CTranslatableStrings { } internal struct CUniqueTormeraId { }
internal struct CWinApp { } internal struct CWinThread { } internal struct CWnd { }
internal struct HWND__ { } internal struct IDiskOperationsHandler { }
internal struct IFingerprintManager { } internal struct IGlobalPlayerCoreListener { }
internal struct IGlobalPlayerPlayerController { } internal struct IGlobalPlayerPlaylist { }
internal struct IJobSectionManager { } internal struct ILivePlayer { }
internal struct IMusicOrganizer { } internal struct INegativeFilter { }
internal struct IRSConfigListener { } internal struct IReportCollector { }
internal struct ISkinParser { } internal struct ITormeraActions { }
internal struct ITormeraAutotagger { } internal struct ITormeraDll { }
internal struct ITormeraFeatures { } internal struct ITormeraManager { }
internal struct ITormeraPlayer { } internal struct ITormeraTabComponent { }
internal struct IUrlOpener { } internal struct IVideoWindow { } internal struct PostDllMain { }
internal struct PostProcessingQueueImpl { } internal struct PostRawDllMain { }
internal struct RSConfigKey { } internal struct _RTL_CRITICAL_SECTION { }
/// <summary>
/// _SYSTEMTIME is empty here, so sizeof gives 1 and it has no fields. The Windows SYSTEMTIME holds
/// eight 16-bit fields, year through milliseconds, in 16 bytes.
/// </summary>
internal struct _SYSTEMTIME { } internal struct _s__ThrowInfo { } internal struct ac { }
internal struct ad { } internal struct ae { } internal struct ag { } internal struct bb { }
internal struct bs { } internal struct bt { } internal struct bu { } internal struct bw { }
internal struct bx { } internal struct bz { } internal struct cg { } internal struct db { }
internal struct dc { } internal struct de { } internal struct df { } internal struct dg { }
internal struct dl { } internal struct __POSITION { } internal struct eh { } internal struct tagMSG { }
internal struct type_info { } internal struct _EXCEPTION_POINTERS { }
/// <summary>
/// _SECURITY_ATTRIBUTES is empty here. The Windows SECURITY_ATTRIBUTES holds nLength, a security
/// descriptor pointer and bInheritHandle.
/// </summary>
internal struct HINSTANCE__ { } internal struct _SECURITY_ATTRIBUTES { }
internal struct CItemsCounters { internal struct SItemTypesCounters { } }
internal struct CTormeraItemState { internal enum EJobType { } }
internal struct IEncoder { internal struct CEncoderOutput { } }
internal struct IGuiItemsManager { internal enum eUserAction { } }
internal struct IPostProcessingQueue { internal enum eItemSource { } internal struct PPInputFile { } internal struct CJob { internal enum eStates { } } }
internal struct af { internal struct _Node { } } internal struct dk { internal struct _Node { } }
internal struct cb { internal struct CNode { } } internal struct n { internal struct CNode { } } internal struct cu { internal struct cv { } }
/// <summary>
/// _MINIDUMP_TYPE has no members here, while the dbghelp enum defines flags such as MiniDumpNormal
/// (0) and MiniDumpWithFullMemory.
/// </summary>
internal enum _MINIDUMP_TYPE { } internal enum eTormeraViews { }
internal enum eJobListenerNotification { jlnDownloadStarted, jlnDownloadFinished, jlnDownloadError }
internal enum __enative_startup_state { __uninitialized, __initializing, __initialized }

namespace a { internal struct ao { } }
namespace b
{
    internal struct LanguageSupport { }
    internal class Progress { internal enum State { Uninitialized, Initializing, Initialized } }
    internal class ThisModule { }
}
namespace ATL { internal struct IAtlStringMgr { } internal struct ap { } internal struct bv { } internal struct l { } }
namespace std { internal struct exception { } internal struct k { } internal struct m { } internal struct _Container_base_aux { } }
namespace boost { internal struct bn { } internal struct bo { } internal struct bp { } internal struct bq { } }
namespace boost.detail
{
    internal struct shared_count { } internal struct ah { } internal struct cc { } internal struct cd { } internal struct dm { }
    internal struct dn { } internal struct dx { } internal struct dy { } internal struct dz { }
}
namespace RSLicense { }
