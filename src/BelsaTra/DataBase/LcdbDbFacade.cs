/*
 * Disposal pattern in which both branches of Dispose(bool) end in ReleaseNative, the managed
 * branch reaching it through Cleanup.
 */
using System;

namespace BelsaTra.DataBase
{
    
    public partial class LcdbDbFacade : IDisposable
    {
        private unsafe CSQLiteDB* m_db;
        
        protected virtual void Dispose(bool shouldDisposeManagedResources)
        {
            if (shouldDisposeManagedResources)
            {
                Cleanup();
            }
            else
            {
                ReleaseNative();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            // Skips finalization because the native release has already run through Dispose(true).
            GC.SuppressFinalize(this);
        }

        private void Cleanup()
        {
            ReleaseNative();
        }
    }
}
