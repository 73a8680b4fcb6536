using AudialsKernel;

namespace BelsaTra.DataBase
{
    public partial class LcdbDbFacade
    {
        /// <summary>
        /// Frees the native database once; later calls find nothing to free.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            NativeKernel.Free(m_db);
            m_db = null;
        }
    }
}
