// Stand-in for the functions and globals of the program's native half (MFC, the C++ runtime and the
// program's own C++ code) that the bodies in src/Module1.*.cs call, and NativeRef.cs copies
// and releases through, but that neither half declares. Declared as the halves declare the others:
// unmanaged externs of the native module, and plain statics for its globals. Nothing calls them in
// this build.
using System.Runtime.CompilerServices;
using System.Security;
using ATL;
using b;

internal partial class Module1
{
	internal static bool tc, te, ti, lx, lz, md;
	internal static int tf, ma;
	internal static uint tm, __native_dllmain_reason, __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal unsafe static delegate*<void>* tn, to;
	internal unsafe static char* ug, uk, uh, nb, nf, nc;
	internal unsafe static CGlobalPlayerCore* ie;

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void CopyNativeRef(NativeRef* p0, NativeRef* p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void ReleaseNativeRef(NativeRef* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void wm(int p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void ow(int p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern af._Node* vm(uint p0, int p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern dk._Node* aal(uint p0, int p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern bool vm();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern bool vn();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern bool afk();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern bool afl();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void aeg(CItemsCounters* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void afn();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void age();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void ags();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void vp();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void wg();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void wu();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void pp();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern CGlobalPlayerCore* po();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void agb(LanguageSupport* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void agq(object p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern object agr();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void ws(object p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern object wt();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern int ahe(string p0, string p1, int p2);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern int xg(string p0, string p1, int p2);
	/// <summary>
	/// In the C++/CLI runtime, _atexit_m queues the function so that it runs when the module shuts
	/// down, and returns 0 on success. Here it and the two exit callbacks below are only declared,
	/// with nothing behind them, so no function is queued or run.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern int _atexit_m(delegate*<void> p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void _app_exit_callback();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void _exit_callback();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern AFX_MSGMAP* nu();
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern bool qe(CGlobalPlayerCore* p0, int p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void qf(CGlobalPlayerCore* p0, int p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void qu(CGlobalPlayerCore* p0, bool p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void ri(CGlobalPlayerCore* p0, bool p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern bool rj(CGlobalPlayerCore* p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public static extern void rd(int p0);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void up(CGlobalPlayerPlayerControl* p0, bool p1);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity] public unsafe static extern void uu(CGlobalPlayerPlayerControl* p0);
}
