using System;
using System.Globalization;
using SSI.Application;

namespace ClusterWin.ClusterProject
{
    public static class ClusterProjectFactory
    {
        public static IClusterProject OpenProject(string strProjectFile, IInterfaceRequest request)
        {
            throw new NotImplementedException();
        }

        public static IClusterProject CreateProject(string[] astrDataFiles, bool bCombine, IInterfaceRequest request,
            CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
