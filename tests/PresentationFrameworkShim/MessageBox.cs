namespace System.Windows
{
    /// <summary>
    /// Test stand-in for WPF's message box: nobody is there to answer, so it answers OK.
    /// </summary>
    public enum MessageBoxResult { None = 0, OK = 1 }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption) { return MessageBoxResult.OK; }
    }
}
