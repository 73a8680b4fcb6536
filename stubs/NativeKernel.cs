// Stand-in for the program's native kernel (the C++ half that the managed code holds by pointer).
// Its objects are opaque structs here; NativeKernel creates and frees them in unmanaged memory
// with the layout the managed code reads, holds the single-instance flag, answers every licence
// check with InvalidLicense (the native licence code is not here, and no key passes), and looks
// covers up in a folder of cover files named by their id.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using BelsaTra.License;
using BelsaTra.Utils;

public struct CAudialsManager { }
public struct AudialsManagerImpl { }
public struct RSConfig { }
public struct IUpdateDLL { }
public struct CAudialsWpfWrapper { }
public struct CSystemWideFlag { }
public struct CRSModule { internal enum EModule { } }
public struct StopWatch { }
public struct CLanguageSupport { }
public struct CAudialsCmdLineParser { }
public struct CPowerManagement { }
public struct IAudialsTabs { }
public struct IBuyNowCallbacks { }
public struct CTrackNameParser { }
public struct CSQLiteDB { }

namespace ATL
{
    public struct NativeString { }
}

namespace AudialsKernel
{
    internal static unsafe class NativeKernel
    {
        /// <summary>
        /// Where GetCover looks; the kernel sets it from the settings.
        /// </summary>
        public static string CoversFolder;

        /// <summary>
        /// A zeroed block of size bytes; the native objects are larger than the opaque structs.
        /// </summary>
        public static T* New<T>(int size = 16) where T : unmanaged
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++)
                Marshal.WriteByte(block, i, 0);
            return (T*)block;
        }

        public static void Free<T>(T* p) where T : unmanaged
        {
            if (p != null)
                Marshal.FreeHGlobal((IntPtr)p);
        }

        /// <summary>
        /// The tab sources start 128 bytes in.
        /// </summary>
        public static CAudialsManager* CreateManager()
        {
            return New<CAudialsManager>(256);
        }

        /// <summary>
        /// Byte 220 holds, as a 32-bit int, a GCHandle that InitializeAudialsWindow points at the
        /// main window.
        /// </summary>
        public static AudialsManagerImpl* CreateManagerImpl()
        {
            AudialsManagerImpl* impl = New<AudialsManagerImpl>(256);
            *(int*)((byte*)impl + 220) = unchecked((int)(long)GCHandle.ToIntPtr(GCHandle.Alloc(null)));
            return impl;
        }

        public static void FreeManagerImpl(AudialsManagerImpl* impl)
        {
            if (impl == null)
                return;
            GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)impl + 220))).Free();
            Free(impl);
        }

        /// <summary>
        /// Takes the flag named name for this process; alreadySet tells that another holder has it.
        /// </summary>
        public static CSystemWideFlag* AcquireSystemWideFlag(string name, out bool alreadySet)
        {
            bool createdNew;
            Mutex mutex = new Mutex(false, name, out createdNew);
            alreadySet = !createdNew;
            if (alreadySet)
            {
                mutex.Dispose();
                return null;
            }
            CSystemWideFlag* flag = New<CSystemWideFlag>(IntPtr.Size);
            *(IntPtr*)flag = GCHandle.ToIntPtr(GCHandle.Alloc(mutex));
            return flag;
        }

        public static void ReleaseSystemWideFlag(CSystemWideFlag* flag)
        {
            if (flag == null)
                return;
            GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)flag);
            ((Mutex)handle.Target).Dispose();
            handle.Free();
            Free(flag);
        }

        public static LicenseError CheckLicense(IBuyNowCallbacks* callbacks, string license)
        {
            Logger.Instance().WriteLog(LogLevels.Info, "Licence check: the native licence code is not here; the key is refused.");
            return LicenseError.InvalidLicense;
        }

        /// <summary>
        /// Nothing is registered: no key passes the check.
        /// </summary>
        public static bool RegisterLicense(IBuyNowCallbacks* callbacks, string license)
        {
            return false;
        }

        public static void ChangeView(IBuyNowCallbacks* callbacks, int view)
        {
            Logger.Instance().WriteLog(LogLevels.Info, "Native kernel: view changed to " + view);
        }

        /// <summary>
        /// The bytes of the file in CoversFolder whose name without extension is the id, or null.
        /// </summary>
        public static byte[] GetCover(string id)
        {
            if (string.IsNullOrEmpty(id) || CoversFolder == null || !Directory.Exists(CoversFolder)
                || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || id.IndexOfAny(new[] { '*', '?' }) >= 0)
                return null;
            string file = Directory.GetFiles(CoversFolder, id + ".*").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == id);
            return file == null ? null : File.ReadAllBytes(file);
        }

        /// <summary>
        /// The native commands are not here: the command line is logged and succeeds.
        /// </summary>
        public static int ExecuteCommandLine(CAudialsCmdLineParser* cmdLine)
        {
            Logger.Instance().WriteLog(LogLevels.Info, "Command line: " + string.Join(" ", Environment.GetCommandLineArgs().Skip(1)));
            return 0;
        }

        public static StopWatch* StartStopWatch()
        {
            StopWatch* watch = New<StopWatch>(sizeof(long));
            *(long*)watch = DateTime.Now.Ticks;
            return watch;
        }

        public static long ElapsedMilliseconds(StopWatch* watch)
        {
            return (DateTime.Now.Ticks - *(long*)watch) / TimeSpan.TicksPerMillisecond;
        }
    }
}
