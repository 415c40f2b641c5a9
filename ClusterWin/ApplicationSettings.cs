/*
 * Persists the application's user preferences as XML in a per-user data folder and exposes them
 * through several interfaces. Every value lives in one ApplicationSettings_v3_1_0 instance held in
 * oParameters, and the wrapper properties read and write its fields directly, so changes reach
 * disk only when Save is called. Load reads the root element name of an existing file to choose
 * which layout class to deserialize, and converts the older layout with an explicit cast.
 * File-inclusion flags and the manual file size are addressed by string keys, through reflection
 * or fixed names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

using ClusterWin;
using SSI.Application;

namespace ClusterWin
{
    public class ApplicationSettings : IClusterSettings, SSI.Application.IApplicationSettings, SSI.Application.IOptionalFiles, SSI.Application.IMemoryManagement
    {
        /// <summary>
        /// The product version text is stripped from UserAppDataPath so the location stays the same
        /// across versions. For example, with version "3.1.0", a path ending in "\3.1.0" becomes
        /// one ending in "\", and every version reads the same file.
        /// </summary>
        private static readonly string strSettingsFile =  Path.Combine(Application.UserAppDataPath.Replace(Application.ProductVersion, string.Empty), "CCEASettings.xml");

        private const int iMaxRecentProjects = 6;

        /// <summary>
        /// Older settings layout, kept so that Load can still read files written in it and convert
        /// them. XmlSerializer constructs the object before filling it, so any element missing from
        /// the file keeps the default given here.
        /// </summary>
        public class ApplicationSettings_v3_0_0
        {
            public string ProjectFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            public List<string> MostRecentlyUsed = new List<string>();
            public FormWindowState ScreenState;
            public Size ScreenSize = new Size(800, 600);
            public Point ScreenLocation = new System.Drawing.Point(100, 100);
            public SerializableFont DataEditorFont = new Font("Courier New", 8);
            public bool GROUP = true;
            public bool ID;
            public bool LOG = true;
            public bool ENSEMBLE = true;
            public bool ShowSortedDeviations = true;
            public bool TabulateAllSolutions;
            public MemoryManagementScheme MemoryScheme;
            public int FileSize = 134217728; // == 128 * 1024 * 1024 ==> 128 MB
            public bool WebUpdates = true;
            public ApplicationSettings_v3_0_0() { }
        }

        /// <summary>
        /// Current layout, written by Save and read by the wrapper properties. Its class name
        /// becomes the XML root element, and Load compares against that name to detect the format.
        /// </summary>
        public class ApplicationSettings_v3_1_0
        {
            public string ProjectFolder = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            public List<string> MostRecentlyUsed = new List<string>();
            public WebUpdateCheckOptions UpdateCheckOption;
            public FormStateManager FormStateManager = new FormStateManager();
            public SerializableFont DataEditorFont = new Font("Courier New", 8);
            public StartupOption StartupOption;            
            public bool GROUP = true;            
            public bool ID;            
            public bool LOG = true;            
            public bool ENSEMBLE = true;
            public bool ShowSortedDeviations = true;
            public bool TabulateAllSolutions;
            public MemoryManagementScheme MemoryScheme;
            public int FileSize = 134217728; // == 128 * 1024 * 1024 ==> 128 MB

            /// <summary>
            /// CultureInfo is not serialized. CurrentCultureName below carries it in the XML as a
            /// name and rebuilds it on read.
            /// </summary>
            [XmlIgnore]
            public CultureInfo CurrentCulture = CultureInfo.CurrentCulture;
            public string CurrentCultureName
            {
                get { return CurrentCulture.Name; }
                set
                {
                    // A non-empty name such as "en" is turned into a specific culture ("en-US").
                    // An empty name, which is what the invariant culture reports, falls back to
                    // the thread's current culture.
                    if (value.Length > 0)
                        CurrentCulture = CultureInfo.CreateSpecificCulture(value);
                    else
                        CurrentCulture = CultureInfo.CurrentCulture;
                }
            }

            /// <summary>
            /// Upgrade conversion used by Load. The old screen state, size and location have no
            /// counterpart and are dropped. FormStateManager, MemoryScheme and FileSize are not
            /// copied, so they keep this class's defaults.
            /// </summary>
            public static explicit operator ApplicationSettings_v3_1_0(ApplicationSettings_v3_0_0 oOldSettings)
            {
                ApplicationSettings_v3_1_0 oNewSettings = new ApplicationSettings_v3_1_0();
                oNewSettings.ProjectFolder = oOldSettings.ProjectFolder;
                oNewSettings.MostRecentlyUsed = oOldSettings.MostRecentlyUsed;
                oNewSettings.DataEditorFont = oOldSettings.DataEditorFont;
                
                // The old layout had no startup choice, so one is set explicitly.
                oNewSettings.StartupOption = StartupOption.NewProject;

                oNewSettings.GROUP = oOldSettings.GROUP;
                oNewSettings.ID = oOldSettings.ID;
                oNewSettings.LOG = oOldSettings.LOG;
                oNewSettings.ENSEMBLE = oOldSettings.ENSEMBLE;
                oNewSettings.ShowSortedDeviations = oOldSettings.ShowSortedDeviations;
                oNewSettings.TabulateAllSolutions = oOldSettings.TabulateAllSolutions;
                // The old on/off flag maps onto two values of the new enum: true becomes
                // CheckIfDue and false becomes Never.
                if (oOldSettings.WebUpdates)
                    oNewSettings.UpdateCheckOption = WebUpdateCheckOptions.CheckIfDue;
                else
                    oNewSettings.UpdateCheckOption = WebUpdateCheckOptions.Never;

                oNewSettings.CurrentCulture = CultureInfo.CurrentCulture;

                return oNewSettings;
            }
        }

        /// <summary>
        /// Single backing store for every property. Load replaces this reference outright, so an
        /// object obtained earlier through it, such as the FormStateManager, no longer belongs to
        /// the live settings after a Load.
        /// </summary>
        private ApplicationSettings_v3_1_0 oParameters = new ApplicationSettings_v3_1_0();

        public CultureInfo CurrentCulture
        {
            get { return oParameters.CurrentCulture; }
            set { oParameters.CurrentCulture = value; }
        }

        public WebUpdateCheckOptions UpdateCheckOption
        {
            get { return oParameters.UpdateCheckOption; }
            set { oParameters.UpdateCheckOption = value; }
        }

        /// <summary>
        /// Read-only; callers change form state through the returned manager, which is saved with
        /// the rest of oParameters.
        /// </summary>
        public SSI.Application.IFormStateManager FormStateManager
        {
            get { return oParameters.FormStateManager; }
        }

        /// <summary>
        /// Serializes the whole oParameters object as indented UTF-8 XML under the
        /// "ApplicationSettings" namespace, replacing the file. Any failure, such as an unwritable
        /// folder, is shown in a message box and reported as false instead of being thrown.
        /// </summary>
        public bool Save()
        {
            try
            {
                XmlSerializer oXmlSerializer = new XmlSerializer(typeof(ApplicationSettings_v3_1_0), "ApplicationSettings");
                using (XmlTextWriter oXmlTextWriter = new XmlTextWriter(strSettingsFile, Encoding.UTF8))
                {
                    oXmlTextWriter.Formatting = Formatting.Indented;

                    oXmlSerializer.Serialize(oXmlTextWriter, oParameters);

                    oXmlTextWriter.Close();
                }
            }
            catch (Exception oException)
            {
                MessageBox.Show(oException.Message, oException.Source, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Parses the file twice: first into an XmlDocument only to learn the root element name,
        /// then with the serializer for the matching class. If the name matches neither class,
        /// oParameters is left as it was and true is returned.
        /// </summary>
        public bool Load()
        {
            try
            {
                if (File.Exists(strSettingsFile))
                {
                    XmlDocument oXmlDocument = new XmlDocument();
                    // Clearing the resolver stops external resources such as DTDs from being
                    // fetched while parsing.
                    oXmlDocument.XmlResolver = null;
                    oXmlDocument.Load(strSettingsFile);
                    // LastChild rather than FirstChild, because an XML declaration, when present,
                    // is the first child of the document.
                    string strName = oXmlDocument.LastChild.Name;

                    if (strName == typeof(ApplicationSettings_v3_1_0).Name)
                    {
                        XmlSerializer oNewSerializer = new XmlSerializer(typeof(ApplicationSettings_v3_1_0), "ApplicationSettings");
                        using (XmlTextReader oNewReader = new XmlTextReader(strSettingsFile))
                        {
                            oNewReader.XmlResolver = null;
                            ApplicationSettings_v3_1_0 oNewParameters = oNewSerializer.Deserialize(oNewReader) as ApplicationSettings_v3_1_0;
                            oNewReader.Close();
                            oParameters = oNewParameters;
                        }
                    }
                    else if (strName == typeof(ApplicationSettings_v3_0_0).Name)
                    {
                        XmlSerializer oOldSerializer = new XmlSerializer(typeof(ApplicationSettings_v3_0_0), "ApplicationSettings");
                        using (XmlTextReader oOldReader = new XmlTextReader(strSettingsFile))
                        {
                            oOldReader.XmlResolver = null;
                            ApplicationSettings_v3_0_0 oOldParameters = oOldSerializer.Deserialize(oOldReader) as ApplicationSettings_v3_0_0;
                            oOldReader.Close();
                            oParameters = (ApplicationSettings_v3_1_0)oOldParameters;
                        }
                    }
                }
                else
                {
                    oParameters = new ApplicationSettings_v3_1_0();
                }
            }
            catch (FileNotFoundException)
            {
                // Covers a file removed between the Exists check and the read; it quietly gets
                // defaults and still counts as success.
                oParameters = new ApplicationSettings_v3_1_0();
            }
            catch (Exception oException)
            {
                // Any other error, such as malformed XML, shows a message, resets to defaults and
                // returns false.
                MessageBox.Show(oException.Message, oException.Source, MessageBoxButtons.OK, MessageBoxIcon.Information);
                oParameters = new ApplicationSettings_v3_1_0();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Looks up a public instance property by name. An unknown name makes GetProperty return
        /// null, so GetValue throws and null comes back. The private GROUP, ID, LOG and ENSEMBLE
        /// properties are not found this way either.
        /// </summary>
        public object GetSetting(string strSettingName)
        {
            try
            {
                return GetType().GetProperty(strSettingName).GetValue(this, null);
            }
            catch
            {
                return null;
            }
        }

        public string ProjectFolder
        {
            get
            {
                return oParameters.ProjectFolder;
            }
            set
            {
                oParameters.ProjectFolder = value;
            }
        }
        /// <summary>
        /// The getter returns a copy, so editing the array does not change the stored list; the
        /// setter copies the given array into a new list.
        /// </summary>
        public string[] MostRecentlyUsed
        {
            get
            {
                return oParameters.MostRecentlyUsed.ToArray();
            }
            set
            {
                oParameters.MostRecentlyUsed = new List<string>(value);
            }
        }

        public StartupOption StartupOption
        {
            get { return oParameters.StartupOption;}
            set { oParameters.StartupOption = value; }
        }

        public Font DataEditorFont
        {
            get
            {
                return oParameters.DataEditorFont;
            }
            set
            {
                oParameters.DataEditorFont = value;
            }
        }

        public bool ShowSortedDeviations
        {
            get
            {
                return oParameters.ShowSortedDeviations;
            }
            set
            {
                oParameters.ShowSortedDeviations = value;
            }
        }

        public bool TabulateAllSolutions
        {
            get { return oParameters.TabulateAllSolutions; }
            set { oParameters.TabulateAllSolutions = value; }
        }

        /// <summary>
        /// These private properties exist so SetFileOption can set a flag by reflection; their
        /// names must match the keys in FileOptions exactly.
        /// </summary>
        bool GROUP
        {
            get { return oParameters.GROUP; }
            set { oParameters.GROUP = value; }
        }
        bool ID
        {
            get { return oParameters.ID; }
            set { oParameters.ID = value; }
        }
        bool LOG
        {
            get { return oParameters.LOG; }
            set { oParameters.LOG = value; }
        }
        bool ENSEMBLE
        {
            get { return oParameters.ENSEMBLE; }
            set { oParameters.ENSEMBLE = value; }
        }
        public IEnumerable<string> Files
        {
            get { return FileOptions.Keys;}
        }
        /// <summary>
        /// Builds a new dictionary on every access, so writing into it changes nothing; use
        /// SetFileOption to change a flag.
        /// </summary>
        public IDictionary<string, bool> FileOptions
        {
            get
            {
                return new Dictionary<string, bool>()
                {
                    {"GROUP", oParameters.GROUP},
                    {"ID", oParameters.ID},
                    {"LOG", oParameters.LOG},
                    {"ENSEMBLE", oParameters.ENSEMBLE}
                };
            }
        }
        public bool GetFileOption(string strFile)
        {
            // Turns an extension into a key: ".log" becomes "LOG". Every dot is removed, so
            // "a.log" becomes "ALOG" and is rejected.
            string strTemp = strFile.ToUpper().Replace(".", "");
            if (!FileOptions.Keys.Contains(strTemp))
                throw new Exception("Unknown extension");
            return FileOptions[strTemp];
        }
        public void SetFileOption(string strFile, bool bInclude)
        {
            string strTemp = strFile.ToUpper().Replace(".", "");
            if (!FileOptions.Keys.Contains(strTemp))
                throw new Exception("Unknown extension");
            // NonPublic is required to reach the private properties above. The key check before it
            // guarantees GetProperty finds one, so SetValue is never called on null.
            GetType().GetProperty(strTemp, System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Static
                | System.Reflection.BindingFlags.NonPublic).SetValue(this, bInclude, null);
        }
        /// <summary>
        /// Applies each entry in turn; an unknown key throws partway through, leaving the earlier
        /// entries already applied.
        /// </summary>
        public void SetFileOptions(IDictionary<string, bool> options)
        {
            foreach (string strFile in options.Keys)
                SetFileOption(strFile, options[strFile]);
        }

        /// <summary>
        /// One entry, in the same order as the names in ManualSizeList.
        /// </summary>
        public int[] Sizes
        {
            get { return new int[] { oParameters.FileSize }; }
        }

        public MemoryManagementScheme MemoryScheme
        {
            get { return oParameters.MemoryScheme; }
            set { oParameters.MemoryScheme = value; }
        }
        
        public string[] ManualSizeList
        {
            get
            {
                return new string[] { "FileSize" };
            }
        }
        /// <summary>
        /// Results follow the order requested; with the default, ("FileSize", "FileSize") gives
        /// {134217728, 134217728}. Names are matched case-sensitively, and any other name throws.
        /// </summary>
        public int[] GetManualSizes(params string[] astrRequestedSizes)
        {
            int[] aiResults = new int[astrRequestedSizes.Length];
            for (int i = 0; i < astrRequestedSizes.Length; i++)
            {
                if (astrRequestedSizes[i] == "FileSize")
                    aiResults[i] = oParameters.FileSize;
                else
                    throw new Exception("Unknown size type");
            }

            return aiResults;
        }
        /// <summary>
        /// Pairs names with sizes by index, so aiSizes must be at least as long as the name array.
        /// An unknown name throws after earlier pairs have already been stored, and the size values
        /// themselves are not checked.
        /// </summary>
        public void SetManualSizes(string[] astrRequestedSizes, int[] aiSizes)
        {
            for (int i = 0; i < astrRequestedSizes.Length; i++)
            {
                if (astrRequestedSizes[i] == "FileSize")
                    oParameters.FileSize = aiSizes[i];
                else
                    throw new Exception("Unknown size type");
            }
        }
    }
}
