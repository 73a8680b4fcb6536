/*
 * Implements the dispose pattern for a normalizer holding a raw native parser pointer, with
 * explicit disposal and the non-disposing path both ending in the same native cleanup call.
 */
using System;

namespace SearchMusic
{
    public partial class TrackNameNormalizer : IDisposable
    {
        private unsafe global::CTrackNameParser* trackNameParser;
        private BelsaTra.ArtistBrowser.FuzzyStringComparer fuzzy;

        #region Dispose implementation

        private void DisposeUnmanagedResource()
        {
            DisposeNativeResource();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeUnmanagedResource();
            }
            else
            {
                DisposeNativeResource();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Runs only after Dispose(true) returns, so finalization is suppressed only once
            // cleanup has completed.
            GC.SuppressFinalize(this);
        }

        #endregion // Dispose implementation
    }
}
