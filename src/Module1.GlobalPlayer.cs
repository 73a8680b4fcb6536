internal partial class Module1 {
    /// <summary>
    /// FixedAddressValueType keeps each of these static value-type fields at one address for the
    /// field's whole lifetime, so an address handed to native code stays valid.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.ao moduleObjectA;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.ao moduleObjectB;
    /// <summary>
    /// This field is the once-only latch for OnDomainUnload. Interlocked.Exchange writes 1 and
    /// returns the old value, so only a caller that sees 0 goes on to the unload work.
    /// ResetDomainUnloadHandled puts it back to 0, after which one more unload pass could run.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int domainUnloadHandled;
    /// <summary>
    /// In the methods here, this field and the other Progress.State fields are only ever set back
    /// to default, each by its own Reset method.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State initializationProgress;
    /// <summary>
    /// ResetInitializationFlag clears this flag, and no method here sets it to true.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool initializationFlag;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State nativeProgress;
    /// <summary>
    /// This field gates OnDomainUnload. While it is 0 the handler returns without touching
    /// domainUnloadHandled or the count ma, so an unload event raised in that state changes
    /// nothing. ResetDomainUnloadRegistered sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int domainUnloadRegistered;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State processProgress;
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State appDomainProgress;

    /// <summary>
    /// Declarations that carry DllImport bind to VelraTixNative.dll with the calling convention
    /// they state. Under ThisCall the first pointer argument is passed as the instance pointer, so
    /// p0 must point at an object of the native type named. SetLastError = true makes the runtime
    /// capture the thread's last error after each call, where Marshal.GetLastWin32Error can read
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int xm(CWinThread* p0, tagMSG* p1);
    /// <summary>
    /// Declarations without DllImport are marked only MethodImplOptions.Unmanaged with PreserveSig,
    /// so they name no library or calling convention here. PreserveSig keeps the signature exactly
    /// as written.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xn(CTranslatableStrings* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void xo();
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ILivePlayer* xp();
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MAINTAIN_STATE2* xq(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);
    /// <summary>
    /// The U1 return marshalling reads a single byte as the bool. Default Boolean marshalling would
    /// read a 4-byte value, so stray upper bytes could read as true. The same one-byte form appears
    /// on the other bool parameters and returns in this class.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern bool xr();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AppendFileName(ATL.ap* p0, char* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* xs(ATL.ap* p0, CRSModule.EModule p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xt(RSConfig* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xu(RSConfig* p0, CRSModule* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xv(RSConfig* p0, CRSModule* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int xw(CWinApp* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xx(CWinApp* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWinApp* xy(CWinApp* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* xz(ATL.l* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* ya(std.k* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.exception* yb(std.exception* p0, std.exception* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yc(std.k* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yd(ATL.ap* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ye(std.exception* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yf(void* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool yg(ATL.l* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.k* yh(std.k* p0, sbyte* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe std.m* yi(std.m* p0, std.m* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yj(std.m* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* yk(std.m* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yl(ATL.l* p0, char* p1, int p2, char* p3, int p4);
    /// <summary>
    /// ym, aaf, zk and aat are overloaded by parameter type. C# picks a declaration from the static
    /// types of the arguments, so a call written with a char* instead of an sbyte* selects a
    /// different declaration. ControlSetSkin passes char* IDs and so uses the char* form of aaf.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* ym(ATL.ap* p0, ATL.IAtlStringMgr* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* yn(ATL.ap* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();
    /// <summary>
    /// yo takes an archive, a buffer and a byte count, and returns a count. SerializePlayerControls
    /// treats any return other than the count it asked for as an error. On its other branch it
    /// calls yp with the same three arguments, and yp returns nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint yo(CArchive* p0, void* p1, uint p2);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yp(CArchive* p0, void* p1, uint p2);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CPlex* yq(CPlex** p0, uint p1, uint p2);
    /// <summary>
    /// calloc and _recalloc supply the heap buffers in AllocateConvertBuffer. free, imported from
    /// the same library, releases them in AllocateConvertBuffer and ReleaseConvertBuffer, so a
    /// block always goes back to the free of the runtime that allocated it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* calloc(uint p0, uint p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _recalloc(void* p0, uint p1, uint p2);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint yr(CArchive* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ys(CArchive* p0, uint p1);
    /// <summary>
    /// ListRemoveAll passes the block chain pointer to yt and zeroes the field only after the call,
    /// so the chain is handed over before its address is overwritten.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yt(CPlex* p0);
    /// <summary>
    /// ThrowLastError and ConvertWideToMultiByte both call this declaration to read the error code
    /// right after the failing step.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();
    /// <summary>
    /// ConvertWideToMultiByte calls this up to three times. The first call converts into a buffer
    /// sized by a guess. The second passes a null buffer and size 0 to learn the byte count needed,
    /// and the third converts into a buffer of that size. A return of zero means failure. Because
    /// the input length includes the terminator, the output count includes the terminating zero
    /// byte as well.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int lstrlenW(char* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResetEvent(void* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* yu(ATL.ap* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* yv(RSConfigKey* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* yw(ATL.ap* p0);
    /// <summary>
    /// yx, yy, yz, za and zb are used by CoreLoadSettings and CoreStoreSettings. The load side gets
    /// pointers into the core (yz) or return values (za, zb). The store side gets the plain values,
    /// except the CPoint and CSize, which are passed by address in both directions.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yx(CPoint* p0, int p1, CSize* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void yy(int p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yz(CPoint* p0, int* p1, CSize* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern bool za();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int zb();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zc(CGlobalPlayerVideoDlg* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zd(CGlobalPlayerVideoDlg* p0, CWnd* p1);
    /// <summary>
    /// ControlShow calls ze with 1 to show and 0 to hide, once for each of the two windows a player
    /// control holds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ze(CWnd* p0, int p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* SetParent(HWND__* p0, HWND__* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zf(CGlobalPlayerVideoDlg* p0, CPoint p1, int p2, CSize p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zg(CGlobalPlayerVideoDlg* p0, ISkinParser* p1, char* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CGlobalPlayerVideoDlg* zh(CGlobalPlayerVideoDlg* p0, CWnd* p1, IGlobalPlayerPlayerController* p2);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* zi(HWND__* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SmartAddBackSlash(ATL.ap* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* zj(ATL.ap* p0, CRSModule.EModule p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CLivePlayDownloadAdapter* zk(CLivePlayDownloadAdapter* p0, boost.bq* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* ym(ATL.ap* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CLivePlayDownloadAdapter* zk(CLivePlayDownloadAdapter* p0, boost.bn* p1, boost.bp* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* zl(ATL.ap* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetLocalTime(_SYSTEMTIME* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zn(CGlobalPlayerVideoDlg* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zo(CGlobalPlayerVideoDlg* p0, ATL.ap* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zp(ATL.ap* p0, ATL.ap* p1, ATL.ap* p2, ATL.ap* p3, ATL.ap* p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* zq(CGlobalPlayerVideoDlg* p0);
    /// <summary>
    /// ControlShow calls zr before each ze call, with the window stored at the control's offset 68
    /// as the second argument, four zero coordinates and the flag value 3.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zr(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zs(CGlobalPlayerVideoDlg* p0, IGlobalPlayerPlaylist* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zt(CGlobalPlayerVideoDlg* p0, int p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WaitForSingleObject(void* p0, uint p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zu(CGlobalPlayerVideoDlg* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zv(CGlobalPlayerVideoDlg* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);
    /// <summary>
    /// zw gets the video dialog plus pointers to the core's CPoint at 160, int at 168 and CSize at
    /// 172. CoreLoadSettings fills these same three fields through yz.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zw(CGlobalPlayerVideoDlg* p0, CPoint* p1, int* p2, CSize* p3);
    /// <summary>
    /// SubscribeConfigListener drives zx, zy, zz and aaa. Subscribing calls aaa and then zz, and
    /// unsubscribing calls zy and then zx. Each call gets the listener address at offset 12 of a
    /// core object.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zx(IRSConfigListener* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zy(IRSConfigListener* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zz(IRSConfigListener* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaa(IRSConfigListener* p0);
    /// <summary>
    /// InitModuleConfig calls aab after aac and passes both pointers through unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aab(RSConfig* p0, CRSModule* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe RSConfig* aac();
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aad();
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetEvent(void* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int IsWindow(HWND__* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* ym(ATL.ap* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aae(ATL.ap* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* ym(ATL.ap* p0, ATL.ap* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* aaf(ATL.ap* p0, ATL.ap* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aag(ATL.l* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* aaf(ATL.ap* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ap* ym(ATL.ap* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aah(StopWatch* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe StopWatch* aai(StopWatch* p0, ATL.ap* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);
    /// <summary>
    /// CoreSaveSettings reaches aaj for each player control through ControlRefreshDialog. aak
    /// attaches a video window and is reached only when the control's dialog pointer is nonzero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaj(CGlobalPlayerSharedPlaybackControlDlg* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aak(CGlobalPlayerSharedPlaybackControlDlg* p0, IVideoWindow* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aal(CGlobalPlayerOsciDlg* p0, ISkinParser* p1, char* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aam(CGlobalPlayerSharedPlaybackControlDlg* p0, ISkinParser* p1, char* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aan(CGlobalPlayerOsciDlg* p0, COsciDataBuffer* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe COsciDataBuffer* aao(COsciDataBuffer* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CGlobalPlayerOsciDlg* aap(CGlobalPlayerOsciDlg* p0, CWnd* p1, IGlobalPlayerPlayerController* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CGlobalPlayerSharedPlaybackControlDlg* aaq(CGlobalPlayerSharedPlaybackControlDlg* p0, CWnd* p1, IGlobalPlayerPlayerController* p2);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxFindResourceHandle(char* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aar(CMutex* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe CMutex* aas(CMutex* p0, int p1, char* p2, _SECURITY_ATTRIBUTES* p3);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aat(string p0, System.Exception p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aat(string p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aau();
    /// <summary>
    /// CleanupAfterFailure passes the exception that started the cleanup as the first argument. The
    /// second is the exception raised by the cleanup itself, or null for a throw that is not an
    /// Exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aav(System.Exception p0, System.Exception p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void aaw(System.EventHandler p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.l* aay(ATL.l* p0, ATL.IAtlStringMgr* p1);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aaz(ATL.l* p0);
    [System.Runtime.InteropServices.DllImport("VelraTixNative.dll", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aba(char* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe bool WriteMiniDump(_EXCEPTION_POINTERS* p0, ATL.ap* p1, _MINIDUMP_TYPE p2);

    /// <summary>
    /// DllQueryReady and DllInitialize always report true, DllPreTranslateMessage and
    /// DllProcessCommandLine always return 0, and DllGetTabComponent returns null. None of these
    /// hooks reads its arguments, and the activation and setting hooks have empty bodies.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DllQueryReady(ITormeraDll* p) {
        bool result = true;
        return result;
    }
    internal static unsafe void DllOnActivate(ITormeraDll* p) {
    }
    internal static unsafe void DllOnDeactivate(ITormeraDll* p) {
    }
    internal static unsafe ITormeraTabComponent* DllGetTabComponent(ITormeraDll* p) {
        ITormeraTabComponent* component = null;
        return component;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DllInitialize(ITormeraDll* p, ITormeraManager* tormeraManager, CTranslatableStrings* strings) {
        bool result = true;
        return result;
    }
    internal static unsafe int DllPreTranslateMessage(ITormeraDll* p, tagMSG* pMsg) {
        int result = 0;
        return result;
    }
    internal static unsafe int DllProcessCommandLine(ITormeraDll* p, CStringArray* @params, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bInitiatedByOtherAppInstance) {
        int result = 0;
        return result;
    }
    internal static unsafe void DllSetOnlyInternetUsage(ITormeraDll* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bOnlyInternetUsage) {
    }
    internal static unsafe void DllSetFullScreen(ITormeraDll* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fullScreen) {
    }
    /// <summary>
    /// The result of nu is returned unchanged, and p is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* AppGetMessageMap(CGlobalPlayerApp* p) {
        AFX_MSGMAP* messageMap = nu();
        return messageMap;
    }
    /// <summary>
    /// A C# pointer cast moves no address, so xx receives p itself as a CWinApp*. This works only
    /// if the CWinApp part starts at offset 0 of the app object. AppInitInstance makes the same
    /// cast for xw.
    /// </summary>
    internal static unsafe void AppDestroy(CGlobalPlayerApp* p) {
        xx((CWinApp*)p);
    }
    /// <summary>
    /// The int that xw returns is dropped, so AppInitInstance reports 1 whatever xw returns.
    /// </summary>
    internal static unsafe int AppInitInstance(CGlobalPlayerApp* p) {
        xw((CWinApp*)p);
        int result = 1;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AppForwardToCore(CGlobalPlayerApp* p) {
        // The offset -164 + 168 nets to +4, so rd gets the int stored four bytes past p. The
        // method returns true whatever rd does.
        rd(*(int*)((nint)p - 164 + 168));
        bool result = true;
        return result;
    }
    internal static unsafe void AppSubscribeConfig(CGlobalPlayerApp* p) {
        // This always subscribes, so the unsubscribe branch of SubscribeConfigListener is not
        // reached from here.
        SubscribeConfigListener(true);
    }
    /// <summary>
    /// po, pp and xo run in that order, and po's return value is dropped. Exit always reports 0.
    /// </summary>
    internal static unsafe int AppExitInstance(CGlobalPlayerApp* p) {
        po();
        pp();
        xo();
        int result = 0;
        return result;
    }
    internal static unsafe void AppSetFullScreen(CGlobalPlayerApp* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fullScreen) {
    }
    /// <summary>
    /// An empty shared_count holds a null counter and releases nothing. Otherwise ow drops one
    /// reference.
    /// </summary>
    /// <summary>
    /// aac runs first, and its result is not used before the module configuration is set up.
    /// </summary>
    internal static unsafe void InitModuleConfig(RSConfig* pConfig, CRSModule* pModuleInfo) {
        // Both arguments go to aab untouched. Neither is inspected here, so a null passes straight
        // through.
        aac();
        aab(pConfig, pModuleInfo);
    }
    /// <summary>
    /// Subscribing and unsubscribing take the core from different places: the true branch asks po
    /// for it, and the false branch uses the stored ie. Each listener address is the core plus 12,
    /// or 0 when the core is null, so a missing core yields a null listener rather than address 12.
    /// With a core at 0x1000, both calls receive 0x100C.
    /// </summary>
    internal static unsafe void SubscribeConfigListener([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bSubscribe) {
        CGlobalPlayerCore* core = po();
        if (bSubscribe) {
            nint firstListener;
            if (core != null) {
                firstListener = (nint)core + 12;
            } else {
                firstListener = 0;
            }
            // aaa and then zz receive the same listener address, computed twice from the same
            // core. Both registrations therefore concern the one subobject at offset 12.
            aaa((IRSConfigListener*)firstListener);
            nint secondListener;
            if (core != null) {
                secondListener = (nint)core + 12;
            } else {
                secondListener = 0;
            }
            zz((IRSConfigListener*)secondListener);
        } else {
            nint firstListener;
            if (ie != null) {
                firstListener = (nint)ie + 12;
            } else {
                firstListener = 0;
            }
            zy((IRSConfigListener*)firstListener);
            nint secondListener;
            if (ie != null) {
                secondListener = (nint)ie + 12;
            } else {
                secondListener = 0;
            }
            zx((IRSConfigListener*)secondListener);
        }
    }
    /// <summary>
    /// The core's control list starts at offset 20, and its head position sits at offset 4 within
    /// that list, hence 20 + 4. Each node's first word links to the next node, and its word at
    /// offset 8 holds the control. The next link is read before the control is refreshed. A null
    /// head, as ListRemoveAll leaves it, skips the loop. Pointers here occupy 4 bytes, which is why
    /// the offsets step by 4.
    /// </summary>
    internal static unsafe void CoreSaveSettings(CGlobalPlayerCore* p) {
        __POSITION* position = *(__POSITION**)((nint)p + 20 + 4);
        while (position != null) {
            n.CNode* node = (n.CNode*)position;
            position = *(__POSITION**)node;
            CGlobalPlayerPlayerControl* control = *(CGlobalPlayerPlayerControl**)((nint)node + 8);
            ControlRefreshDialog(control);
        }
        // A zero at offset 116 means there is no video dialog, and the geometry fields keep
        // whatever they held. zw gets pointers to the exact fields CoreStoreSettings reads next,
        // so anything zw writes there is what gets stored. Swapping the two steps would store the
        // older values.
        if (*(int*)((nint)p + 116) != 0) {
            zw(*(CGlobalPlayerVideoDlg**)((nint)p + 116), (CPoint*)((nint)p + 160), (int*)((nint)p + 168), (CSize*)((nint)p + 172));
        }
        CoreStoreSettings(p);
    }
    /// <summary>
    /// The int at offset 180 is a GCHandle whose target is the List of SharedControls, and the
    /// handle is rebuilt from that int on each call. Every entry receives the same snapshot: volume
    /// from 68, the stop and pause flags from bytes 85 and 86, mute from byte 72, and the position
    /// percentage from 76. A byte counts as true when nonzero. An empty list does nothing. Adding
    /// or removing entries from inside one of these setters would make the enumerator throw
    /// InvalidOperationException on the next MoveNext.
    /// </summary>
    internal static unsafe void CoreUpdateSharedControls(CGlobalPlayerCore* p) {
        GlobalPlayer.SharedControls controls;
        System.Collections.Generic.List<GlobalPlayer.SharedControls> list;
        nint listPtr = new System.IntPtr(*(int*)((nint)p + 180));
        System.Collections.Generic.List<GlobalPlayer.SharedControls>.Enumerator enumerator;
        System.Runtime.InteropServices.GCHandle listHandle = (System.Runtime.InteropServices.GCHandle)listPtr;
        list = (System.Collections.Generic.List<GlobalPlayer.SharedControls>)listHandle.Target;
        enumerator = list.GetEnumerator();
        while (enumerator.MoveNext()) {
            controls = enumerator.Current;
            controls.Volume = *(int*)((nint)p + 68);
            controls.StopEnabled = *(byte*)((nint)p + 85) != 0;
            controls.PauseEnabled = *(byte*)((nint)p + 86) != 0;
            controls.Muted = *(byte*)((nint)p + 72) != 0;
            controls.SetPositionPercent(*(int*)((nint)p + 76));
        }
    }
    internal static unsafe void CoreSetActiveControl(CGlobalPlayerCore* p, CGlobalPlayerPlayerControl* pNewActiveControl) {
        // The call does nothing when the new control is already the one at offset 124 or equals
        // the pointer at 136. This covers null as well. With 124 holding 0, passing null returns
        // at once. With a control at 124 and a nonzero 136, null passes both checks, the old
        // control is deactivated, and the slot is cleared.
        if ((nint)pNewActiveControl == *(int*)((nint)p + 136) || (nint)pNewActiveControl == *(int*)((nint)p + 124)) {
            return;
        }
        // The control previously held at offset 124 is told to deactivate before its slot is
        // given to the new control.
        if (*(int*)((nint)p + 124) != 0) {
            up(*(CGlobalPlayerPlayerControl**)((nint)p + 124), false);
        }
        *(CGlobalPlayerPlayerControl**)((nint)p + 124) = pNewActiveControl;
        // Byte 192 marks that a SharedControls object, held through the handle at 188, is the
        // active one. Activating a native control withdraws that: the shared control's
        // ActiveControl goes false and the byte is cleared, so native and shared activation are
        // not flagged at the same time. The handle's target is left in place.
        if (*(byte*)((nint)p + 192) != 0) {
            nint activePtr = new System.IntPtr(*(int*)((nint)p + 188));
            System.Runtime.InteropServices.GCHandle active = (System.Runtime.InteropServices.GCHandle)activePtr;
            ((GlobalPlayer.SharedControls)active.Target).ActiveControl = false;
        }
        *(sbyte*)((nint)p + 192) = 0;
    }
    internal static unsafe void CoreShowVideo(CGlobalPlayerCore* p) {
        // The dialog pointer at offset 116 is passed exactly as stored.
        zu(*(CGlobalPlayerVideoDlg**)((nint)p + 116), true);
    }
    /// <summary>
    /// Shared-control callbacks receive a pointer 16 bytes into the core, so subtracting 16 returns
    /// to the core's start before qe is called. The other SharedControls overloads make the same
    /// adjustment. The double is truncated toward zero: 42.9 seeks to 42, and -0.7 seeks to 0. qe's
    /// result is dropped.
    /// </summary>
    internal static unsafe void CoreSeekFromShared(CGlobalPlayerCore* p, double value) {
        qe((CGlobalPlayerCore*)((nint)p - 16), (int)value);
    }
    internal static unsafe void CoreAddSharedControls(CGlobalPlayerCore* p, GlobalPlayer.SharedControls sc) {
        // Relative to p, the list handle is at -16 + 180 = 164. List.Add does not check for
        // duplicates, so an object added twice is updated twice and needs two removals. The update
        // right after the add pushes the current volume, flags and position to every entry,
        // including the new one.
        nint listPtr = new System.IntPtr(*(int*)((nint)p - 16 + 180));
        System.Runtime.InteropServices.GCHandle listHandle = (System.Runtime.InteropServices.GCHandle)listPtr;
        ((System.Collections.Generic.List<GlobalPlayer.SharedControls>)listHandle.Target).Add(sc);
        CoreUpdateSharedControls((CGlobalPlayerCore*)((nint)p - 16));
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CoreRemoveSharedControls(CGlobalPlayerCore* p, GlobalPlayer.SharedControls sc) {
        bool removed;
        nint listPtr = new System.IntPtr(*(int*)((nint)p - 16 + 180));
        System.Runtime.InteropServices.GCHandle listHandle = (System.Runtime.InteropServices.GCHandle)listPtr;
        removed = ((System.Collections.Generic.List<GlobalPlayer.SharedControls>)listHandle.Target).Remove(sc);
        return removed;
    }
    /// <summary>
    /// Unlike the SharedControls overloads, this reads offset 184 straight from p with no -16 step,
    /// so p must be the core's start. The returned factory is whatever the handle holds, null
    /// included.
    /// </summary>
    internal static unsafe GlobalPlayer.ISharedControlsFactory CoreGetSharedControlsFactory(CGlobalPlayerCore* p) {
        GlobalPlayer.ISharedControlsFactory factory;
        nint factoryPtr = new System.IntPtr(*(int*)((nint)p + 184));
        System.Runtime.InteropServices.GCHandle factoryHandle = (System.Runtime.InteropServices.GCHandle)factoryPtr;
        factory = (GlobalPlayer.ISharedControlsFactory)factoryHandle.Target;
        return factory;
    }
    internal static unsafe void CoreSetActiveControl(CGlobalPlayerCore* p, GlobalPlayer.SharedControls sc) {
        // The early return fires only when a shared control is already flagged active and that
        // control is sc. When byte 192 is 0, the method runs in full even if the handle still
        // targets sc from an earlier activation. That is exactly the state the native-control
        // overload of CoreSetActiveControl leaves behind.
        if (*(byte*)((nint)p - 16 + 192) != 0) {
            nint currentPtr = new System.IntPtr(*(int*)((nint)p - 16 + 188));
            System.Runtime.InteropServices.GCHandle current = (System.Runtime.InteropServices.GCHandle)currentPtr;
            if ((object)sc == current.Target) {
                return;
            }
        }
        *(sbyte*)((nint)p - 16 + 192) = 1;
        if (*(int*)((nint)p - 16 + 124) != 0) {
            up(*(CGlobalPlayerPlayerControl**)((nint)p - 16 + 124), false);
        }
        if (*(int*)((nint)p - 16 + 128) != 0) {
            up(*(CGlobalPlayerPlayerControl**)((nint)p - 16 + 128), false);
        }
        *(int*)((nint)p - 16 + 124) = 0;
        *(int*)((nint)p - 16 + 128) = 0;
        // The previous shared control is told to deactivate only when there is one and it differs
        // from sc. Reactivating the object still held as target leaves its ActiveControl
        // untouched. The handle at 188 is read afresh three times here, and each read yields the
        // same target.
        nint previousPtr = new System.IntPtr(*(int*)((nint)p - 16 + 188));
        System.Runtime.InteropServices.GCHandle previous = (System.Runtime.InteropServices.GCHandle)previousPtr;
        if (previous.Target != null) {
            nint comparePtr = new System.IntPtr(*(int*)((nint)p - 16 + 188));
            System.Runtime.InteropServices.GCHandle compare = (System.Runtime.InteropServices.GCHandle)comparePtr;
            if ((object)sc != compare.Target) {
                nint deactivatePtr = new System.IntPtr(*(int*)((nint)p - 16 + 188));
                System.Runtime.InteropServices.GCHandle deactivate = (System.Runtime.InteropServices.GCHandle)deactivatePtr;
                ((GlobalPlayer.SharedControls)deactivate.Target).ActiveControl = false;
            }
        }
        // The existing handle at 188 is retargeted rather than a new one allocated, so that handle
        // must already exist. sc's own ActiveControl is not set in this method.
        bu* activeField = (bu*)((nint)p - 16 + 188);
        nint activePtr = new System.IntPtr(*(int*)activeField);
        System.Runtime.InteropServices.GCHandle active = (System.Runtime.InteropServices.GCHandle)activePtr;
        active.Target = sc;
    }
    /// <summary>
    /// CoreLoadSettings fills this same field from zb, and CoreStoreSettings passes it to yy.
    /// </summary>
    internal static unsafe int CoreGetVolume(CGlobalPlayerCore* p) {
        int volume = *(int*)((nint)p + 68);
        return volume;
    }
    /// <summary>
    /// The shared_count is the second 4-byte word, at offset 4, and the first word is not read.
    /// Neither word is cleared after ow, so each object must be released once. The overloads for
    /// bo, bp and bq below have the same layout and body.
    /// </summary>
    internal static unsafe void ReleaseSharedPtr(boost.bn* p) {
        boost.detail.shared_count* count = (boost.detail.shared_count*)((nint)p + 4);
        if (*(int*)count != 0) {
            ow(*(int*)count);
        }
    }
    internal static unsafe void ReleaseSharedPtr(boost.bo* p) {
        boost.detail.shared_count* count = (boost.detail.shared_count*)((nint)p + 4);
        if (*(int*)count != 0) {
            ow(*(int*)count);
        }
    }
    internal static unsafe void ReleaseSharedPtr(boost.bp* p) {
        boost.detail.shared_count* count = (boost.detail.shared_count*)((nint)p + 4);
        if (*(int*)count != 0) {
            ow(*(int*)count);
        }
    }
    internal static unsafe void ReleaseSharedPtr(boost.bq* p) {
        boost.detail.shared_count* count = (boost.detail.shared_count*)((nint)p + 4);
        if (*(int*)count != 0) {
            ow(*(int*)count);
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CoreGetFirstStateFlag(CGlobalPlayerCore* p) {
        bool flag = *(byte*)((nint)p + 132) != 0;
        return flag;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CoreGetSecondStateFlag(CGlobalPlayerCore* p) {
        bool flag = *(byte*)((nint)p + 133) != 0;
        return flag;
    }
    /// <summary>
    /// Loading writes the volume at 68 from zb and the mute byte at 72 from za, then hands yz
    /// pointers to the window geometry. The CPoint occupies bytes 160 to 167 as two 4-byte ints,
    /// which is why the int follows at 168 and the CSize at 172.
    /// </summary>
    internal static unsafe void CoreLoadSettings(CGlobalPlayerCore* p) {
        *(int*)((nint)p + 68) = zb();
        *(bool*)((nint)p + 72) = za();
        yz((CPoint*)((nint)p + 160), (int*)((nint)p + 168), (CSize*)((nint)p + 172));
    }
    /// <summary>
    /// The store mirrors the load, except that the int at 168 goes to yx by value, while yz
    /// received it by address. The mute byte becomes a bool again by a nonzero test, matching how
    /// the other readers treat it.
    /// </summary>
    internal static unsafe void CoreStoreSettings(CGlobalPlayerCore* p) {
        yy(*(int*)((nint)p + 68), *(byte*)((nint)p + 72) != 0);
        yx((CPoint*)((nint)p + 160), *(int*)((nint)p + 168), (CSize*)((nint)p + 172));
    }
    internal static unsafe void CoreRefresh(CGlobalPlayerCore* p) {
    }
    /// <summary>
    /// p is 4 bytes into the core, so -4 + 148 writes the core's field at 148, which is p + 144.
    /// The player previously stored there is neither checked nor released.
    /// </summary>
    internal static unsafe void CoreSetPlayer(CGlobalPlayerCore* p, ITormeraPlayer* pTormeraPlayer) {
        *(ITormeraPlayer**)((nint)p - 4 + 148) = pTormeraPlayer;
    }
    /// <summary>
    /// The first word holds a GCHandle as an int, which is rebuilt, freed and then zeroed. Because
    /// of the zero, a second call fails at the conversion, since a GCHandle cannot be built from
    /// IntPtr.Zero, rather than freeing a stale value. The bt, bu and bz overloads behave the same
    /// way.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(bs* p) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)p = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(bt* p) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)p = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(bu* p) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)p = 0;
    }
    /// <summary>
    /// A buffer pointer equal to p + 4 means the inline fixed buffer is in use, and it is not
    /// freed. Any other value came from the heap branches of AllocateConvertBuffer.
    /// </summary>
    internal static unsafe void ReleaseConvertBuffer(ATL.bv* p) {
        sbyte* buffer = *(sbyte**)p;
        if ((nint)buffer != (nint)p + 4) {
            free(buffer);
        }
    }
    /// <summary>
    /// A null source stores 0 as the buffer pointer and converts nothing. Otherwise the first
    /// attempt sizes the buffer at 4 bytes per UTF-16 unit, terminator included. "abc" gives
    /// lengthW 4 and length 16, which fits the 128-byte inline buffer. Forty characters give 41 * 4
    /// = 164 bytes and a heap block.
    /// </summary>
    internal static unsafe void ConvertWideToMultiByte(ATL.bv* p, char* psz, uint nConvertCodePage) {
        if (psz == null) {
            *(int*)p = 0;
        } else {
            int lengthW = lstrlenW(psz) + 1;
            int length = lengthW * 4;
            AllocateConvertBuffer((sbyte**)p, length, (sbyte*)((nint)p + 4), 128);
            bool failed = 0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, lengthW, *(sbyte**)p, length, null, null);
            // Only error 122 leads to a second attempt. The size query with a null buffer returns
            // the exact byte count, the buffer is resized to it, and the conversion runs once
            // more. Any other failure, or a failed retry, goes to ThrowLastError, which throws.
            if (failed && GetLastError() == 122u) {
                length = WideCharToMultiByte(nConvertCodePage, 0u, psz, lengthW, null, 0, null, null);
                AllocateConvertBuffer((sbyte**)p, length, (sbyte*)((nint)p + 4), 128);
                failed = 0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, lengthW, *(sbyte**)p, length, null, null);
            }
            if (failed) {
                ThrowLastError();
            }
        }
    }
    /// <summary>
    /// Offset 4 is the head position that CoreSaveSettings walks as 20 + 4, so zeroing it makes
    /// later walks see an empty list. The plex pointer at 20 is passed to yt before being zeroed.
    /// The control pointers stored in the nodes are not visited.
    /// </summary>
    internal static unsafe void ListRemoveAll(n* p) {
        *(int*)((nint)p + 12) = 0;
        *(int*)((nint)p + 16) = 0;
        *(int*)((nint)p + 8) = 0;
        *(int*)((nint)p + 4) = 0;
        yt(*(CPlex**)((nint)p + 20));
        *(int*)((nint)p + 20) = 0;
    }
    /// <summary>
    /// All three argument checks throw through ThrowHResult with the same code. A negative length
    /// is rejected before any allocation happens.
    /// </summary>
    internal static unsafe void AllocateConvertBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength) {
        if (ppBuff == null) {
            ThrowHResult(-2147024809);
        }
        if (nLength < 0) {
            ThrowHResult(-2147024809);
        }
        if (pszFixedBuffer == null) {
            ThrowHResult(-2147024809);
        }
        // There are four cases, set by where the buffer sits now and whether the new length
        // exceeds the inline size. Heap and large: _recalloc resizes, and on failure the old block
        // stays in *ppBuff, so ReleaseConvertBuffer can still free it. Heap and small: the block
        // is freed and the inline buffer reused. Inline and large: calloc makes a zeroed block.
        // Inline and small: the inline buffer stays. A length exactly equal to nFixedBufferLength,
        // such as 128, stays inline.
        if (*ppBuff != pszFixedBuffer) {
            if (nLength > nFixedBufferLength) {
                sbyte* reallocated = (sbyte*)_recalloc(*ppBuff, (uint)nLength, 1u);
                if (reallocated == null) {
                    ThrowHResult(-2147024882);
                }
                *ppBuff = reallocated;
            } else {
                free(*ppBuff);
                *ppBuff = pszFixedBuffer;
            }
        } else if (nLength > nFixedBufferLength) {
            *ppBuff = (sbyte*)calloc((uint)nLength, 1u);
        } else {
            *ppBuff = pszFixedBuffer;
        }
        // This catches a null from calloc, which the branches above do not test. It reports the
        // failure with the code that ThrowHResult maps to AfxThrowMemoryException.
        if (*ppBuff == null) {
            ThrowHResult(-2147024882);
        }
    }
    internal static unsafe void SerializePlayerControls(CArchive* ar, CGlobalPlayerPlayerControl** pElements, int nCount) {
        // A null array is accepted only with a count of 0, in which case neither loop runs.
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }
        // Bit 0 of the int at offset 24 of the archive picks the direction. When the bit is clear
        // the pointers go to yp, and when it is set yo fills the array. Each element is copied as
        // a raw 4-byte pointer value.
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            uint remaining = (uint)nCount;
            CGlobalPlayerPlayerControl** cursor = pElements;
            while (remaining > 0u) {
                // A chunk holds at most 536870911 elements, so chunk * 4 is at most 2147483644 and
                // fits in a signed int for the cursor step. For nCount 3 there is one chunk of 12
                // bytes. A negative nCount becomes a large unsigned count when cast (-1 becomes
                // 4294967295) and is processed in chunks.
                uint chunk = remaining < 536870911u ? remaining : 536870911u;
                yp(ar, cursor, chunk * 4u);
                remaining = remaining - chunk;
                cursor = (CGlobalPlayerPlayerControl**)((nint)cursor + (int)(chunk * 4u));
            }
        } else {
            uint remaining = (uint)nCount;
            CGlobalPlayerPlayerControl** cursor = pElements;
            while (remaining > 0u) {
                uint chunk = remaining < 536870911u ? remaining : 536870911u;
                uint bytesExpected = chunk * 4u;
                uint bytesRead = yo(ar, cursor, bytesExpected);
                // A short read throws from inside the loop. Elements from earlier chunks stay
                // filled, and the rest keep their old values.
                if (bytesRead != bytesExpected) {
                    AfxThrowArchiveException(3, null);
                }
                remaining = remaining - chunk;
                cursor = (CGlobalPlayerPlayerControl**)((nint)cursor + (int)(chunk * 4u));
            }
        }
    }
    internal static unsafe void ObjectCheck(CObject* p) {
    }
    /// <summary>
    /// An error of 0, or one that reads as zero or negative when taken as an int, is used
    /// unchanged. A positive code keeps its low 16 bits and has 458752 (0x70000) and the top bit
    /// added. Error 5 becomes 2147942405, which is -2147024891 as an int. Error 14 becomes
    /// -2147024882, which ThrowHResult turns into a memory exception, and error 0 reaches
    /// AfxThrowOleException as 0.
    /// </summary>
    internal static void ThrowLastError() {
        uint error = GetLastError();
        uint hresult;
        if ((int)error <= 0) {
            hresult = error;
        } else {
            hresult = error & 65535u | 458752u | 2147483648u;
        }
        ThrowHResult((int)hresult);
    }
    internal static unsafe void FreeMemory(void* p) {
        delete(p);
    }
    /// <summary>
    /// One code is singled out for AfxThrowMemoryException. Every other value, including 0 and
    /// positive ones, goes to AfxThrowOleException.
    /// </summary>
    internal static void ThrowHResult(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }
    /// <summary>
    /// Each playlist wrapper keeps a GCHandle in its word at offset 4 and rebuilds it on every
    /// call, so the next call sees any target stored by PlaylistSetPlayList. A handle with no
    /// target makes the interface call throw NullReferenceException. These wrappers catch nothing,
    /// so exceptions from the IPlayList implementation reach the caller.
    /// </summary>
    internal static unsafe int PlaylistGetItemCount(GlobalPlayer.CWrapperPlaylist* p) {
        int count;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        count = ((GlobalPlayer.IPlayList)playList.Target).GetItemCount();
        return count;
    }
    internal static unsafe int PlaylistGetCurrentSelectedItem(GlobalPlayer.CWrapperPlaylist* p) {
        int item;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        item = ((GlobalPlayer.IPlayList)playList.Target).GetCurrentSelectedItem();
        return item;
    }
    internal static unsafe void PlaylistSetCurrentItem(GlobalPlayer.CWrapperPlaylist* p, int iItem) {
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        ((GlobalPlayer.IPlayList)playList.Target).SetCurrentItem(iItem);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlaylistPlayItem(GlobalPlayer.CWrapperPlaylist* p, int iItem) {
        bool result;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        result = ((GlobalPlayer.IPlayList)playList.Target).PlayItem(iItem);
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlaylistPrevTrack(GlobalPlayer.CWrapperPlaylist* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShuffle, int* iPrevItem) {
        bool result;
        int prevItem = 0;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        result = ((GlobalPlayer.IPlayList)playList.Target).PrevTrack(bShuffle, ref prevItem);
        *iPrevItem = prevItem;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlaylistNextTrack(GlobalPlayer.CWrapperPlaylist* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShuffle, int* iNextItem) {
        bool result;
        int nextItem = 0;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        result = ((GlobalPlayer.IPlayList)playList.Target).NextTrack(bShuffle, ref nextItem);
        *iNextItem = nextItem;
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlaylistCanPlayItem(GlobalPlayer.CWrapperPlaylist* p, int iItem) {
        bool result;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        result = ((GlobalPlayer.IPlayList)playList.Target).CanPlayItem(iItem);
        return result;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PlaylistCanPauseItem(GlobalPlayer.CWrapperPlaylist* p, int iItem) {
        bool result;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        result = ((GlobalPlayer.IPlayList)playList.Target).CanPauseItem(iItem);
        return result;
    }
    internal static unsafe int PlaylistGetCurrentPlayingItem(GlobalPlayer.CWrapperPlaylist* p) {
        int item;
        nint playListPtr = new System.IntPtr(*(int*)((nint)p + 4));
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        item = ((GlobalPlayer.IPlayList)playList.Target).GetCurrentPlayingItem();
        return item;
    }
    /// <summary>
    /// The existing handle is retargeted, so it must have been allocated earlier, and
    /// FreeHandle(bz*) releases it.
    /// </summary>
    internal static unsafe void PlaylistSetPlayList(GlobalPlayer.CWrapperPlaylist* p, GlobalPlayer.IPlayList PlayList) {
        bz* playListField = (bz*)((nint)p + 4);
        nint playListPtr = new System.IntPtr(*(int*)playListField);
        System.Runtime.InteropServices.GCHandle playList = (System.Runtime.InteropServices.GCHandle)playListPtr;
        playList.Target = PlayList;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(bz* p) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)p = 0;
    }
    /// <summary>
    /// The player control fields used below are: dialog at 4, osci buffer at 8, video window at 12,
    /// the window passed to zr at 68, listener at 72, playlist at 76, skin parser at 84, skin IDs
    /// at 88 and 92, core at 96, shuffle byte at 100, and flag bytes at 101 and 124.
    /// </summary>
    internal static unsafe void ControlSetShuffle(CGlobalPlayerPlayerControl* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShuffle) {
        *(bool*)((nint)p + 100) = bShuffle;
    }
    internal static unsafe void ControlSetVolume(CGlobalPlayerPlayerControl* p, int iVolumeLevel) {
        // Volume, seek, fullscreen and file-complete requests all go to the core pointer at 96.
        // None of these wrappers tests that pointer for null.
        qf(*(CGlobalPlayerCore**)((nint)p + 96), iVolumeLevel);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlSeek(CGlobalPlayerPlayerControl* p, int iSeekPosition) {
        bool result = qe(*(CGlobalPlayerCore**)((nint)p + 96), iSeekPosition);
        return result;
    }
    internal static unsafe CWnd* ControlGetVideoWindow(CGlobalPlayerPlayerControl* p) {
        CWnd* window = *(CWnd**)((nint)p + 12);
        return window;
    }
    /// <summary>
    /// Both getters read the same field at offset 8, so the const and non-const forms return the
    /// same buffer.
    /// </summary>
    internal static unsafe COsciDataBuffer* ControlGetOsciBuffer(CGlobalPlayerPlayerControl* p) {
        COsciDataBuffer* buffer = *(COsciDataBuffer**)((nint)p + 8);
        return buffer;
    }
    internal static unsafe COsciDataBuffer* ControlGetOsciBufferConst(CGlobalPlayerPlayerControl* p) {
        COsciDataBuffer* buffer = *(COsciDataBuffer**)((nint)p + 8);
        return buffer;
    }
    internal static unsafe CDialog* ControlGetPlaybackDialog(CGlobalPlayerPlayerControl* p) {
        CDialog* dialog = *(CDialog**)((nint)p + 4);
        return dialog;
    }
    internal static unsafe IGlobalPlayerCoreListener* ControlGetListener(CGlobalPlayerPlayerControl* p) {
        IGlobalPlayerCoreListener* listener = *(IGlobalPlayerCoreListener**)((nint)p + 72);
        return listener;
    }
    internal static unsafe void ControlSetListener(CGlobalPlayerPlayerControl* p, IGlobalPlayerCoreListener* pListener) {
        *(IGlobalPlayerCoreListener**)((nint)p + 72) = pListener;
    }
    /// <summary>
    /// Storing a playlist also sets the flag bytes at 101 and 124 to 1. ControlActivate sets 101 as
    /// well, and no method here clears either byte.
    /// </summary>
    internal static unsafe void ControlSetPlaylist(CGlobalPlayerPlayerControl* p, IGlobalPlayerPlaylist* pPlaylist) {
        *(IGlobalPlayerPlaylist**)((nint)p + 76) = pPlaylist;
        *(sbyte*)((nint)p + 101) = 1;
        *(sbyte*)((nint)p + 124) = 1;
    }
    internal static unsafe IGlobalPlayerPlaylist* ControlGetPlaylist(CGlobalPlayerPlayerControl* p) {
        IGlobalPlayerPlaylist* playlist = *(IGlobalPlayerPlaylist**)((nint)p + 76);
        return playlist;
    }
    internal static unsafe void ControlSetSkin(CGlobalPlayerPlayerControl* p, ISkinParser* pSkinParser, char* OsciSkinID, char* PlaybackControlSkinID) {
        // A null parser leaves the parser, both IDs and the control untouched, and uu is not
        // called. Otherwise the IDs go to aaf along with the string objects at 88 and 92 before
        // uu(p) runs, so uu runs after both are updated.
        if (pSkinParser != null) {
            *(ISkinParser**)((nint)p + 84) = pSkinParser;
            aaf((ATL.ap*)((nint)p + 88), OsciSkinID);
            aaf((ATL.ap*)((nint)p + 92), PlaybackControlSkinID);
            uu(p);
        }
    }
    internal static unsafe void ControlActivate(CGlobalPlayerPlayerControl* p) {
        // The core may return early without changing its active slot, yet byte 101 is set either
        // way.
        CoreSetActiveControl(*(CGlobalPlayerCore**)((nint)p + 96), p);
        *(sbyte*)((nint)p + 101) = 1;
    }
    internal static unsafe void ControlShow(CGlobalPlayerPlayerControl* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow) {
        // The dialog at 4 is handled before the video window at 12. Each gets zr with the window
        // at 68 and then ze, and both get the same show state.
        zr(*(CWnd**)((nint)p + 4), *(CWnd**)((nint)p + 68), 0, 0, 0, 0, 3u);
        ze(*(CWnd**)((nint)p + 4), bShow ? 1 : 0);
        zr(*(CWnd**)((nint)p + 12), *(CWnd**)((nint)p + 68), 0, 0, 0, 0, 3u);
        ze(*(CWnd**)((nint)p + 12), bShow ? 1 : 0);
    }
    internal static unsafe void ControlSetFullscreen(CGlobalPlayerPlayerControl* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFullscreen) {
        ri(*(CGlobalPlayerCore**)((nint)p + 96), bFullscreen);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ControlIsFullscreen(CGlobalPlayerPlayerControl* p) {
        bool result = rj(*(CGlobalPlayerCore**)((nint)p + 96));
        return result;
    }
    internal static unsafe void ControlOnFileComplete(CGlobalPlayerPlayerControl* p, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bFileComplete) {
        qu(*(CGlobalPlayerCore**)((nint)p + 96), bFileComplete);
    }
    internal static unsafe void ControlSetVideoWindow(CGlobalPlayerPlayerControl* p, IVideoWindow* pVideoWnd) {
        // Nothing is done when the dialog slot at offset 4 is 0.
        if (*(int*)((nint)p + 4) != 0) {
            aak(*(CGlobalPlayerSharedPlaybackControlDlg**)((nint)p + 4), pVideoWnd);
        }
    }
    /// <summary>
    /// CoreSaveSettings calls this for every control in its list, and the dialog pointer at 4 is
    /// passed without a zero test.
    /// </summary>
    internal static unsafe void ControlRefreshDialog(CGlobalPlayerPlayerControl* p) {
        aaj(*(CGlobalPlayerSharedPlaybackControlDlg**)((nint)p + 4));
    }
    /// <summary>
    /// The first word records whether the module is a DLL, and the second the instance handle.
    /// InternalDllMain is called with reason 1 here and 0 in PostDllMainDestruct. Both calls are
    /// skipped when the first word is 0, so attach and detach are paired.
    /// </summary>
    internal static unsafe PostDllMain* PostDllMainConstruct(PostDllMain* p) {
        *(int*)p = AfxIsModuleDll();
        HINSTANCE__* instance = AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((nint)p + 4) = instance;
        if (*(int*)p != 0) {
            InternalDllMain(instance, 1u, null);
        }
        return p;
    }
    internal static unsafe void PostDllMainDestruct(PostDllMain* p) {
        if (*(int*)p != 0) {
            InternalDllMain(*(HINSTANCE__**)((nint)p + 4), 0u, null);
        }
    }
    /// <summary>
    /// This only attaches: unlike RawDllMainAttach, it registers no detach.
    /// </summary>
    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* p) {
        RawDllMain(null, 1u, null);
        return p;
    }
    internal static unsafe void RawDllMainAttach() {
        // RawDllMain runs with reason 1 at once, and RawDllMainDetach is registered through
        // _atexit_m. The reason-0 call therefore happens at exit without the caller arranging it.
        RawDllMain(null, 1u, null);
        _atexit_m(&RawDllMainDetach);
    }
    internal static unsafe void RawDllMainDetach() {
        RawDllMain(null, 0u, null);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CheckDllMainReason() {
        // The result is true when no DllMain reason is recorded (uint.MaxValue), when
        // __native_vcclrit_reason holds a value, or when the recorded reason is neither 1 nor 0.
        // It is false only while the DllMain reason is exactly 1 or 0 and the other field is still
        // uint.MaxValue. A reason of 2, for example, yields true.
        if (__native_dllmain_reason == uint.MaxValue) {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue) {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }
    /// <summary>
    /// This returns 0 every time, and the KeepAlive call touches only a boxed constant.
    /// </summary>
    internal static unsafe int DefaultDomainCallback(void* cookie) {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShouldInitializeNative() {
        // && binds tighter than ||, so this reads as (vm() && !lx) || (vn() && !lz && the startup
        // state is default). When the first group holds, vn is never called. DomainExitCallback
        // clears lx and lz, which lets either group pass again.
        return vm() && !lx || vn() && !lz && __native_startup_state == default(__enative_startup_state);
    }
    /// <summary>
    /// Each Reset method writes a single field back to 0, false or default and touches nothing
    /// else.
    /// </summary>
    internal static void ResetDomainUnloadRegistered() {
        domainUnloadRegistered = 0;
    }
    internal static void ResetDomainUnloadHandled() {
        domainUnloadHandled = 0;
    }
    internal static void ResetInitializationFlag() {
        initializationFlag = false;
    }
    internal static void ResetProcessProgress() {
        processProgress = default;
    }
    internal static void ResetNativeProgress() {
        nativeProgress = default;
    }
    internal static void ResetAppDomainProgress() {
        appDomainProgress = default;
    }
    internal static void ResetInitializationProgress() {
        initializationProgress = default;
    }
    internal static unsafe void InitializeDefaultDomain(b.LanguageSupport* p) {
        // HandleSetMessage needs the handle that LanguageSupportConstruct allocated at the start
        // of p, so construction must run first.
        HandleSetMessage((cg*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        vp();
    }
    /// <summary>
    /// The message is set before the handler is registered, so a registration failure reports this
    /// text.
    /// </summary>
    /// <summary>
    /// The exit callbacks run before the state flags are cleared. _cexit and the startup-state
    /// reset happen only when md was set, and md is cleared so they cannot run twice.
    /// </summary>
    internal static unsafe int DomainExitCallback(void* cookie) {
        // lz is cleared even when md was false, so the vn branch of ShouldInitializeNative can
        // pass again whatever path this callback took.
        _exit_callback();
        lx = false;
        if (md) {
            _cexit();
            __native_startup_state = default;
            md = false;
        }
        lz = false;
        return 0;
    }
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void OnDomainUnload(object source, System.EventArgs arguments) {
        // Interlocked.Exchange makes the body run at most once until domainUnloadHandled is reset,
        // even when events arrive concurrently. lastReference comes from the decrement before
        // _app_exit_callback runs. So wg runs only for the caller that brought ma to 0, and only
        // after the exit callbacks.
        if (domainUnloadRegistered != 0 && System.Threading.Interlocked.Exchange(ref domainUnloadHandled, 1) == 0) {
            bool lastReference = System.Threading.Interlocked.Decrement(ref ma) == 0;
            _app_exit_callback();
            if (lastReference) {
                wg();
            }
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void CleanupAfterFailure(b.LanguageSupport* p, System.Exception innerException) {
        // This mirrors OnDomainUnload but has no once-only latch, so each call decrements ma. Any
        // exception from the cleanup goes to aav together with innerException. The first catch
        // handles Exception types, and the bare catch handles anything else, passing null.
        try {
            bool lastReference = System.Threading.Interlocked.Decrement(ref ma) == 0;
            RunAppExitCallback();
            if (lastReference) {
                wg();
            }
        } catch (System.Exception exception) {
            aav(innerException, exception);
        } catch {
            aav(innerException, null);
        }
    }
    /// <summary>
    /// The object's only state handled here is the GCHandle word at its start. It is allocated here
    /// and freed by LanguageSupportDestruct through HandleFree.
    /// </summary>
    internal static unsafe b.LanguageSupport* LanguageSupportConstruct(b.LanguageSupport* p) {
        HandleAllocate((cg*)p);
        return p;
    }
    internal static unsafe void LanguageSupportDestruct(b.LanguageSupport* p) {
        HandleFree((cg*)p);
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cg* HandleAllocate(cg* p) {
        // GCHandle.Alloc(null) makes a normal handle with no target yet, and HandleSetMessage
        // later gives it one. The handle is stored as a pointer-sized value in the first word, and
        // HandleFree and the getters read it back as a 4-byte int.
        System.IntPtr handlePtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(void**)p = handlePtr.ToPointer();
        return p;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void HandleFree(cg* p) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        // Freeing zeroes the stored word, so a second HandleFree throws at the conversion from
        // IntPtr.Zero.
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)p = 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cg* HandleSetMessage(cg* p, string message) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Target = message;
        return p;
    }
    internal static unsafe string HandleGetMessage(cg* p) {
        nint handlePtr = new System.IntPtr(*(int*)p);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        // This yields null before any message has been set. A target that is not a string would
        // throw InvalidCastException, though the code here only stores strings.
        return (string)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockCreated() {
        // The lock counts as created when wt returns non-null. AddLockRef and InitializeLock rely
        // on this test alone.
        return wt() != null;
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void AddLockRef() {
        // The first reference creates a fresh lock object, clears lockHandle, hands the object to
        // ws and starts the count at 0, so the increment below leaves it at 1. Later calls only
        // increment, so three calls give 3.
        if (!IsLockCreated()) {
            object lockObject = new object();
            lockHandle = null;
            ws(lockObject);
            lockRefCount = 0;
        }
        lockRefCount = lockRefCount + 1;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock() {
        AddLockRef();
        // This returns false if wt still returns null after ws, even though the count has already
        // been raised.
        return IsLockCreated();
    }
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockRef() {
        // Each release must match an add, and when the count drops to 0, wu runs. A release with
        // no prior add takes the count below zero without calling wu.
        lockRefCount = lockRefCount - 1;
        if (lockRefCount == 0) {
            wu();
        }
    }
    /// <summary>
    /// The table holds 128 bytes, which is 32 slots of 4-byte function pointers. Begin equals end
    /// means the list is empty. The stored pointers are encoded and must be decoded before use.
    /// </summary>
    /// <summary>
    /// This builds the same 32-slot table for the app-domain list. It returns 1 even when the lock
    /// could not be created and no table exists.
    /// </summary>
    /// <summary>
    /// The pointer value is treated as a metadata token and resolved in this module. It is only
    /// valid for tokens that belong to this module.
    /// </summary>
    /// <summary>
    /// Only a value of exactly 0 counts as off. Any other value, negative ones included, counts as
    /// on.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFirstSettingOff() {
        // Both setting checks build nb into a new string on each call and pass it as the first
        // argument. They differ only in the second argument: nf here, nc in IsSecondSettingOff.
        int value = xg(new string(nb), new string(nf), 0);
        return value == 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSecondSettingOff() {
        int value = xg(new string(nb), new string(nc), 0);
        return value == 0;
    }
}
