namespace System.Windows
{
    /// <summary>
    /// Test stand-in for WPF's window, so that Mono can load the kernel, which holds the main
    /// window in a field. No test creates one.
    /// </summary>
    public class Window
    {
    }
}
