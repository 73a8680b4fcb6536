namespace BelsaTra.ArtistBrowser
{
    /// <summary>
    /// One genre of the artist browser: its fixed name, the text shown for it and the major genre
    /// it belongs to.
    /// </summary>
    internal interface GenreItemInterface
    {
        string Name { get; }

        string Display { get; set; }

        string MajorGenre { get; }
    }
}
