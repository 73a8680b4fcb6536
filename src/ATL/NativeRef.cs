/*
 * Sequential four-byte struct matching a native C++ class; its static helpers pass raw pointers
 * straight to Module1 for copying and releasing.
 */
namespace ATL
{
    
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=4)]
    [Microsoft.VisualC.DebugInfoInPDB()]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeRef
    {
        
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void CopyFrom(NativeRef* target, NativeRef* source)
        {
            Module1.CopyNativeRef(target, source);
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public unsafe static void Release(NativeRef* target)
        {
            Module1.ReleaseNativeRef(target);
        }
    }
}
