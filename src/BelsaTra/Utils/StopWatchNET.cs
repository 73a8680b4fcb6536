using System;
using System.Diagnostics;

namespace BelsaTra.Utils
{
	/// <summary>
	/// Named timer: measures from construction to the first Stop or Dispose and writes the time to
	/// the Logger. Later calls write nothing.
	/// </summary>
	public class StopWatchNET : IDisposable
	{
		public StopWatchNET(string name) {
			m_strName = name;
			m_watch = Stopwatch.StartNew();
		}

		public void Stop() {
			if (!m_watch.IsRunning)
				return;
			m_watch.Stop();
			Logger.Instance().WriteLog(LogLevels.Info, "StopWatch " + m_strName + ": " + m_watch.ElapsedMilliseconds + " ms");
		}

		public void Dispose() {
			Stop();
		}

	private string		m_strName;
	private Stopwatch	m_watch;
	}
}
