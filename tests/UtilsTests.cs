/*
 * Tests the logging, parsing and general helpers and the thread ping monitor. Most Logger tests
 * build a private instance through its non-public constructor, so they don't share the
 * process-wide logger. The stopwatch test uses that shared logger because StopWatchNET writes
 * through it. Log files are read with shared access while the logger still holds them open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using BelsaTra.Utils;
using Xunit;

namespace VelraTix.Tests
{
    public class LoggerTests
    {
        private static Logger NewLogger(string prefix)
        {
            // Passing true lets Activator call the non-public constructor. Flushing after each
            // write makes a line readable as soon as WriteLog returns.
            Logger logger = (Logger)Activator.CreateInstance(typeof(Logger), true);
            logger.SetTracePrefix(prefix);
            logger.SetFlushAftereachWrite();
            return logger;
        }

        private static string ReadShared(string path)
        {
            // FileShare.ReadWrite is needed because the logger still holds the file open for
            // writing. The log is read as UTF-16 (Encoding.Unicode).
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream, Encoding.Unicode))
                return reader.ReadToEnd();
        }

        [Fact]
        public void WritesOnlyLevelsUpToTheSetOneIntoAFileNamedByPrefixTimeAndProcess()
        {
            using (var dir = new TestDir())
            {
                Logger logger = NewLogger(Path.Combine(dir.Path, "app_"));
                // The level can be given by name. With WARNING, Error lines pass and Info lines
                // are dropped.
                logger.SetLogLevel("WARNING");
                logger.SetExtraMarker("[marker]");
                logger.WriteLog(LogLevels.Info, "hidden info");
                logger.WriteLog(LogLevels.Error, "shown error");

                string file = Directory.GetFiles(dir.Path).Single();
                // The file name is the prefix, an 8-digit date, a 6-digit time and the process id
                // as upper-case hex of at least four digits (process 300 gives "012C").
                Assert.Matches(new Regex(@"app_\d{8}_\d{6}_" + Process.GetCurrentProcess().Id.ToString("X4") + @"\.txt$"), file);
                string text = ReadShared(file);
                Assert.Contains("ERR: shown error", text);
                Assert.DoesNotContain("hidden info", text);
                Assert.DoesNotContain("[marker]", text);
            }
        }

        [Fact]
        public void UnknownLevelsTurnFileLoggingOff()
        {
            using (var dir = new TestDir())
            {
                Logger logger = NewLogger(Path.Combine(dir.Path, "app_"));
                // 35 and "loud" are not known levels, so nothing is written and no file is
                // created. 40 turns logging on again and even lets a Debug line through.
                logger.SetLogLevel(35);
                logger.WriteLog(LogLevels.Error, "not written");
                logger.SetLogLevel("loud");
                logger.WriteLog(LogLevels.Error, "not written");
                Assert.Empty(Directory.GetFiles(dir.Path));

                logger.SetLogLevel(40);
                logger.WriteLog(LogLevels.Debug, "written");
                Assert.Single(Directory.GetFiles(dir.Path));
            }
        }

        [Fact]
        public void KeepsOnlyTheNewestFilesUpToTheLimit()
        {
            using (var dir = new TestDir())
            {
                // Four older files in the logger's naming pattern, plus one file that doesn't
                // match the prefix.
                for (int i = 1; i <= 4; i++)
                    dir.File("app_2000010" + i + "_000000_0001.txt", "old");
                dir.File("other.txt", "not a log");
                Logger logger = NewLogger(Path.Combine(dir.Path, "app_"));
                // With a limit of 3, writing the new file deletes the two oldest logs, leaving 2
                // old, 1 new and other.txt, which is left alone. Sorting by name puts the older
                // ones first.
                logger.SetMaxNumberOfLogs(3);
                logger.SetLogLevel(LogLevels.Error);
                logger.WriteLog(LogLevels.Error, "new");

                string[] names = Directory.GetFiles(dir.Path).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                Assert.Equal(4, names.Length);
                Assert.Equal("app_20000103_000000_0001.txt", names[0]);
                Assert.Equal("app_20000104_000000_0001.txt", names[1]);
                Assert.Contains("other.txt", names);
            }
        }

        [Fact]
        public void StartsANewFileWhenTheDateChanges()
        {
            using (var dir = new TestDir())
            {
                Logger logger = NewLogger(Path.Combine(dir.Path, "app_"));
                logger.SetSplitAtDateChange();
                logger.SetLogLevel(LogLevels.Info);
                logger.WriteLog(LogLevels.Info, "day one");
                // The logger remembers the day of its last file; another day stands for midnight.
                typeof(Logger).GetField("m_lastDate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(logger, 0);
                // File names carry the time to the second. Without this wait, the second file
                // could get the same name as the first.
                Thread.Sleep(1100);
                logger.WriteLog(LogLevels.Info, "day two");

                string[] files = Directory.GetFiles(dir.Path).OrderBy(n => n, StringComparer.Ordinal).ToArray();
                Assert.Equal(2, files.Length);
                Assert.Contains("day one", ReadShared(files[0]));
                Assert.Contains("day two", ReadShared(files[1]));
            }
        }

        [Fact]
        public void StopWatchAndDebugOutputGoIntoTheLog()
        {
            using (var dir = new TestDir())
            {
                // StopWatchNET writes through the process-wide logger.
                Logger logger = Logger.Instance();
                logger.SetTracePrefix(Path.Combine(dir.Path, "sw_"));
                logger.SetFlushAftereachWrite();
                logger.SetLogLevel(LogLevels.Info);
                // Stop writes the elapsed time, and the test expects that line exactly once, even
                // though the watch is also disposed.
                using (StopWatchNET watch = new StopWatchNET("UnitStopWatch"))
                {
                    Thread.Sleep(20);
                    watch.Stop();
                }

                // The program sends debug output to the log; the logger's own trace of the line
                // must not come back in.
                logger.SetLogLevel(LogLevels.Debug);
                var listener = new AudialsKernel.RsTraceListener();
                Trace.Listeners.Add(listener);
                try
                {
                    Trace.WriteLine("unit debug line");
                }
                finally
                {
                    // The listener is removed in finally so that trace output from other tests
                    // doesn't reach this log.
                    Trace.Listeners.Remove(listener);
                }

                string text = ReadShared(Directory.GetFiles(dir.Path).Single());
                // Assert.Single fails if the line is missing or written twice.
                Assert.Single(Regex.Matches(text, @"INF: StopWatch UnitStopWatch: \d+ ms").Cast<Match>());
                Assert.Single(Regex.Matches(text, "DBG: unit debug line").Cast<Match>());
            }
        }
    }

    public class ParsingUtilsTests
    {
        [Fact]
        public void RemovesCommentsAndSplitsAtTheFirstSeparator()
        {
            // Trims the line and cuts it at the first ";" or "//", whichever comes first.
            Assert.Equal("a = b=c", ParsingUtils.RemoveComment("  a = b=c ; note // more"));
            Assert.Equal("x", ParsingUtils.RemoveComment("x // note"));

            string left, right;
            // Splits at the first separator, which is "=" unless one is given, and trims both
            // sides. "=b", "a=" and "ab" return false and set both outputs to null.
            Assert.True(ParsingUtils.SplitLeftFromRight("a = b=c", out left, out right));
            Assert.Equal("a", left);
            Assert.Equal("b=c", right);
            Assert.True(ParsingUtils.SplitLeftFromRight("path\t1\t2", out left, out right, '\t'));
            Assert.Equal("1\t2", right);

            Assert.False(ParsingUtils.SplitLeftFromRight("=b", out left, out right));
            Assert.False(ParsingUtils.SplitLeftFromRight("a=", out left, out right));
            Assert.False(ParsingUtils.SplitLeftFromRight("ab", out left, out right));
            Assert.Null(left);
            Assert.Null(right);
        }

        [Fact]
        public void ReadsNumberAndStringListsAndRejectsBrokenOnes()
        {
            // Entries are trimmed. A trailing empty entry or text that isn't a number makes the
            // whole list null. GetStrings keeps a blank entry in the middle as "" but rejects a
            // trailing one.
            Assert.Equal(new[] { 1, 2, 3 }, ParsingUtils.GetNumbers("1, 2,3", ','));
            Assert.Null(ParsingUtils.GetNumbers("1,2,", ','));
            Assert.Null(ParsingUtils.GetNumbers("1,x", ','));
            Assert.Equal(new[] { "a", "", "b" }, ParsingUtils.GetStrings("a, ,b", ','));
            Assert.Null(ParsingUtils.GetStrings("a,", ','));
        }

        [Fact]
        public void TakesTheNameOutOfASectionHeader()
        {
            // Trims the header, cuts off the comment and returns what lies between the brackets. A
            // missing "[" and null both give an empty string.
            Assert.Equal("Main", ParsingUtils.MakeGoodSection(" [Main] ; comment"));
            Assert.Equal(string.Empty, ParsingUtils.MakeGoodSection("[]"));
            Assert.Equal(string.Empty, ParsingUtils.MakeGoodSection("Main]"));
            Assert.Equal(string.Empty, ParsingUtils.MakeGoodSection(null));
            Assert.True(ParsingUtils.IsBadString("  "));
        }
    }

    public class GenUtilsTests
    {
        [Fact]
        public void ReadsFilesAndNormalizesText()
        {
            using (var dir = new TestDir())
            {
                // The content comes back unchanged. A missing file gives null rather than an
                // exception.
                Assert.Equal("line1\nline2", GenUtils.FileToString(dir.File("a.txt", "line1\nline2")));
                Assert.Null(GenUtils.FileToString(Path.Combine(dir.Path, "missing.txt")));
            }

            char sep = Path.DirectorySeparatorChar;
            // Lower-cases the path, uses the platform's separator and drops the trailing one.
            Assert.Equal("c:" + sep + "a" + sep + "b", GenUtils.NormalizePath("C:/A/B/"));
            // Turns the two characters backslash and n into a real line break.
            Assert.Equal("one\ntwo", GenUtils.MakeMultiline("one\\ntwo"));
            Assert.Equal(string.Empty, GenUtils.MakeMultiline(string.Empty));
        }
    }

    public class ThreadPingMonitorTests
    {
        [Fact]
        public void AnsweredPingsKeepTheMonitorRunning()
        {
            // The handler answers each request with Ping, so the monitor keeps running and asks
            // again. The test waits for at least two requests.
            var monitor = new ThreadPingMonitor("answered", 5);
            int requests = 0;
            monitor.PingRequested += () => { Interlocked.Increment(ref requests); monitor.Ping(); };
            monitor.Start();
            // SpinUntil returns false after 5 seconds without throwing, so the Assert below
            // decides.
            SpinWait.SpinUntil(() => Volatile.Read(ref requests) >= 2, 5000);
            monitor.Stop();
            Assert.True(requests >= 2);
        }

        /// <summary>
        /// Catches the monitor's report and ends its thread before the exception that follows the
        /// report would end the test process.
        /// </summary>
        private class ReportCatcher : TraceListener
        {
            /// <summary>
            /// WaitOne(0) checks without blocking, so only the first report sets the event and
            /// aborts.
            /// </summary>
            public readonly ManualResetEvent Reported = new ManualResetEvent(false);
            public override void Write(string message) { }
            public override void WriteLine(string message)
            {
                if (message.Contains("ERR: PING ERROR: did not receive ping from silent for 1 seconds") && !Reported.WaitOne(0))
                {
                    Reported.Set();
                    // The listener runs on the thread that writes the report, so this aborts the
                    // monitor's thread.
                    Thread.CurrentThread.Abort();
                }
            }
        }

        [Fact]
        public void AMissingPingIsReportedAfterTheTimeout()
        {
            var catcher = new ReportCatcher();
            Trace.Listeners.Add(catcher);
            try
            {
                // A timeout of 1 means the report comes after about a second. The 900 ms lower
                // bound leaves room for timer slack.
                var monitor = new ThreadPingMonitor("silent", 1);
                Stopwatch watch = Stopwatch.StartNew();
                monitor.Start();
                Assert.True(catcher.Reported.WaitOne(10000));
                Assert.True(watch.ElapsedMilliseconds >= 900);
                monitor.Stop();
            }
            finally
            {
                // The catcher is removed even if an assert fails, so later trace output isn't
                // checked by it.
                Trace.Listeners.Remove(catcher);
            }
        }
    }
}
