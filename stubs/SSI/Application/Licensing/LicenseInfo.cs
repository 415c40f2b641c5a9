// Stand-in for the maker's licensing service (SSI.Application.Licensing). It stands for a licence
// server that cannot be had: every check is refused, so the program runs as a demonstration.
namespace SSI.Application.Licensing
{
    public enum LicenseTypes { Demonstration, AcademicSite, AcademicResearch }

    public class LicenseInfo
    {
        public LicenseTypes LicenseType { get; private set; }

        /// <summary>
        /// Why the licence is what it is, for the licence information window.
        /// </summary>
        public string Status { get; private set; }

        private LicenseInfo() { }

        /// <summary>
        /// Asks the licence server for the product's licence. The server always refuses.
        /// </summary>
        public static LicenseInfo Read(string strProduct, string strVersion)
        {
            return new LicenseInfo
            {
                LicenseType = LicenseTypes.Demonstration,
                Status = string.Format("No licence for {0} {1} was granted: the licence server refused the request.",
                    strProduct, strVersion)
            };
        }
    }
}
