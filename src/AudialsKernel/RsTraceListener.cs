using System;
using System.Diagnostics;
using BelsaTra.Utils;

namespace AudialsKernel
{
    /// <summary>
    /// Sends debug output into the program's log at debug level. The Logger traces every line it
    /// writes, so a line that comes back while it is being logged is not logged again.
    /// </summary>
    internal class RsTraceListener : TraceListener
    {
        [ThreadStatic]
        private static bool isWriting;

        public override void Write(string message)
        {
            WriteLine(message);
        }

        public override void WriteLine(string message)
        {
            if (isWriting)
                return;
            isWriting = true;
            try
            {
                Logger.Instance().WriteLog(LogLevels.Debug, message);
            }
            finally
            {
                isWriting = false;
            }
        }
    }
}
