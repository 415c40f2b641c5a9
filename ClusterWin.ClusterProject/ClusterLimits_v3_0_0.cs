namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// Defines constants for verifying file sizes based on release 3.0.0.
    /// </summary>
    public abstract class ClusterLimits_v3_0_0
    {
        /// <summary>
        /// Gets the maximum number of variables supported.
        /// </summary>
        public const int MaxVariables = 1000;

        /// <summary>
        /// Gets the maximum number of groups (clusters) supported
        /// </summary>
        public const int MaxGroups = 30;

        /// <summary>
        /// Gets the maximum number of case supported for the lab edition.
        /// </summary>
        public const int MaxLabCases = 250;

        /// <summary>
        /// Gets the maximum number of cases supported for the demo edition.
        /// </summary>
        public const int MaxDemoCases = 50;

        /// <summary>
        /// Gets the maximum number of groups (clusters) supported for the
        /// demo edition.
        /// </summary>
        public const int MaxDemoGroups = 4;

    }
}
