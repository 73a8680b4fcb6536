/*
 * Genre entry whose name and major genre are fixed at construction, while its display text starts
 * out as the name and can be replaced.
 */
namespace BelsaTra.ArtistBrowser
{
    
    internal class GenreItem : GenreItemInterface
    {
        private string name;
        private string display;
        private string majorGenre;
        
        public GenreItem(string name, string majorGenre)
        {
            this.name = name;
            this.display = name;
            this.majorGenre = majorGenre;
        }
    
        public string Name => name;
   
        public string Display
        {
            get => display;
            set => display = value;
        }

        public string MajorGenre => majorGenre;
    }
}
