/*
 * Declares the native entry points this module calls and supplies the managed helpers that native
 * objects and the runtime call back into. Most helpers work on raw object memory at fixed byte
 * offsets. They release shared counts, recycle list nodes, stream enum and counter arrays through
 * an archive in bounded chunks, or answer interface calls with fixed results. The rest drive
 * module startup and teardown: a GCHandle carries the message for the stage being run, the counter
 * tf is raised on a successful start and lowered by Cleanup or DomainUnload, and age runs only
 * when tf reaches zero. A lazily created lock, counted in lockRefCount, gates allocation of the
 * exit-callback lists.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using BelsaTra.License;
using ATL;
using b;
using boost;
using RSLicense;
using std;
using detail = boost.detail;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code holding its address stays valid; the same holds for every field below. DomainUnload
	/// sets it to 1 with Interlocked.Exchange, and only the call that sees the old value 0 does the
	/// unload work; ResetUninitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;

	/// <summary>
	/// One of four Progress.State fields; the Reset methods below put each back to
	/// Progress.State.Initializing, and nothing else shown here reads or writes them.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State firstInitState;

	/// <summary>
	/// Cleared by ResetDomainFlag; no other code shown here touches it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool domainFlag;

	[FixedAddressValueType]
	internal static Progress.State secondInitState;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so unload work is skipped unless it has been set;
	/// ResetInitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;

	[FixedAddressValueType]
	internal static Progress.State thirdInitState;

	[FixedAddressValueType]
	internal static Progress.State fourthInitState;

	/// <summary>
	/// Capacity of the per-domain exit list, set to 32 by _initatexit_app_domain to match its
	/// 128-byte block at 4 bytes per slot (32 × 4 = 128).
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list. It holds the value returned by _encode_pointer, not the
	/// raw address of the allocated block.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End of the filled part of the list; _initatexit_app_domain sets it equal to the start, so a
	/// freshly set up list holds no entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw form of the GCHandle for the lock object; GetLockHandle turns a non-null value back into
	/// a GCHandle with GCHandle.FromIntPtr. EnsureLock clears it before handing a new object to
	/// agq.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;

	/// <summary>
	/// Number of outstanding lock acquisitions: EnsureLock adds one per call and ReleaseLock takes
	/// one away, calling ags when it reaches zero.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static int lockRefCount;

	/// <summary>
	/// Every DllImport here names the same native library and sets SetLastError, so
	/// Marshal.GetLastWin32Error reports the error left by the call. With ThisCall, p0 travels as
	/// the native this pointer, which is why instance-style imports put the object first. The U1
	/// return reads a one-byte native bool.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ahk(ad* p0);

	/// <summary>
	/// char* parameters carry UTF-16 code units, since a C# char is two bytes; only the pointer
	/// crosses the call, so the text must stay alive and unmoved while the callee uses it.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ahl(m* p0, char* p1);

	/// <summary>
	/// Cdecl rather than ThisCall, so even though p0 is an object pointer it goes as an ordinary
	/// first argument and the caller pops all five arguments.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ahm(ad* p0, char* p1, int p2, char* p3, int p4);

	/// <summary>
	/// ahn has five overloads, chosen by the second argument (IAtlStringMgr*, m*, char* or sbyte*)
	/// or by its absence; each takes an m* first and returns an m*.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ahn(m* p0, IAtlStringMgr* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern IAtlStringMgr* aho(m* p0);

	/// <summary>
	/// IteratorEquals calls this when two iterators fail its check; the import takes and returns
	/// nothing, so whether control comes back is up to the native side.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// ahp is overloaded three ways on its second parameter: none, an sbyte** or another
	/// exception*; every overload returns exception*.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ahp(exception* p0);

	/// <summary>
	/// ahq has two overloads, taking either an sbyte* string or another bb* as the second argument;
	/// both return bb*.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bb* ahq(bb* p0, sbyte* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ahp(exception* p0, sbyte** p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ahr(exception* p0);

	/// <summary>
	/// The __Cxx imports below use Cdecl and pass their state as untyped void* pointers, so nothing
	/// on the managed side checks what those pointers refer to.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern bb* ahq(bb* p0, bb* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ahs(bb* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern exception* ahp(exception* p0, exception* p1);

	/// <summary>
	/// StdCall: the callee pops its two arguments, unlike the Cdecl imports around it.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as the method name; the size is an unsigned
	/// 32-bit byte count.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* PathFindFileNameW(char* p0);

	/// <summary>
	/// DestroySingleLock calls aht with the lock pointer and discards the int it returns.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aht(CSingleLock* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSingleLock* ahu(CSingleLock* p0, CSyncObject* p1, int p2);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSyncObject* ahv(CSyncObject* p0, char* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ahw(CSyncObject* p0);

	/// <summary>
	/// The three critical-section imports take only the structure's address, so nothing is copied
	/// across the call and the structure is used where it lies.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// From here on, declarations marked Unmanaged and PreserveSig but without DllImport name no
	/// library and request no last-error capture. PreserveSig hands the native return value back
	/// unchanged instead of turning it into an exception.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ahx(m* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ahy(m* p0, m* p1, m* p2, m* p3, m* p4);

	/// <summary>
	/// Takes no arguments and returns a CPostProcessingConfig pointer, the type that aia, alt, alv
	/// and ame accept.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPostProcessingConfig* ahz();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aia(CPostProcessingConfig* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aib(void* p0);

	/// <summary>
	/// This one-argument delete is the one the managed helpers below use to free native blocks; the
	/// two-argument overload further down is empty.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* aic(ad* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ahn(m* p0, m* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aid(ad* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* aie(m* p0, m* p1);

	/// <summary>
	/// DestroyEncoderOutput and DestroyUniqueId both call aif, each first casting its own object
	/// pointer to m*.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aif(m* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ahn(m* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aig(CPPStatusManager* p0, bx* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPPQStatusInfo* aih(CPPQStatusInfo* p0, CWnd* p1);

	/// <summary>
	/// aii and aij share one signature; GetSecondaryItemCount calls aii and GetPrimaryItemCount
	/// calls aij on the same counters object.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aii(CItemsCounters* p0, IPostProcessingQueue.eItemSource p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aij(CItemsCounters* p0, IPostProcessingQueue.eItemSource p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aik(CPostProcessingItem* p0, IPostProcessingQueue.CJob* p1);

	/// <summary>
	/// ail has three overloads, each taking the item and a bu* first and returning
	/// CPostProcessingItem*. They differ in the rest: a feature value and an int, an input file
	/// plus those two, or two m* values and an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPostProcessingItem* ail(CPostProcessingItem* p0, bu* p1, eTormeraFeatures p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPostProcessingItem* ail(CPostProcessingItem* p0, bu* p1, IPostProcessingQueue.PPInputFile* p2, eTormeraFeatures p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CTormeraItemState* aim(CTormeraItemState* p0, CUniqueTormeraId* p1, IPostProcessingQueue.eItemSource p2, m* p3);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxDeactivateActCtx(uint p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern AFX_MAINTAIN_STATE2* ain(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ae* aio(ae* p0, char* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ae* aip(ae* p0, char* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aiq(ae* p0);

	/// <summary>
	/// air receives the address of the caller's CPlex pointer rather than the pointer itself,
	/// together with two unsigned values.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPlex* air(CPlex** p0, uint p1, uint p2);

	/// <summary>
	/// SerializeElements compares the uint returned by ais with the byte count it asked for, and
	/// throws when they differ.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint ais(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// SerializeElements passes 3 and null here when a chunk comes back short.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxThrowArchiveException(int p0, char* p1);

	/// <summary>
	/// ait returns nothing, so the branch of SerializeElements that calls it has no count to check.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ait(CArchive* p0, void* p1, uint p2);

	/// <summary>
	/// RemoveAll hands aiu the CPlex pointer it is about to clear.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aiu(CPlex* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint aiv(CArchive* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aiw(CArchive* p0, uint p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* aix(uint p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* aiy(CFileFind* p0, m* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aiz(CFileFind* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aja(CFileFind* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* MakePath(m* p0, char* p1, char* p2, char* p3);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ajb(CFileFind* p0, char* p1, uint p2);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajc(CFileFind* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFileFind* ajd(CFileFind* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPostProcessingItem* ail(CPostProcessingItem* p0, bu* p1, m* p2, m* p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aje(CProcessingItemsManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ajf(CProcessingItemsManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajg(CPPQueueData* p0, CUniqueTormeraId* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CUniqueTormeraId* ajh(CPostProcessingItem* p0, CUniqueTormeraId* p1);

	/// <summary>
	/// The bool parameter is marshaled as one byte: 0 for false, 1 for true.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aji(CItemsCounters* p0, IPostProcessingQueue.eItemSource p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajj(CTormeraItemState* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajk(CTormeraItemState* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ajl(CPostProcessingItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ajm(CPostProcessingItem* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ae* ajn(ae* p0, ae* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ae* ajo(ae* p0, ae* p1, ae* p2);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ajp(ae* p0, char* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ae* ajo(ae* p0, ae* p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajq(CItemsCounters* p0, IPostProcessingQueue.eItemSource p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ajr(CPostProcessingItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ajs(CPostProcessingItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ajt(CPostProcessingItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aju(CPPQueueData* p0, bu* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajv(CTormeraItemState* p0, CTormeraItemState.EJobType p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern IPostProcessingQueue.eItemSource ajw(CPostProcessingItem* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ajx(CDiskOperationsHandlerImpl* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ajy(CPPQueueData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ajz(CProcessingItemsManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aka(CReportCollector* p0, cb* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int akb(CReportCollector* p0, IPostProcessingQueue.CJob.eStates p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void akc(CPPQueueData* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void akd(CProcessingItemsManager* p0, ITormeraFeatures* p1, IReportCollector* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ake(CReportCollector* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CReportCollector* akf(CReportCollector* p0, ITormeraActions* p1, IDiskOperationsHandler* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool akg(CDiskOperationsHandlerImpl* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void akh(CPPQueueData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aki(CPPQueueData* p0, IGuiItemsManager.eUserAction p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern IGuiItemsManager.eUserAction akj(CPPQueueData* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void akk(CProcessingItemsManager* p0, IReportCollector* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	/// <summary>
	/// Takes a raw int*, so OnJobListenerNotification and SetOnlyDownloads can update a field
	/// inside a native object in one exchange; both ignore the int it returns.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InterlockedExchange(int* p0, int p1);

	/// <summary>
	/// Each import from here through akz takes the object to set up as p0, followed by its
	/// collaborators, and returns a pointer of p0's own type; most take a CProcessingItemsManager*
	/// as the second argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CDownloadingItemsManager* akl(CDownloadingItemsManager* p0, CProcessingItemsManager* p1, IJobSectionManager* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFileMovingItemsManager* akm(CFileMovingItemsManager* p0, CProcessingItemsManager* p1, db* p2, df* p3, ITormeraManager* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFPUploadManager* akn(CFPUploadManager* p0, CProcessingItemsManager* p1, IFingerprintManager* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPreFilterManager* ako(CPreFilterManager* p0, CProcessingItemsManager* p1, INegativeFilter* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CFPCutManager* akp(CFPCutManager* p0, CProcessingItemsManager* p1, IFingerprintManager* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CACCoreCutManager* akq(CACCoreCutManager* p0, CProcessingItemsManager* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CAutoRipQualityFilterManager* akr(CAutoRipQualityFilterManager* p0, CProcessingItemsManager* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CEncodingItemsManager* aks(CEncodingItemsManager* p0, CProcessingItemsManager* p1, m* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CNormalizingItemsManager* akt(CNormalizingItemsManager* p0, CProcessingItemsManager* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CAutoTaggingItemsManager* aku(CAutoTaggingItemsManager* p0, CProcessingItemsManager* p1, CPPAutoTagWorker* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CDuplicateFilterManager* akv(CDuplicateFilterManager* p0, CProcessingItemsManager* p1, CTormeraItemState.EJobType p2, IMusicOrganizer* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CProcessedItemsManager* akw(CProcessedItemsManager* p0, CProcessingItemsManager* p1, df* p2, ITormeraManager* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPPAutoTagWorker* akx(CPPAutoTagWorker* p0, ITormeraAutotagger* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CDiskOperationsHandlerImpl* aky(CDiskOperationsHandlerImpl* p0, db* p1, m* p2, m* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPPFilesManager* akz(CPPFilesManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ala(StopWatch* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern StopWatch* alb(StopWatch* p0, m* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alc(CPPAutoTagWorker* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPPQueueData* ald(CPPQueueData* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ae* ajn(ae* p0, char* p1);

	/// <summary>
	/// SerializeElements and CompareElements call this when handed a null pointer; it takes no
	/// arguments, so callers pass no detail about the bad value.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxThrowInvalidArgException();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ahn(m* p0, char* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ale(ae* p0);

	/// <summary>
	/// Both sizes are unsigned 32-bit values, in the parameter order of the C runtime's memcpy_s:
	/// destination and its capacity, then source and the byte count.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* alf(RSConfigKey* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* alg(RSConfigKey* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* alh(m* p0);

	/// <summary>
	/// ali returns a one-byte bool and takes two UTF-16 strings plus a one-byte bool flag.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool ali(CNegativeFilter* p0, char* p1, char* p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool alj(CNegativeFilter* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int BringWindowToTop(HWND__* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* GetDesktopWindow();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CNegativeFilterDlg* alk(CNegativeFilterDlg* p0, ITormeraManager* p1, CNegativeFilter* p2, CWnd* p3);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TerminateThread(void* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void all(IRSConfigListener* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alm(CPostProcessingDlg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aln(CPostProcessingDlg* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alo(IRSConfigListener* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alp(CTranslatableStrings* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alq(CPPStatusManager* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alr(CNegativeFilter* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void xmlCleanupParser();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int als(CNegativeFilter* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alt(CPostProcessingConfig* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alu(CNegativeFilter* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int alv(CPostProcessingConfig* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void alw(CNegativeFilter* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* alx(m* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CNegativeFilter* aly(CNegativeFilter* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPostProcessingDlg* alz(CPostProcessingDlg* p0, ITormeraManager* p1, IGuiItemsManager* p2, CPPStatusManager* p3, CWnd* p4);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CWnd* ama(HWND__* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* amb(m* p0, CRSModule.EModule p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amc(IUrlOpener* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPPStatusManager* amd(CPPStatusManager* p0, dc* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ame(CPostProcessingConfig* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SetTraceFilePrefix(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* amf(m* p0, CRSModule.EModule p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* amg(m* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern TraceLevel GetTraceLevel(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SetTraceLevel(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amh(RSConfig* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ami(RSConfig* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amj(RSConfig* p0, CRSModule* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void xmlInitParser();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int amk(CWinThread* p0, tagMSG* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aml(CBasePage* p0, ISkinParser* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int amm(CWnd* p0, int p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int IsWindowVisible(HWND__* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amn(CStringArray* p0, CStringArray* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amo(CStringArray* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CStringArray* amp(CStringArray* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint RegisterWindowMessageW(char* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MoveWindow(HWND__* p0, int p1, int p2, int p3, int p4, int p5);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException(int p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void OutputDebugStringW(char* p0);

	/// <summary>
	/// InternalDllMain receives 1 from ConstructPostDllMain and 0 from DestroyPostDllMain, both
	/// times with the same stored instance handle and a null third argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	/// <summary>
	/// ConstructPostDllMain stores this result as its flag and calls InternalDllMain only when the
	/// result is nonzero.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxIsModuleDll();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

	/// <summary>
	/// RawDllMain is called with a null instance by ConstructPostRawDllMain, InitializeRawDllMain
	/// and UninitializeRawDllMain.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __security_init_cookie();

	/// <summary>
	/// amq is overloaded on whether an exception goes with the message; InitializeLanguageSupport
	/// uses the two-argument form, with the stage message read back from the GCHandle.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amq(string p0, System.Exception p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amq(string p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void amr();

	/// <summary>
	/// Cleanup hands this the exception that led to cleanup and the one cleanup itself raised;
	/// either may be null.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ams(System.Exception p0, System.Exception p1);

	/// <summary>
	/// RegisterUnloadEvents passes DomainUnload here as an EventHandler.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amt(System.EventHandler p0);

	/// <summary>
	/// DefaultDomainExitCallback calls _cexit only when ti is set.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _cexit();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void terminate();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain keep the result of this in their list pointers, not
	/// the raw block address.
	/// </summary>
	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* ahn(m* p0, sbyte* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern m* aie(m* p0, char* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ad* amv(ad* p0, IAtlStringMgr* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void amw(ad* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int amx(char* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int crExceptionFilter(uint p0, _EXCEPTION_POINTERS* p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DebugBreak();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SafeShowMessageBox(char* p0);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int TerminateProcess(void* p0, uint p1);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern IAtlStringMgr* AfxGetStringManager();

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* GetCurrentProcess();

	/// <summary>
	/// WriteMiniDump takes a _MINIDUMP_TYPE, the kind of value GetMiniDumpType produces.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool WriteMiniDump(_EXCEPTION_POINTERS* p0, m* p1, _MINIDUMP_TYPE p2);

	[DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int crGetLastErrorMsgW(char* p0, uint p1);

	/// <summary>
	/// Every DestroySharedPtr overload does the same work on a different pointer type. The
	/// shared_count sits 4 bytes into the object, and its first word is passed to wm only when
	/// nonzero, so an empty pointer releases nothing.
	/// </summary>
	internal unsafe static void DestroySharedPtr(ac* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	/// <summary>
	/// The encoder output is released through aif by reinterpreting its address as an m*.
	/// </summary>
	internal unsafe static void DestroyEncoderOutput(IEncoder.CEncoderOutput* p)
	{
		aif((m*)p);
	}

	/// <summary>
	/// Frees the node block with the one-argument delete; the allocator pointer and count are
	/// ignored, so the size used at allocation plays no part here.
	/// </summary>
	internal unsafe static void DeallocateNode(ag* p, af._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// The allocator argument is unused; the node count and a zero go to vm, whose result is
	/// returned as is.
	/// </summary>
	internal unsafe static af._Node* AllocateNodes(ag* p, uint _Count)
	{
		return vm(_Count, 0);
	}

	/// <summary>
	/// Returns null for any requested type, so a caller probing for a deleter by type never gets
	/// one; the other GetDeleter overloads behave the same.
	/// </summary>
	internal unsafe static void* GetDeleter(detail.ah* p, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Empty overload that takes a second pointer: a call with two arguments frees nothing, unlike
	/// the one-argument delete.
	/// </summary>
	internal unsafe static void delete(void* p, void* place)
	{
	}

	/// <summary>
	/// Tears down the lock object through aht and discards the int result.
	/// </summary>
	internal unsafe static void DestroySingleLock(CSingleLock* p)
	{
		aht(p);
	}

	/// <summary>
	/// Same release rule as DestroySharedPtr, but applied to a shared_count pointer directly
	/// instead of one found at offset 4.
	/// </summary>
	internal unsafe static void ReleaseSharedCount(detail.shared_count* p)
	{
		if (*(int*)p != 0)
		{
			wm(*(int*)p);
		}
	}

	internal unsafe static void DestroySharedPtr(bt* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroySharedPtr(bs* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroyUniqueId(CUniqueTormeraId* p)
	{
		aif((m*)p);
	}

	internal unsafe static void DestroySharedPtr(bu* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroySharedPtr(bv* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	/// <summary>
	/// Reads the counters pointer stored 8 bytes into the queue and asks aij for the count of
	/// itemType; GetSecondaryItemCount reads the same pointer but calls aii.
	/// </summary>
	internal unsafe static int GetPrimaryItemCount(PostProcessingQueueImpl* p, IPostProcessingQueue.eItemSource itemType)
	{
		return aij(*(CItemsCounters**)((byte*)p + 8), itemType);
	}

	internal unsafe static int GetSecondaryItemCount(PostProcessingQueueImpl* p, IPostProcessingQueue.eItemSource itemType)
	{
		return aii(*(CItemsCounters**)((byte*)p + 8), itemType);
	}

	internal unsafe static void DestroySharedPtr(bx* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroySharedPtr(bw* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	/// <summary>
	/// Empty: the pointer array it receives is left untouched.
	/// </summary>
	internal unsafe static void DestroySharedPtrArray(bs*** p)
	{
	}

	internal unsafe static void* GetDeleter(detail.cc* p, type_info* type)
	{
		return null;
	}

	internal unsafe static void* GetDeleter(detail.cd* p, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Returns 0 unconditionally and does no setup.
	/// </summary>
	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// View changes are ignored: nothing in the queue is updated.
	/// </summary>
	internal unsafe static void OnViewChanged(CPostProcessingQueue* p, eTormeraViews newView)
	{
	}

	internal unsafe static void DestroySharedPtr(db* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroySharedPtr(dc* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroySharedPtr(de* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	internal unsafe static void DestroySharedPtr(df* p)
	{
		detail.shared_count* ptr = (detail.shared_count*)((byte*)p + 4);
		if (*(int*)ptr != 0)
		{
			wm(*(int*)ptr);
		}
	}

	/// <summary>
	/// Both writes target p - 4 + 24, that is 20 bytes past p, and go through InterlockedExchange
	/// so that another thread reading the field sees a whole value. Download start stores 1; any
	/// notification other than the three listed leaves the field alone, and dwData is never read.
	/// </summary>
	internal unsafe static void OnJobListenerNotification(CPostProcessingQueue* p, eJobListenerNotification notificationType, uint dwData)
	{
		switch (notificationType)
		{
		case eJobListenerNotification.jlnDownloadStarted:
			InterlockedExchange((int*)((byte*)p - 4 + 24), 1);
			break;
		// Finished and error share one case, so the stored 2 does not tell them apart.
		case eJobListenerNotification.jlnDownloadFinished:
		case eJobListenerNotification.jlnDownloadError:
			InterlockedExchange((int*)((byte*)p - 4 + 24), 2);
			break;
		}
	}

	/// <summary>
	/// Maps the flag to 1 for true and 2 for false, the same pair OnJobListenerNotification stores,
	/// but writes 16 bytes past p rather than 20.
	/// </summary>
	internal unsafe static void SetOnlyDownloads(CPostProcessingQueue* p, [MarshalAs(UnmanagedType.U1)] bool bOnlyDownloads)
	{
		int value = ((!bOnlyDownloads) ? 2 : 1);
		InterlockedExchange((int*)((byte*)p + 16), value);
	}

	/// <summary>
	/// Returns an address 92 bytes inside the queue, not a stored pointer, so the result is valid
	/// only as long as p is and must never be freed on its own.
	/// </summary>
	internal unsafe static IGuiItemsManager* GetGuiItemsManager(CPostProcessingQueue* p)
	{
		return (IGuiItemsManager*)((byte*)p + 92);
	}

	/// <summary>
	/// Reads the handle stored as an int in p's first word, frees it and zeros the word. Converting
	/// a zero value back to a GCHandle throws InvalidOperationException, so calling this again
	/// after the word is 0 fails rather than doing nothing.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(dg* p)
	{
		GCHandle gCHandle = (GCHandle)(nint)(*(int*)p);
		gCHandle.Free();
		*(int*)p = 0;
	}

	internal unsafe static void DeallocateNode(dl* p, dk._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// Both iterators must share the same nonzero first word; otherwise _invalid_parameter_noinfo
	/// is called, and if that returns, the comparison still runs. Equality is decided by the second
	/// word alone: first words 7 and 7 with second words 3 and 3 give true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals(cu.cv* p, cu.cv* _Right)
	{
		if (*(int*)p == 0 || *(int*)p != *(int*)_Right)
		{
			_invalid_parameter_noinfo();
		}
		return *(int*)((byte*)p + 4) == *(int*)((byte*)_Right + 4);
	}

	/// <summary>
	/// Like the other AllocateNodes, except that the count and a zero go to aal.
	/// </summary>
	internal unsafe static dk._Node* AllocateNodes(dl* p, uint _Count)
	{
		return aal(_Count, 0);
	}

	/// <summary>
	/// Zeros the int fields at offsets 4 through 16, among them the count at 12 and the free-list
	/// head at 16 that FreeNode uses. It then hands the CPlex pointer at 20 to aiu before zeroing
	/// it, so the chain is passed on before its slot is cleared.
	/// </summary>
	internal unsafe static void RemoveAll(cb* p)
	{
		*(int*)((byte*)p + 12) = 0;
		*(int*)((byte*)p + 16) = 0;
		*(int*)((byte*)p + 8) = 0;
		*(int*)((byte*)p + 4) = 0;
		aiu(*(CPlex**)((byte*)p + 20));
		*(int*)((byte*)p + 20) = 0;
	}

	/// <summary>
	/// Pushes the node onto the free list by storing the old head in the node's first word, then
	/// lowers the count at 12. When the count reaches 0, for example going from 1 to 0 on the last
	/// node, RemoveAll runs and also clears the head just set.
	/// </summary>
	internal unsafe static void FreeNode(cb* p, cb.CNode* node)
	{
		*(cb.CNode**)node = *(cb.CNode**)((byte*)p + 16);
		*(cb.CNode**)((byte*)p + 16) = node;
		*(int*)((byte*)p + 12) = *(int*)((byte*)p + 12) - 1;
		if (*(int*)((byte*)p + 12) == 0)
		{
			RemoveAll(p);
		}
	}

	/// <summary>
	/// The owned pointer sits 12 bytes into the counted object and goes straight to delete; the dy
	/// overload does the same, while the dx overload routes it through DeleteCounters.
	/// </summary>
	internal unsafe static void DisposeCounted(detail.dm* p)
	{
		delete(*(void**)((byte*)p + 12));
	}

	internal unsafe static void* GetDeleter(detail.dm* p, type_info* type)
	{
		return null;
	}

	internal unsafe static void* GetDeleter(detail.dn* p, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Frees the manager with the one-argument delete and makes no call beforehand, unlike
	/// DeleteCounters, which calls aeg first.
	/// </summary>
	internal unsafe static void DeleteFilesManager(CPPFilesManager* manager)
	{
		delete(manager);
	}

	/// <summary>
	/// Empty: nothing is released for this object.
	/// </summary>
	internal unsafe static void DestroyObject(CObject* p)
	{
	}

	internal unsafe static void DestroyContainerBase(std._Container_base_aux* p)
	{
	}

	/// <summary>
	/// The interface methods from here through the first SetFullScreen give fixed answers.
	/// Unloading is always allowed; the load and unload hooks, the option setter and full-screen do
	/// nothing; no tab component is offered. Initialize reports success without reading its
	/// arguments, and message and command-line handling return 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CanUnload(ITormeraDll* p)
	{
		return true;
	}

	internal unsafe static void OnLoad(ITormeraDll* p)
	{
	}

	internal unsafe static void OnUnload(ITormeraDll* p)
	{
	}

	internal unsafe static ITormeraTabComponent* GetTabComponent(ITormeraDll* p)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Initialize(ITormeraDll* p, ITormeraManager* tormeraManager, CTranslatableStrings* strings)
	{
		return true;
	}

	internal unsafe static int PreTranslateMessage(ITormeraDll* p, tagMSG* pMsg)
	{
		return 0;
	}

	internal unsafe static int ProcessCommandLine(ITormeraDll* p, CStringArray* parameters, [MarshalAs(UnmanagedType.U1)] bool bInitiatedByOtherAppInstance)
	{
		return 0;
	}

	internal unsafe static void SetOnlyInternetUsage(ITormeraDll* p, [MarshalAs(UnmanagedType.U1)] bool bOnlyInternetUsage)
	{
	}

	internal unsafe static void SetFullScreen(ITormeraDll* p, [MarshalAs(UnmanagedType.U1)] bool fullScreen)
	{
	}

	/// <summary>
	/// Returns the dialog pointer stored at offset 24, unlike GetGuiItemsManager, which returns an
	/// address inside the object.
	/// </summary>
	internal unsafe static CDialog* GetDialog(CPostProcessingUnmanagedComponent* p)
	{
		return *(CDialog**)((byte*)p + 24);
	}

	internal unsafe static void SetFullScreen(CPostProcessingUnmanagedComponent* p, [MarshalAs(UnmanagedType.U1)] bool fullScreen)
	{
	}

	/// <summary>
	/// Streams nCount four-byte enum values. Bit 0 of the int at offset 24 of the archive picks the
	/// path: when it is clear the data goes through ait unchecked, and when it is set the data
	/// comes through ais and a short count throws. A zero count does nothing, even with a null
	/// pointer.
	/// </summary>
	internal unsafe static void SerializeElements(CArchive* ar, IPostProcessingQueue.eItemSource* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			while (num > 0)
			{
				// Chunks are capped at 536870911 elements, so each byte count (at most 2147483644)
				// fits in a signed 32-bit int; 600000000 elements go as 536870911 and then
				// 63129089.
				uint num2 = ((num >= 536870911) ? 536870911u : num);
				ait(ar, pElements, num2 * 4);
				num -= num2;
				// Pointer arithmetic on the element type, so this advances num2 × 4 bytes.
				pElements += num2;
			}
			return;
		}
		uint num3 = (uint)nCount;
		while (num3 > 0)
		{
			uint chunk = ((num3 >= 536870911) ? 536870911u : num3);
			uint num4 = chunk * 4;
			// Each chunk must come back complete; any shortfall aborts through
			// AfxThrowArchiveException, leaving elements from earlier chunks already filled.
			if (num4 != ais(ar, pElements, num4))
			{
				AfxThrowArchiveException(3, null);
			}
			num3 -= chunk;
			pElements += chunk;
		}
	}

	/// <summary>
	/// Same scheme as the enum overload but with eight-byte elements, so the cap drops to 268435455
	/// to keep a chunk at most 2147483640 bytes.
	/// </summary>
	internal unsafe static void SerializeElements(CArchive* ar, CItemsCounters.SItemTypesCounters* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		if ((*(int*)((byte*)ar + 24) & 1) == 0)
		{
			uint num = (uint)nCount;
			while (num > 0)
			{
				uint num2 = ((num >= 268435455) ? 268435455u : num);
				ait(ar, pElements, num2 * 8);
				num -= num2;
				pElements += num2;
			}
			return;
		}
		uint num3 = (uint)nCount;
		while (num3 > 0)
		{
			uint chunk = ((num3 >= 268435455) ? 268435455u : num3);
			uint num4 = chunk * 8;
			if (num4 != ais(ar, pElements, num4))
			{
				AfxThrowArchiveException(3, null);
			}
			num3 -= chunk;
			pElements += chunk;
		}
	}

	internal unsafe static void DisposeCounted(detail.dx* p)
	{
		DeleteCounters(*(CItemsCounters**)((byte*)p + 12));
	}

	internal unsafe static void* GetDeleter(detail.dx* p, type_info* type)
	{
		return null;
	}

	internal unsafe static void DisposeCounted(detail.dy* p)
	{
		delete(*(void**)((byte*)p + 12));
	}

	internal unsafe static void* GetDeleter(detail.dy* p, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// A null pointer is ignored; otherwise aeg is called on the counters before their memory goes
	/// to delete, so that call has to come first.
	/// </summary>
	internal unsafe static void DeleteCounters(CItemsCounters* counters)
	{
		if (counters != null)
		{
			aeg(counters);
			delete(counters);
		}
	}

	internal unsafe static void DeleteCountersData(CPPQCountersData* data)
	{
		delete(data);
	}

	internal unsafe static void* GetDeleter(detail.dz* p, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Returns 1 when the two values are equal and 0 otherwise, so it is an equality test, not an
	/// ordering; a null argument raises the invalid-argument exception before any read.
	/// </summary>
	internal unsafe static int CompareElements(IPostProcessingQueue.eItemSource* pElement1, IPostProcessingQueue.eItemSource* pElement2)
	{
		if (pElement1 == null || pElement2 == null)
		{
			AfxThrowInvalidArgException();
		}
		return (*(int*)pElement1 == *(int*)pElement2) ? 1 : 0;
	}

	internal unsafe static void DeleteElement(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Stores the AfxIsModuleDll result at offset 0 and the instance handle at offset 4, and calls
	/// InternalDllMain with 1 only when that flag is nonzero. DestroyPostDllMain reads both fields
	/// back, so they must not change in between.
	/// </summary>
	internal unsafe static PostDllMain* ConstructPostDllMain(PostDllMain* p)
	{
		*(int*)p = 0;
		*(int*)p = AfxIsModuleDll();
		HINSTANCE__* pInstance = AfxGetInstanceHandleHelper();
		*(HINSTANCE__**)((byte*)p + 4) = pInstance;
		if (*(int*)p != 0)
		{
			InternalDllMain(pInstance, 1u, null);
		}
		return p;
	}

	/// <summary>
	/// Mirrors ConstructPostDllMain: it passes 0 with the same stored instance, and does nothing
	/// when the flag is 0.
	/// </summary>
	internal unsafe static void DestroyPostDllMain(PostDllMain* p)
	{
		if (*(int*)p != 0)
		{
			InternalDllMain(*(HINSTANCE__**)((byte*)p + 4), 0u, null);
		}
	}

	/// <summary>
	/// Calls RawDllMain with 1 but, unlike InitializeRawDllMain, registers no later call with 0.
	/// </summary>
	internal unsafe static PostRawDllMain* ConstructPostRawDllMain(PostRawDllMain* p)
	{
		RawDllMain(null, 1u, null);
		return p;
	}

	/// <summary>
	/// Registers UninitializeRawDllMain through _atexit_m right after the call with 1, so the
	/// matching call with 0 runs at exit.
	/// </summary>
	internal unsafe static void InitializeRawDllMain()
	{
		RawDllMain(null, 1u, null);
		_atexit_m(&UninitializeRawDllMain);
	}

	internal unsafe static void UninitializeRawDllMain()
	{
		RawDllMain(null, 0u, null);
	}

	/// <summary>
	/// True when __native_dllmain_reason still holds uint.MaxValue or __native_vcclrit_reason holds
	/// anything else; otherwise true only for reasons other than 0 and 1. With dllmain reason 1 and
	/// vcclrit reason uint.MaxValue the result is false; with reason 2 it is true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSafe()
	{
		if (__native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	/// <summary>
	/// Ignores the cookie and returns 0; its only work is the GC.KeepAlive call on a boxed int.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// &amp;&amp; binds before ||, so this is true when afk() holds and tc is false, or when afl()
	/// holds, te is false and the native startup state is still __uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		return afk() && !tc || afl() && !te && __native_startup_state == __enative_startup_state.__uninitialized;
	}

	/// <summary>
	/// Each Reset method puts one static back to its starting value: 0, false or
	/// Progress.State.Initializing.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetDomainFlag()
	{
		domainFlag = false;
	}

	internal static void ResetThirdInitState()
	{
		thirdInitState = Progress.State.Initializing;
	}

	internal static void ResetSecondInitState()
	{
		secondInitState = Progress.State.Initializing;
	}

	internal static void ResetFourthInitState()
	{
		fourthInitState = Progress.State.Initializing;
	}

	internal static void ResetFirstInitState()
	{
		firstInitState = Progress.State.Initializing;
	}

	/// <summary>
	/// Stores this stage's message in the handle before afn runs, so a handler that later reads the
	/// target through GetGcHandleTarget reports this stage.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* p)
	{
		SetGcHandleTarget((eh*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		afn();
	}

	/// <summary>
	/// Same pattern: the message is set first, then DomainUnload is handed to amt.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* p)
	{
		SetGcHandleTarget((eh*)p, "The C++ module failed to load during registration for the unload events.\n");
		amt(DomainUnload);
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Clears tc and te around the exit work. Only when ti is set does it also run _cexit, return
	/// the native startup state to __uninitialized and clear ti. Together these reopen the
	/// conditions NeedsInitialization tests. It always returns 0.
	/// </summary>
	internal unsafe static int DefaultDomainExitCallback(void* cookie)
	{
		_exit_callback();
		tc = false;
		if (ti)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			ti = false;
		}
		te = false;
		return 0;
	}

	/// <summary>
	/// Runs its work at most once: initialized must be nonzero, and only the first caller to swap
	/// uninitialized from 0 to 1 proceeds. tf is decremented before the exit callback runs, and age
	/// runs afterward only for the caller that took it to 0, for example from 1 to 0.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref tf) == 0;
			_app_exit_callback();
			if (flag)
			{
				age();
			}
		}
	}

	/// <summary>
	/// Same decrement, callback and age sequence as DomainUnload, but with no once-only guard. Any
	/// exception it raises goes to ams together with innerException and is not rethrown; non-CLS
	/// exceptions are passed as null.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(LanguageSupport* p, System.Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref tf) == 0;
			RunAppExitCallback();
			if (flag)
			{
				age();
			}
		}
		catch (System.Exception ex)
		{
			ams(innerException, ex);
		}
		catch
		{
			ams(innerException, null);
		}
	}

	/// <summary>
	/// The empty try with its work in finally makes the increment of tf and the setting of flag
	/// happen together, since a finally block is not interrupted by a thread abort. flag then tells
	/// the handlers whether Cleanup must undo the increment.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* p)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetGcHandleTarget((eh*)p, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref tf);
				flag = true;
			}
			// If agb throws, the handlers run Cleanup (when the increment happened) and then
			// report through amq, using whatever stage message the handle holds at that moment.
			agb(p);
		}
		catch (System.Exception ex)
		{
			if (flag)
			{
				Cleanup(p, ex);
			}
			amq(GetGcHandleTarget((eh*)p), ex);
		}
		catch
		{
			if (flag)
			{
				Cleanup(p, null);
			}
			amq(GetGcHandleTarget((eh*)p), null);
		}
	}

	/// <summary>
	/// Allocates the GCHandle that carries stage messages. It must exist before any
	/// SetGcHandleTarget or GetGcHandleTarget call on p, and DestroyLanguageSupport frees it.
	/// </summary>
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* p)
	{
		AllocateGcHandle((eh*)p);
		return p;
	}

	internal unsafe static void DestroyLanguageSupport(LanguageSupport* p)
	{
		FreeGcHandle((eh*)p);
	}

	/// <summary>
	/// Allocates a normal handle with no target and stores its raw value in p's first word.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static eh* AllocateGcHandle(eh* p)
	{
		*(void**)p = ((System.IntPtr)GCHandle.Alloc(null)).ToPointer();
		return p;
	}

	/// <summary>
	/// Same as the dg overload: free the handle, then zero the word, with the same failure on a
	/// second call.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(eh* p)
	{
		GCHandle gCHandle = (GCHandle)(nint)(*(int*)p);
		gCHandle.Free();
		*(int*)p = 0;
	}

	/// <summary>
	/// Replaces the handle's target with the string and returns p, so callers can chain calls.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static eh* SetGcHandleTarget(eh* p, string r)
	{
		GCHandle gCHandle = (GCHandle)(nint)(*(int*)p);
		gCHandle.Target = r;
		return p;
	}

	/// <summary>
	/// Casts the target back to string: a null target yields null, and a target that is not a
	/// string throws InvalidCastException.
	/// </summary>
	internal unsafe static string GetGcHandleTarget(eh* p)
	{
		GCHandle gCHandle = (GCHandle)(nint)(*(int*)p);
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Wraps a stored handle back into a boxed GCHandle; without one it returns null, so callers
	/// must test for null before unboxing.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static System.ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			return GCHandle.FromIntPtr(new System.IntPtr(lockHandle));
		}
		return null;
	}

	/// <summary>
	/// Whether a lock exists is decided by agr alone, not by lockHandle.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasLock()
	{
		return agr() != null;
	}

	/// <summary>
	/// Creates the lock object only when none exists, clearing lockHandle and the count before agq
	/// takes the new object. Every call then adds one, so the first call leaves the count at 1.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void EnsureLock()
	{
		if (!HasLock())
		{
			object o = new object();
			lockHandle = null;
			agq(o);
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	/// <summary>
	/// Enters the monitor of agr's object only when a lock exists and reports whether it did.
	/// ExitLock mirrors it, so a caller should exit only after EnterLock returned true.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLock()
	{
		bool result = false;
		if (HasLock())
		{
			Monitor.Enter(agr());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitLock()
	{
		bool result = false;
		if (HasLock())
		{
			Monitor.Exit(agr());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Makes sure the lock exists, then reports whether agr sees it; every call adds to
	/// lockRefCount, which only ReleaseLock takes back.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquireLock()
	{
		EnsureLock();
		return HasLock();
	}

	/// <summary>
	/// Two AcquireLock calls raise the count to 2; the first ReleaseLock leaves 1, and the second
	/// reaches 0 and calls ags.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			ags();
		}
	}

	/// <summary>
	/// Only when AcquireLock returns true does it allocate a 128-byte unmanaged block, store its
	/// encoded address as both the start (tn) and the end (to) of an empty list, and set the
	/// capacity tm to 32. It returns 1 in that case and 0 otherwise.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (AcquireLock() == flag)
		{
			System.IntPtr intPtr = Marshal.AllocHGlobal(128);
			tn = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			to = tn;
			tm = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-domain list fields, but it returns 1 whether or not the lock was
	/// acquired, leaving the fields as they were if it was not.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (AcquireLock() == flag)
		{
			System.IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// The handle comes from ThisModule, so tokens resolved through it refer to this module's
	/// metadata.
	/// </summary>
	[DebuggerStepThrough]
	internal static System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer's value is taken as an int metadata token and resolved to a method in this
	/// module; the method's entry address is returned in its place.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer().ToPointer();
	}

	/// <summary>
	/// Looks up a setting through ahe with two strings built from the null-terminated UTF-16 text
	/// at ug and uk, passing 0 as the third argument; the option counts as off when ahe returns 0.
	/// IsSecondOptionOff differs only in using uh for the second string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFirstOptionOff()
	{
		int num = ahe(new string((char*)ug), new string((char*)uk), 0);
		return num == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSecondOptionOff()
	{
		int num = ahe(new string((char*)ug), new string((char*)uh), 0);
		return num == 0;
	}

	/// <summary>
	/// Same lookup with "MiniDumpType" as the second string and 324 as the third argument. A C#
	/// enum cast keeps any int, so a value outside _MINIDUMP_TYPE's named members passes through as
	/// is.
	/// </summary>
	internal unsafe static _MINIDUMP_TYPE GetMiniDumpType()
	{
		return (_MINIDUMP_TYPE)ahe(new string((char*)ug), "MiniDumpType", 324);
	}
}
