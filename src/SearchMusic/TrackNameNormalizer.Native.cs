using AudialsKernel;

namespace SearchMusic
{
    public partial class TrackNameNormalizer
    {
        /// <summary>
        /// Frees the native parser once and drops the comparer; later calls find nothing to free.
        /// </summary>
        private unsafe void DisposeNativeResource()
        {
            NativeKernel.Free(trackNameParser);
            trackNameParser = null;
            fuzzy = null;
        }
    }
}
