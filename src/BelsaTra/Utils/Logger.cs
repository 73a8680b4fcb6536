/*
 * Process-wide singleton logger. Every WriteLog call goes to Trace with the time, thread id and
 * level tag, and messages that pass the configured level are also written to a Unicode text file.
 * The file opens lazily under the lock on the first qualifying write and is named from the prefix,
 * the start time and the process id. It can be reopened when the day changes and pruned to a
 * maximum count. The file name, the folder and pruning are all fixed when the file opens, so
 * changing the prefix or the maximum later only affects the next reopen.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

namespace BelsaTra.Utils {
	/// <summary>
	/// Lower numbers are more severe. A message reaches the file when its level is at or below the
	/// configured level, so a configuration of None lets through only messages logged at None
	/// itself.
	/// </summary>
	public enum LogLevels {
		None = 0,
		Error = 10,
		Warning = 20,
		Info = 30,
		Debug = 40,
		Detail = 50,
		Verbose = 60
	}

	public class Logger {
		/// <summary>
		/// Defaults: nothing goes to the file until a level is set, and a file count of -1 turns
		/// pruning off.
		/// </summary>
		private Logger() {
			m_bInited = false;
			m_logLevel = LogLevels.None;
			m_strTracePrefix = "log_";
			m_bSplitAtDateChange = false;
			m_lastDate = -1;
			m_bFlushAfterEachWrite = false;
			m_objLock = new object();
			m_strExtraMarker = "";
			m_nMaxFiles = -1;
		}

		/// <summary>
		/// The one Logger is built with the class, so threads making the first call together share it.
		/// </summary>
		public static Logger Instance() {
			return me;
		}

		public void SetLogLevel(LogLevels ll) {
			lock (m_objLock)	{
				m_logLevel = ll;
			}
		}

		// Set to file name prefix
		public void SetTracePrefix(string prefix) {
			lock (m_objLock)
			{
				m_strTracePrefix = prefix;
			}
		}

		// Set to split file at date change
		public void SetSplitAtDateChange() {
			lock (m_objLock) {
				m_bSplitAtDateChange = true;
			}
		}

		// Flush after each write
		public void SetFlushAftereachWrite() {
			lock (m_objLock) {
				m_bFlushAfterEachWrite = true;
			}
		}

		// Set to extra text in every line
		public void SetExtraMarker(string marker) {
			lock (m_objLock) {
				m_strExtraMarker = marker;
			}
		}

		// Set max number of log files
		public void SetMaxNumberOfLogs(int nNew) {
			lock (m_objLock) {
				m_nMaxFiles = nNew;
			}
		}

		/// <summary>
		/// Opens the file lazily on the first write that passes the level filter. If opening throws,
		/// m_bInited stays false and the next write tries again; a failed cleanup keeps the file.
		/// </summary>
		void init() {
			if (m_bInited)
				return;
			try {
				// Create file
				DateTime now = DateTime.Now;
				// The name is the prefix, then the time as yyyyMMdd_HHmmss, then "_", the process
				// id in hex with at least four digits, and ".txt". A prefix that contains a folder
				// puts the file in that folder, resolved against the current directory.
				string strFile = m_strTracePrefix;
				strFile += FileFormTime(now);
				strFile += "_";
				strFile += Process.GetCurrentProcess().Id.ToString("X4");
				strFile += ".txt";
				m_strLogDir = Path.GetDirectoryName(Path.GetFullPath(strFile));
				// The file is opened in append mode, so a name that already exists is extended
				// rather than overwritten.
				m_file = new StreamWriter(strFile, true,Encoding.Unicode);
				// Stores only the day of the month, and WriteLog compares against it to detect a
				// day change.
				m_lastDate = now.Day;
				m_bInited = true;
				ClearupFolder();
			}
			catch (Exception ex) {
				Trace.WriteLine("!!!!!!!!!!!!! Logger error: " + ex.Message);
			}
		}

		/// <summary>
		/// Closes the file but keeps the reference; the next init replaces it.
		/// </summary>
		void uninit() {
			if (m_file != null)
				m_file.Close();
			m_bInited = false;
		}

		/// <summary>
		/// Null or whitespace-only text is ignored. Other text always reaches Trace whatever the
		/// level. The file line leaves out the extra marker that the Trace line carries. Exceptions
		/// inside the lock are caught and sent to Trace.
		/// </summary>
		public void WriteLog(LogLevels level, string text) {
			if (text == null)
				return;
			if (text.Trim() == string.Empty)
				return;

			// Send text to trace
			DateTime now = DateTime.Now;
			string strTime;
			lock (m_objLock) {
				try {
					strTime = LogDate(now);
					strTime += " ";
					strTime += Thread.CurrentThread.ManagedThreadId.ToString("X4");
					strTime += " ";
					strTime += LogMode(level);
					strTime += ": ";
					Trace.WriteLine(strTime + m_strExtraMarker + text);

					// Decide if to write to file
					if (m_logLevel < level)
						return;

					// Should we split ?
					if (m_bSplitAtDateChange && now.Day != m_lastDate)  	// Yes, new file
					{
						// Closing here makes the init below open a new file whose name carries the
						// new timestamp.
						uninit();
					}

					// Make sure file is open
					init();

					// Write text to file
					if (m_bInited)
					{
						m_file.WriteLine(strTime + text);
						if (m_bFlushAfterEachWrite)
							m_file.Flush();
					}
				}
				catch (Exception ex) {
					Trace.WriteLine("!!!!!!!!!!!!! Logger error: " + ex.Message);
				}
			}
		}

		private string FileFormTime(DateTime tm) {
			string strTime;
			strTime = tm.Year.ToString("0000");
			strTime += tm.Month.ToString("00");
			strTime += tm.Day.ToString("00");
			strTime += "_";
			strTime += tm.Hour.ToString("00");
			strTime += tm.Minute.ToString("00");
			strTime += tm.Second.ToString("00");

			return strTime;
		}

		private string LogDate(DateTime tm) {
			string strTime;
			strTime = tm.Hour.ToString("00");
			strTime += ":";
			strTime += tm.Minute.ToString("00");
			strTime += ":";
			strTime += tm.Second.ToString("00");
			strTime += ".";
			strTime += tm.Millisecond.ToString("000");

			return strTime;
		}

		private string LogMode(LogLevels ll) {
			switch (ll)	{
				case LogLevels.None:
					return "";
				case LogLevels.Error:
					return "ERR";
				case LogLevels.Warning:
					return "WRN";
				case LogLevels.Info:
					return "INF";
				case LogLevels.Debug:
					return "DBG";
				case LogLevels.Detail:
					return "-->";
				case LogLevels.Verbose:
					return "---";
				default:
					return "???";
			}
		}

		/// <summary>
		/// Fixed-width timestamps in the names make a sort by name a sort by age. The newly opened
		/// file is already counted, so with 7 matching files and a maximum of 5, the 2 oldest are
		/// deleted and 5 remain.
		/// </summary>
		private void ClearupFolder() {
			if (m_nMaxFiles <= 0)
				return;
			string[] arr = Directory.GetFiles(m_strLogDir, Path.GetFileName(m_strTracePrefix) + "*.txt");
			if (arr.Length < m_nMaxFiles)
				return;
			Array.Sort(arr);
			int n = arr.Length - m_nMaxFiles;
			for (int i = 0; i < n; i++) {
				File.Delete(arr[i]);
			}
		}

		/// <summary>
		/// Only exact enum values are recognized; any other number, such as 35, sets the level to
		/// None.
		/// </summary>
		public void SetLogLevel(int logLevel) {
			LogLevels ll;
			switch (logLevel)	{
				case (int)LogLevels.Verbose:		ll = LogLevels.Verbose;		break;
				case (int)LogLevels.Detail:		ll = LogLevels.Detail;		break;
				case (int)LogLevels.Debug:		ll = LogLevels.Debug;		break;
				case (int)LogLevels.Info:		ll = LogLevels.Info;		break;
				case (int)LogLevels.Warning:		ll = LogLevels.Warning;		break;
				case (int)LogLevels.Error:		ll = LogLevels.Error;		break;
				default:		ll = LogLevels.None;		break;
			}
			lock (m_objLock) {
				m_logLevel = ll;
			}
		}

		/// <summary>
		/// Matches level names regardless of case, and unknown names become None. logLevel must not
		/// be null, because ToLower is called on it outside any try.
		/// </summary>
		public void SetLogLevel(string logLevel) {
			LogLevels ll;
			string level = logLevel.ToLower();
			switch (level)	{
				case "verbose":		ll = LogLevels.Verbose;		break;
				case "detail":		ll = LogLevels.Detail;		break;
				case "debug":		ll = LogLevels.Debug;		break;
				case "info":		ll = LogLevels.Info;		break;
				case "warning":		ll = LogLevels.Warning;		break;
				case "error":		ll = LogLevels.Error;		break;
				default:			ll = LogLevels.None;		break;
			}
			lock (m_objLock) {
				m_logLevel = ll;
			}
		}

	/// <summary>
	/// The static initializer creates the single instance before Instance() first returns it.
	/// </summary>
	private static Logger		me = new Logger();
	private	bool				m_bInited;
	private LogLevels			m_logLevel;
	private string				m_strTracePrefix;
	private bool				m_bSplitAtDateChange;
	private int					m_lastDate;
	private object				m_objLock;
	private StreamWriter		m_file;
	private bool				m_bFlushAfterEachWrite;
	private string				m_strExtraMarker;
	private int					m_nMaxFiles;
	private string				m_strLogDir;
	}
}
