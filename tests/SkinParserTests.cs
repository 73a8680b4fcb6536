/*
 * Tests the skin readers: section files (sdf) with language text files (tdf) laid over them, typed
 * values from one section, files read from cmp archives, and loose files used when an archive
 * entry is empty. Each test writes its inputs into a TestDir, which is deleted at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using BelsaTra.SkinParser;
using Xunit;

namespace VelraTix.Tests
{
    public class SkinParserTests
    {
        [Fact]
        public void ReadsSectionsOfAnSdfAndOverlaysTheLanguageTdf()
        {
            using (var dir = new TestDir())
            {
                // Traced: the line before the first section is dropped, and text after ";" is cut
                // off. Lines starting with ";", "//" or "/" are skipped, and keys and values are
                // trimmed. Of two size lines the later one wins (x is 30). A line without "=" is
                // dropped, and [Empty] keeps no keys.
                dir.File("main.sdf",
                    "before=ignored\n" +
                    "[Button] ; the play button\n" +
                    "; a comment line\n" +
                    "// another one\n" +
                    "/\n" +
                    "Caption = Play ; trailing comment\n" +
                    "size=10,20\n" +
                    "size=30,40\n" +
                    "broken line\n" +
                    "[Empty]\n" +
                    "[Other]\n" +
                    "key=value\n");
                dir.File("sub/main.sdf", "[Button]\ncaption=from subfolder\n");
                dir.File("main.tdf", "[Button]\ncaption=Generic\n");
                // The language file main_de.tdf is laid over main.tdf: it replaces caption and
                // adds the key "new".
                dir.File("main_de.tdf", "[Button]\ncaption=Abspielen\nnew=added\n");

                // The sdf files must be added before the tdf files, or the texts would have
                // nothing to lay over.
                var parser = new CSkinParser();
                parser.RecurseAddSDF(dir.Path, "de");
                parser.CheckAddTDFs(dir.Path, "de");

                // File name, section name and key are all matched without regard to case.
                CMeaningBuilder button = parser.GetMeaningfulSection("MAIN", "button");
                Assert.Equal("Abspielen", button.GetText("CAPTION"));
                Assert.Equal("added", button.GetText("new"));
                Assert.Equal(30, button.GetXY("size").x);
                Assert.Null(button.GetText("before"));
                Assert.Null(button.GetText("broken line"));
                Assert.Equal("value", parser.GetMeaningfulSection("main", "other").GetText("key"));

                // CSdf reads a single file. A failed SetSdf returns false and also clears the
                // sections read before.
                var sdf = new CSdf();
                Assert.True(sdf.SetSdf(Path.Combine(dir.Path, "main.sdf")));
                Assert.Null(sdf.GetSection("empty"));
                Assert.False(sdf.SetSdf(Path.Combine(dir.Path, "missing.sdf")));
                Assert.Null(sdf.GetSection("button"));
            }
        }

        [Fact]
        public void GivesTypedValuesOfASection()
        {
            // " 1 " is trimmed, so IsNotUsed is true, while "yes" gives false.
            var mb = new CMeaningBuilder(new Dictionary<string, string>
            {
                { "position", "10,20,30" }, { "bad_xy", "10" }, { "count", "7" }, { "word", "seven" },
                { "on", "false" }, { "off", " 0 " }, { "imagelist", "icons.bmp,16,magenta" }, { "two", "a,b" },
                { "not_used", " 1 " }
            });

            Assert.True(mb.IsNotUsed());
            Assert.False(new CMeaningBuilder(new Dictionary<string, string> { { "not_used", "yes" } }).IsNotUsed());
            // GetXY uses the first two of "10,20,30", and a single number gives null. GetInt gives
            // null for text that isn't a number and for a missing key.
            Assert.Equal(10, mb.GetXY("Position").x);
            Assert.Equal(20, mb.GetXY("Position").y);
            Assert.Null(mb.GetXY("bad_xy"));
            Assert.Equal(7, mb.GetInt("COUNT"));
            Assert.Null(mb.GetInt("word"));
            Assert.Null(mb.GetInt("missing"));
            Assert.True(mb.GetBoolean("on"));
            Assert.False(mb.GetBoolean("off"));
            Assert.Null(mb.GetBoolean("ON"));
            // Get3Strings needs exactly three comma-separated parts, so "a,b" gives null.
            Assert.Equal(new[] { "icons.bmp", "16", "magenta" }, mb.Get3Strings("imagelist"));
            Assert.Null(mb.Get3Strings("two"));
        }

        /// <summary>
        /// Writes an archive: "FilesNumber=N", then one CRLF line per file with path, offset and
        /// length separated by tabs, and then all the data. Offsets count from the start of the
        /// data, so Play.bmp gets 0 and 8, and stop.bmp gets 8 and 4.
        /// </summary>
        private static void WriteCmp(string path, params string[] entries)
        {
            var header = new StringBuilder("FilesNumber=" + entries.Length / 2 + "\r\n");
            var data = new StringBuilder();
            for (int i = 0; i < entries.Length; i += 2)
            {
                header.Append(entries[i] + "\t" + data.Length + "\t" + entries[i + 1].Length + "\r\n");
                data.Append(entries[i + 1]);
            }
            File.WriteAllText(path, header.ToString() + data);
        }

        [Fact]
        public void ReadsFilesOutOfACmpArchive()
        {
            using (var dir = new TestDir())
            {
                WriteCmp(Path.Combine(dir.Path, "Buttons.cmp"), "Images\\Play.bmp", "PLAYDATA", "stop.bmp", "STOP");
                string brokenPath = Path.Combine(dir.Path, "broken.cmp");
                // Both header lines use the path a.bmp, with two data bytes "xy".
                File.WriteAllText(brokenPath, "FilesNumber=2\r\na.bmp\t0\t1\r\na.bmp\t1\t1\r\nxy");

                var reader = new CCmpReader(Path.Combine(dir.Path, "Buttons.cmp"));
                // Paths are matched without regard to case, backslashes included.
                Assert.Equal("PLAYDATA", Encoding.ASCII.GetString(reader.GetFile("images\\PLAY.bmp")));
                Assert.Equal(4, reader.GetSize("stop.bmp"));
                Assert.Null(reader.GetFile("none.bmp"));
                // A missing file gives null and size 0.
                Assert.Equal(0, reader.GetSize("none.bmp"));

                // A duplicate path spoils the whole header.
                Assert.Null(new CCmpReader(brokenPath).GetFile("a.bmp"));

                // The archive name "BUTTONS" finds Buttons.cmp in the skin folder without regard
                // to case. A null archive name gives no locator at all.
                var resources = new CSkinResourcesManager(dir.Path, dir.Path);
                byte[] bytes;
                long size;
                Assert.True(resources.GetBytes(CFileLocator.MakeFileLocator("BUTTONS", "Stop.BMP"), out bytes, out size));
                Assert.Equal("STOP", Encoding.ASCII.GetString(bytes));
                Assert.Equal(4, size);
                Assert.Null(CFileLocator.MakeFileLocator(null, "stop.bmp"));
            }
        }

        [Fact]
        public void FallsBackToLooseFilesBesideTheArchives()
        {
            using (var dir = new TestDir())
            using (var images = new TestDir())
            {
                // The archive entry has length 0. The manager then reads buttons/empty.bmp from
                // the image folder, in a subfolder named after the archive.
                WriteCmp(Path.Combine(dir.Path, "buttons.cmp"), "empty.bmp", "");
                images.File("buttons/empty.bmp", "LOOSE");

                var resources = new CSkinResourcesManager(dir.Path, images.Path);
                byte[] bytes;
                long size;
                Assert.True(resources.GetBytes(CFileLocator.MakeFileLocator("buttons", "empty.bmp"), out bytes, out size));
                Assert.Equal("LOOSE", Encoding.ASCII.GetString(bytes));
            }
        }
    }
}
