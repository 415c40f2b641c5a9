/*
 * Holds the state the whole program shares and the links it opens. The settings object is created
 * once. The licence is fetched on first use. Name and version come from the assembly's own
 * attributes. Help, manual, website, mail and download addresses are read from the configuration
 * file's appSettings and handed to the desktop by OpenAddress, which reports failures in a message
 * box. The update check downloads one version string and compares it with the running version:
 * silently at start, or with a reply on request.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

using SSI.Application.Licensing;

namespace ClusterWin
{
    /// <summary>
    /// What the whole program shares: its settings, its licence and the help and web links.
    /// </summary>
    public static class ClusterApplication
    {
        /// <summary>
        /// Built during static initialisation, so every caller shares the same settings object.
        /// </summary>
        private static readonly ApplicationSettings oAppSettings = new ApplicationSettings();
        private static LicenseInfo oLicenseInfo;

        public static ApplicationSettings AppSettings
        {
            get { return oAppSettings; }
        }

        public static LicenseInfo LicenseInfo
        {
            get
            {
                // Lazy read: if LicenseInfo.Read returns null, each later access calls it again.
                if (oLicenseInfo == null)
                    ReadLicense();
                return oLicenseInfo;
            }
        }

        public static string ProductName
        {
            get { return typeof(ClusterApplication).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        public static Version ProductVersion
        {
            get { return typeof(ClusterApplication).Assembly.GetName().Version; }
        }

        /// <summary>
        /// Asks the licensing service for this product's licence.
        /// </summary>
        public static void ReadLicense()
        {
            oLicenseInfo = LicenseInfo.Read(ProductName, ProductVersion.ToString(3));
        }

        public static void ShowHelpTopic(IWin32Window owner, string strTopic)
        {
            // HelpUrl is used as a format pattern with the topic as {0}; when the key is missing,
            // Setting yields an empty string and the address is empty.
            OpenAddress(owner, string.Format(Setting("HelpUrl"), strTopic));
        }

        public static void ShowManual()
        {
            OpenAddress(null, Setting("ManualUrl"));
        }

        public static void ShowWebsite()
        {
            OpenAddress(null, Setting("WebsiteUrl"));
        }

        public static void EmailSupport()
        {
            // EscapeDataString makes the subject fit for a mailto address, turning its spaces into
            // %20.
            OpenAddress(null, string.Format("mailto:{0}?subject={1}", Setting("SupportEmail"),
                Uri.EscapeDataString(string.Format("{0} {1} support", ProductName, ProductVersion.ToString(3)))));
        }

        /// <summary>
        /// At start: offers the download page when the version server names a newer version.
        /// Says nothing when the option is Never or the server cannot be reached.
        /// </summary>
        public static void CheckForUpdates()
        {
            // Only Never skips the check; every other option checks on each call.
            if (AppSettings.UpdateCheckOption == SSI.Application.WebUpdateCheckOptions.Never)
                return;
            Version newest = ReadNewestVersion();
            if (newest != null && newest > ProductVersion)
                OfferDownload(newest);
        }

        /// <summary>
        /// The same check on request, saying its result.
        /// </summary>
        public static void ShowUpdates()
        {
            Version newest = ReadNewestVersion();
            // Null covers any failure, because ReadNewestVersion catches every exception.
            if (newest == null)
                MessageBox.Show("The version server could not be reached.  Please try again later.",
                    "Check for Newer Version", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else if (newest > ProductVersion)
                OfferDownload(newest);
            else
                MessageBox.Show(string.Format("You have the newest version ({0}).", ProductVersion.ToString(3)),
                    "Check for Newer Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowAcademicUseRestriction()
        {
            MessageBox.Show("This academic licence is for teaching and non-commercial research only.  " +
                "Results may not be used for commercial work.", "Academic Use Restriction",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowLicenseManager()
        {
            MessageBox.Show(string.Format("Licence type: {0}\n\n{1}", LicenseInfo.LicenseType, LicenseInfo.Status),
                "License Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The newest version named by the version server, or null when it cannot be read.
        /// </summary>
        private static Version ReadNewestVersion()
        {
            try
            {
                // A relative VersionUrl is resolved against the program's directory; an absolute
                // one is used as it stands.
                Uri uri = new Uri(new Uri(AppDomain.CurrentDomain.BaseDirectory), Setting("VersionUrl"));
                using (WebClient client = new WebClient())
                {
                    // Trim drops a trailing newline. Text that Version cannot parse throws, which
                    // the catch below turns into null.
                    return new Version(client.DownloadString(uri).Trim());
                }
            }
            catch
            {
                return null;
            }
        }

        private static void OfferDownload(Version newest)
        {
            // Only a Yes answer opens the download page.
            if (MessageBox.Show(string.Format("Version {0} is available; you have version {1}.  Would you like to open the download page?",
                newest, ProductVersion.ToString(3)), "Newer Version Available", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
                OpenAddress(null, Setting("DownloadUrl"));
        }

        private static string Setting(string strKey)
        {
            // A missing key gives an empty string, never null.
            return ConfigurationManager.AppSettings[strKey] ?? string.Empty;
        }

        /// <summary>
        /// Hands the address to the desktop's browser or mail program.
        /// </summary>
        private static void OpenAddress(IWin32Window owner, string strAddress)
        {
            try
            {
                // On Unix the address is passed to xdg-open as its argument; elsewhere
                // Process.Start is given the address itself.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", strAddress);
                else
                    Process.Start(strAddress);
            }
            catch (Exception ex)
            {
                // owner is null for the calls made without a window, and then the box has no
                // parent.
                MessageBox.Show(owner, string.Format("'{0}' could not be opened.\n{1}", strAddress, ex.Message),
                    ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
