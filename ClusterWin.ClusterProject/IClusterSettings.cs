using System.Globalization;

namespace ClusterWin
{
    /// <summary>
    /// The application settings a computation reads.
    /// </summary>
    public interface IClusterSettings
    {
        CultureInfo CurrentCulture { get; }
        bool ShowSortedDeviations { get; }
        bool TabulateAllSolutions { get; }
        bool GetFileOption(string strFile);
    }
}
