using System;
using SSI.Application;
using SSI.Application.Licensing;
using CoClusterEngineLib;

namespace ClusterWin.ClusterProject
{
    public static class ClusterProjectEstimation
    {
        /// <summary>
        /// Batch computation: stops on errors of the build report and goes on otherwise.
        /// </summary>
        public static bool EstimateProject(string strProjectFile, ClusterProjectLock oLock, LicenseInfo license,
            bool bShowSortedDeviations, bool bTabulateAllSolutions, IClusterStatus progress, IStatus status,
            IClusterSettings settings)
        {
            return EstimateProject(strProjectFile, oLock, license, bShowSortedDeviations, bTabulateAllSolutions,
                progress, status, null, settings);
        }

        /// <summary>
        /// Computation from the project window: the build report is shown through the request,
        /// and the computation goes on only on OK.
        /// </summary>
        public static bool EstimateProject(string strProjectFile, ClusterProjectLock oLock, LicenseInfo license,
            bool bShowSortedDeviations, bool bTabulateAllSolutions, IClusterStatus progress, IStatus status,
            IInterfaceRequest request, IClusterSettings settings)
        {
            throw new NotImplementedException();
        }
    }
}
