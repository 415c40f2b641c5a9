using System.IO;

namespace ClusterWin.ClusterProject
{
    public static class ClusterProjectInfo
    {
        public const string FileFilter = "Cluster projects (*.ccea)|*.ccea|All files (*.*)|*.*";

        public const string DataFileFilter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";

        /// <summary>
        /// The project file that belongs to a data file: the same path with the extension .ccea.
        /// </summary>
        public static string CreateProjectFileName(string strDataFile)
        {
            return Path.ChangeExtension(strDataFile, ".ccea");
        }
    }
}
