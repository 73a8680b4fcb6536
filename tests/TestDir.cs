using System;
using System.IO;

namespace VelraTix.Tests
{
    /// <summary>
    /// A fresh lower-case folder under the temp folder, deleted on Dispose. Lower case because the
    /// skin code lower-cases the paths it opens.
    /// </summary>
    internal sealed class TestDir : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "velratix_" + Guid.NewGuid().ToString("N"));

        public TestDir() { Directory.CreateDirectory(Path); }

        public string File(string name, string text)
        {
            string path = System.IO.Path.Combine(Path, name);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
