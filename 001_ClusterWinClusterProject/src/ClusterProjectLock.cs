using System;

namespace ClusterWin
{
    /// <summary>
    /// Keeps a second computation of the same project out while one runs.
    /// </summary>
    public class ClusterProjectLock : IDisposable
    {
        public bool Acquire(string strProjectFile)
        {
            throw new NotImplementedException();
        }

        public void Release()
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            Release();
        }
    }
}
