/*
 * Watchdog with a worker thread that raises PingRequested and then waits up to the timeout for the
 * watched side to call Ping(). A ping that arrives in time is measured, and a warning is logged if
 * it took more than one second. A missed ping is logged as an error and throws
 * ThreadPingMonitorException on the worker thread. Start and Stop lock the instance; Stop signals
 * the stop event and joins the worker, and only a Stop after a Start clears the thread so that
 * Start can run again.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace BelsaTra.Utils
{
	
	/// <summary>
	/// Thrown on the worker thread; neither DoRun nor Run catches it.
	/// </summary>
	class ThreadPingMonitorException : Exception
	{
		public ThreadPingMonitorException(string msg) : base(msg)
		{
		}
	}
	
	public class ThreadPingMonitor
	{
		public delegate void PingRequestedEventHandler();

		public event PingRequestedEventHandler PingRequested;

		private const int RequestPingIntervalMillis = 1000;
		private const int PingResponseWarningMillis = 1000;

		private readonly string m_id;
		private readonly int m_pingTimeoutSeconds;

		private AutoResetEvent m_pingEvent;
		private AutoResetEvent m_stopEvent;

		private Thread m_thread;


		public ThreadPingMonitor(string id, int pingTimeoutSeconds)
		{
			m_id = id;
			m_pingTimeoutSeconds = pingTimeoutSeconds;

			// Auto-reset events hold one pending signal, so a Ping sent before the wait is
			// remembered and several Pings collapse into one.
			m_pingEvent = new AutoResetEvent(false);
			m_stopEvent = new AutoResetEvent(false);
		}

		public void Ping()
		{
			LogDebug("PING sent");
			m_pingEvent.Set();
		}

		public void Start()
		{
			LogDebug("ThreadPingMonitor::Start()");

			lock (this)
			{
				if (m_thread == null)
				{
					// Start is allowed only once until Stop. A second call only logs an error.
					// A stop left over from an earlier Stop must not end the new worker at once.
					m_stopEvent.Reset();
					m_thread = new Thread(Run);
					m_thread.Start();
				}
				else
				{
					LogError("invalid call to ThreadPingMonitor::Start");
				}
			}
		}

		public void Stop()
		{
			LogDebug("ThreadPingMonitor::Stop()");

			lock (this)
			{
				// Setting the stop event before the join wakes the worker whether it is in WaitAny
				// or in the interval wait. Holding the lock while joining makes a concurrent Start
				// wait until the worker has exited.
				m_stopEvent.Set();

				if (m_thread != null)
				{
					m_thread.Join();
					m_thread = null;
				}
				else
				{
					LogError("invalid call to ThreadPingMonitor::Stop");
				}
			}
		}

		private void Run()
		{
			DoRun();

			LogDebug("ThreadPingMonitor thread finished");
		}

		private void DoRun()
		{
			// WaitAny returns the lowest signaled index, so a pending ping is handled before a
			// stop that arrives at the same time.
			WaitHandle[] handles = {m_pingEvent, m_stopEvent};

			do
			{
				if (PingRequested != null)
					PingRequested();

				// The clock starts after the handlers return, so the time the handlers spend is
				// not counted as ping delay.
				DateTime timeBeforeWait = DateTime.Now;

				LogDebug("PING waiting for ping");

				// The timeout is given in seconds and converted here, so 5 becomes 5000 ms.
				int handleIdx = WaitHandle.WaitAny(handles, m_pingTimeoutSeconds * 1000);

				switch (handleIdx)
				{
					case 0:
						ProcessPing(timeBeforeWait);
						break;

					case 1:
						return; // stop event just happened

					case WaitHandle.WaitTimeout:
						ProcessFailure();
						break;
				}
			} while (m_stopEvent.WaitOne(RequestPingIntervalMillis) == false);
		}

		private void ProcessPing(DateTime timeBeforeWait)
		{
			TimeSpan dbgDelta = (DateTime.Now - timeBeforeWait);

			if (dbgDelta.CompareTo(TimeSpan.FromMilliseconds(PingResponseWarningMillis)) > 0)
			{
				string str = string.Format("receiving PING from {0} took {1} milliseconds",
						m_id,
						(int)(dbgDelta.TotalMilliseconds));

				LogWarning(str);
			}
		}

		private void ProcessFailure()
		{
			string str = string.Format("did not receive ping from {0} for {1} seconds",
					m_id,
					m_pingTimeoutSeconds);

			LogError("PING ERROR: " + str);

			throw new ThreadPingMonitorException(str);
		}


		private void LogError(string msg)
		{
			Log(LogLevels.Error, msg);
		}

		private void LogWarning(string msg)
		{
			Log(LogLevels.Warning, msg);
		}

		/// <summary>
		/// Its body is empty, so debug messages from this class are dropped.
		/// </summary>
		private void LogDebug(string msg)
		{
		}

		/// <summary>
		/// Logger.WriteLog also writes to Trace, so every message appears twice in Trace output.
		/// </summary>
		private void Log(LogLevels logLevel, string msg)
		{
			Logger.Instance().WriteLog(logLevel, msg);
			Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + msg);
		}
	}
}
