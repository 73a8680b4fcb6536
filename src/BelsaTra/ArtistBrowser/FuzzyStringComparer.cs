namespace BelsaTra.ArtistBrowser
{
    /// <summary>
    /// Compares artist and track names loosely; TrackNameNormalizer holds one.
    /// </summary>
    internal class FuzzyStringComparer
    {
    }
}
