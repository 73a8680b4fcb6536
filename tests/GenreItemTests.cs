/*
 * Checks that a GenreItem keeps the name and major genre it was built with, and that its Display
 * starts as the name and can be changed without changing Name.
 */
using BelsaTra.ArtistBrowser;
using Xunit;

namespace VelraTix.Tests
{
    public class GenreItemTests
    {
        [Fact]
        public void DisplayStartsAsTheNameAndChangesAlone()
        {
            GenreItemInterface item = new GenreItem("Acid Jazz", "Jazz");
            Assert.Equal("Acid Jazz", item.Display);
            item.Display = "Acid-Jazz";
            Assert.Equal("Acid-Jazz", item.Display);
            Assert.Equal("Acid Jazz", item.Name);
            Assert.Equal("Jazz", item.MajorGenre);
        }
    }
}
