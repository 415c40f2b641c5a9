using System;
using System.Globalization;
using System.IO;
using SSI.Application;

namespace ClusterWin.ClusterProject
{
    public static class ClusterProjectFactory
    {
        /// <summary>
        /// Reads a .ccea project file. The request is not needed to read one.
        /// </summary>
        public static IClusterProject OpenProject(string strProjectFile, IInterfaceRequest request)
        {
            return ClusterProjectFile.Open(strProjectFile);
        }

        /// <summary>
        /// Writes a new project beside the first data file, with that file's columns as its
        /// variables, and returns it. The flag and the request are not used.
        /// </summary>
        public static IClusterProject CreateProject(string[] astrDataFiles, bool bCombine, IInterfaceRequest request,
            CultureInfo culture)
        {
            string strDataFile = Path.GetFullPath(astrDataFiles[0]);
            ClusterProjectFile project = new ClusterProjectFile(ClusterProjectInfo.CreateProjectFileName(strDataFile));
            project.SetDataFile(strDataFile);
            project.BuildVarsFromDataFile(null, culture);
            project.Save();
            return project;
        }
    }
}
