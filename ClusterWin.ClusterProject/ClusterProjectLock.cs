using System;
using System.Diagnostics;
using System.IO;

namespace ClusterWin
{
    /// <summary>
    /// Keeps a second computation of the same project out while one runs: a lock file beside the
    /// project holds the id of the process computing it. A lock file left by a process that has
    /// ended is taken over.
    /// </summary>
    public class ClusterProjectLock : IDisposable
    {
        private FileStream streamLock;
        private string strLockFile;

        public bool Acquire(string strProjectFile)
        {
            if (streamLock != null)
                return false;
            string strFile = Path.GetFullPath(strProjectFile) + ".lock";
            for (int iTry = 0; iTry < 2; iTry++)
            {
                try
                {
                    streamLock = new FileStream(strFile, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
                    byte[] abId = System.Text.Encoding.ASCII.GetBytes(Process.GetCurrentProcess().Id.ToString());
                    streamLock.Write(abId, 0, abId.Length);
                    streamLock.Flush();
                    strLockFile = strFile;
                    return true;
                }
                catch (IOException)
                {
                    if (iTry > 0 || !IsStale(strFile))
                        return false;
                    File.Delete(strFile);
                }
            }
            return false;
        }

        public void Release()
        {
            if (streamLock == null)
                return;
            streamLock.Dispose();
            streamLock = null;
            File.Delete(strLockFile);
        }

        public void Dispose()
        {
            Release();
        }

        /// <summary>
        /// Whether the lock file names a process that no longer runs.
        /// </summary>
        private static bool IsStale(string strFile)
        {
            int iProcess;
            try
            {
                using (FileStream stream = new FileStream(strFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(stream))
                    if (!int.TryParse(reader.ReadToEnd().Trim(), out iProcess))
                        return false;
                Process.GetProcessById(iProcess).Dispose();
                return false;
            }
            catch (ArgumentException)
            {
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
