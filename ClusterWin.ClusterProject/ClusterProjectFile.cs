/*
 * Holds every setting of one cluster project in memory and moves it to and from an XML project
 * file, tracking whether anything has changed since the last load or save. Open and Save both run
 * XmlSerializer over the nested settings class, so the field layout of that class is the file
 * format. Open builds the object through the same constructor a new project uses, then clears the
 * dirty flag. The setters store their value through one generic Set helper, which raises the dirty
 * flag only when the value differs. QueryErrors judges ranges and file existence, and file names
 * are resolved against the project folder only when they are used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SSI.Application;
using SSI.Data.IO;

namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// A cluster project kept in one .ccea file written with XmlSerializer. Every Set stores what
    /// it is given, in range or not, because the views write each keystroke; QueryErrors reports
    /// the values a computation cannot use. Relative file names are read against the project's
    /// folder.
    /// </summary>
    public class ClusterProjectFile : IClusterProject
    {
        #region Defaults and ranges

        // { default, minimum, maximum }, from the designer values of the settings views. They
        // disagree on the groups: the ensemble view's minimum of 2 is kept for both (one group is
        // no clustering), and its default maximum of 5 (a range of 2 to 2 gives one solution).
        private static readonly int[] aiMinGroups = { 2, 2, ClusterLimits_v3_0_0.MaxGroups };
        private static readonly int[] aiMaxGroups = { 5, 2, ClusterLimits_v3_0_0.MaxGroups };
        private static readonly int[] aiNumReplications = { 1, 1, 1000 };
        private static readonly int[] aiMinGroupSize = { 1, 1, 1000000 };
        private static readonly int[] aiMinUserStartGroups = { 2, 2, 25 };
        private static readonly int[] aiMaxUserStartGroups = { 5, 2, 25 };
        private static readonly int[] aiRandomSeed = { 0, 0, 10000 };
        /// <summary>
        /// Outlier distance is the only double range, so it does not go through the int-only Get
        /// and CheckRange helpers: GetOutlierDistance copies it by hand and QueryKMeansErrors
        /// checks it inline.
        /// </summary>
        private static readonly double[] adOutlierDistance = { 3.0, 0.0, 10.0 };

        #endregion

        #region Stored settings

        /// <summary>
        /// One column of the data file after the ID column: Label is the header text trimmed by
        /// BuildVarsFromDataFile, and Include says whether the column takes part; QueryErrors
        /// counts only the included ones.
        /// </summary>
        public class ProjectVariable
        {
            public string Label = string.Empty;
            public bool Include = true;
        }

        /// <summary>
        /// One member run of an ensemble. Every run stores both StartingStrategy and Linkage, but
        /// Method decides which one is read: the KMeans overloads of AddEnsembleRun and
        /// SetEnsembleRunInfo set StartingStrategy, the Hierarchical ones set Linkage, and the
        /// other field keeps whatever it held.
        /// </summary>
        public class EnsembleRun
        {
            public ClusterMethod Method;
            public int NumGroups;
            public StartingStrategy StartingStrategy;
            public HierarchicalLinkageMethod Linkage;
        }

        /// <summary>
        /// What the .ccea file holds; the class name is the root element, so a later layout can
        /// be told apart from this one.
        /// </summary>
        public class ClusterProject_v3_0_0
        {
            /// <summary>
            /// Each field starts at its default, so when XmlSerializer reads a file that lacks an
            /// element, the field keeps that default rather than zero or null; the ranged ints take
            /// theirs from index 0 of the arrays above.
            /// </summary>
            public string Notes = string.Empty;
            public string DataFile = string.Empty;
            public List<ProjectVariable> Variables = new List<ProjectVariable>();
            public ClusterMethod ClusterMethod = ClusterMethod.KMeans;
            public int MinGroups = aiMinGroups[0];
            public int MaxGroups = aiMaxGroups[0];
            public int NumReplications = aiNumReplications[0];
            public int MinGroupSize = aiMinGroupSize[0];
            public bool IncludeAllCases = true;
            public double OutlierDistance = adOutlierDistance[0];
            public bool Standardize = true;
            public bool Center = true;
            public StartingStrategy StartingStrategy = StartingStrategy.MIXED;
            public string UserStartFile = string.Empty;
            public int MinUserStartGroups = aiMinUserStartGroups[0];
            public int MaxUserStartGroups = aiMaxUserStartGroups[0];
            public int RandomSeed = aiRandomSeed[0];
            public HierarchicalLinkageMethod LinkageMethod = HierarchicalLinkageMethod.Average;
            public bool UseCustomEnsembleFile;
            public string CustomEnsembleFile = string.Empty;
            public List<EnsembleRun> EnsembleRuns = new List<EnsembleRun>();
        }

        /// <summary>
        /// Replaced as a whole by Open; every getter and setter works through this one object, so
        /// Save writes exactly what was last set.
        /// </summary>
        private ClusterProject_v3_0_0 oSettings = new ClusterProject_v3_0_0();
        /// <summary>
        /// Held as a full path, because the constructor and SaveAs pass the name through
        /// Path.GetFullPath; GetProjectPath takes its folder as the base for relative file names.
        /// </summary>
        private string strProjectFile;
        /// <summary>
        /// True while oSettings holds changes not yet written; raised by Set only on a real change
        /// and by the methods that add or remove runs, and cleared by Open and by a successful
        /// Save.
        /// </summary>
        private bool bIsDirty;

        #endregion

        #region Construction, open and save

        /// <summary>
        /// A new, unsaved project that will be written to the given file.
        /// </summary>
        internal ClusterProjectFile(string strFile)
        {
            // GetFullPath uses the current directory at construction, so the folder that later
            // relative names resolve against is fixed here and does not follow later changes of
            // the current directory.
            strProjectFile = Path.GetFullPath(strFile);
            // A project that has never been written starts dirty, so it counts as unsaved until
            // Save succeeds.
            bIsDirty = true;
        }

        internal static ClusterProjectFile Open(string strFile)
        {
            // The constructor makes the name a full path, and the reader below opens that path.
            ClusterProjectFile project = new ClusterProjectFile(strFile);
            // The second argument of this XmlSerializer constructor is the default XML namespace,
            // so elements are read in the ClusterProject namespace; Save passes the same value,
            // and Deserialize rejects a root element in another namespace.
            XmlSerializer oXmlSerializer = new XmlSerializer(typeof(ClusterProject_v3_0_0), "ClusterProject");
            using (XmlTextReader oReader = new XmlTextReader(project.strProjectFile))
            {
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // file refers to.
                oReader.XmlResolver = null;
                project.oSettings = (ClusterProject_v3_0_0)oXmlSerializer.Deserialize(oReader);
            }
            // Cleared only after Deserialize returns, because the constructor marked the project
            // dirty; if reading throws, no project object reaches the caller.
            project.bIsDirty = false;
            return project;
        }

        public string GetProjectFileName() { return strProjectFile; }
        /// <summary>
        /// The folder of the full project path; ResolvePath combines relative file names with it.
        /// </summary>
        public string GetProjectPath() { return Path.GetDirectoryName(strProjectFile); }
        public bool GetDirtyStatus() { return bIsDirty; }

        /// <summary>
        /// Writes the project file; returns the new dirty state. A failed write throws and leaves
        /// the project dirty.
        /// </summary>
        public bool Save()
        {
            XmlSerializer oXmlSerializer = new XmlSerializer(typeof(ClusterProject_v3_0_0), "ClusterProject");
            // XmlTextWriter creates the file or overwrites an existing one at strProjectFile.
            using (XmlTextWriter oWriter = new XmlTextWriter(strProjectFile, Encoding.UTF8))
            {
                oWriter.Formatting = Formatting.Indented;
                oXmlSerializer.Serialize(oWriter, oSettings);
            }
            bIsDirty = false;
            // Always false at this point, since a failure leaves by exception.
            return bIsDirty;
        }

        /// <summary>
        /// Writes the project under a new name, which it keeps; a failed write keeps the old one.
        /// </summary>
        public bool SaveAs(string strFile)
        {
            string strOldFile = strProjectFile;
            // The new name has to be in place before Save, which writes to strProjectFile.
            strProjectFile = Path.GetFullPath(strFile);
            try
            {
                return Save();
            }
            catch
            {
                // Restoring the previous name before rethrowing keeps the project pointing at the
                // file it had before the call.
                strProjectFile = strOldFile;
                throw;
            }
        }

        #endregion

        #region Notes, data file and variables

        public string GetNotes() { return oSettings.Notes; }
        /// <summary>
        /// A null from the caller is stored as an empty string, so this field does not take null
        /// through the setter, and the Length checks elsewhere can rely on that.
        /// </summary>
        public bool SetNotes(string strRtf) { return Set(ref oSettings.Notes, strRtf ?? string.Empty); }
        public string GetDataFile() { return oSettings.DataFile; }
        public bool SetDataFile(string strFile) { return Set(ref oSettings.DataFile, strFile ?? string.Empty); }

        /// <summary>
        /// Replaces the variables with the columns of the data file's first row, all included;
        /// the first column is the case ID. Returns whether the list changed.
        /// </summary>
        public bool BuildVarsFromDataFile(IStatus status, CultureInfo culture)
        {
            // RequireDataFile throws before anything is read when no data file is named; whether
            // the file exists is not checked here.
            string strFile = RequireDataFile();
            if (status != null)
                status.SetMessage("Reading the variables of '{0}'...", strFile);
            string[] astrHeader;
            using (CSVFileReader reader = CSVFileReader.Open(strFile, culture))
                astrHeader = reader.GetFirstRow();

            // Skip(1) drops the case ID column. Every new entry is included, so a rebuild discards
            // any exclusions made before.
            List<ProjectVariable> lstVariables = astrHeader.Skip(1)
                .Select(x => new ProjectVariable { Label = x.Trim(), Include = true }).ToList();
            // The count test comes first, and || stops there on a mismatch, so the indexed lookup
            // into the old list only runs when both lists have the same length. Example: an old
            // list of A (included) and B (excluded) against the header ID, A, B gives equal
            // counts, but B's Include is false, so the rebuild counts as a change because it
            // re-includes B.
            bool bChanged = lstVariables.Count != oSettings.Variables.Count ||
                lstVariables.Where((x, i) => x.Label != oSettings.Variables[i].Label || !oSettings.Variables[i].Include).Any();
            oSettings.Variables = lstVariables;
            // |= keeps the project dirty if it already was; an identical rebuild does not clear
            // the flag.
            bIsDirty |= bChanged;
            return bChanged;
        }

        /// <summary>
        /// A text report of the data file: the number of cases, and for each variable the count,
        /// mean, standard deviation, minimum and maximum of the values that are numbers in the
        /// given culture.
        /// </summary>
        public string GetDataSummary(IStatus status, CultureInfo culture)
        {
            string strFile = RequireDataFile();
            // Defaulted before the reader is opened, so parsing and formatting below use the same
            // culture.
            culture = culture ?? CultureInfo.CurrentCulture;
            if (status != null)
                status.SetMessage("Summarizing '{0}'...", strFile);
            string[][] aastrRows;
            using (CSVFileReader reader = CSVFileReader.Open(strFile, culture))
                aastrRows = reader.ReadToEnd(status as IProgressMeter, "Reading data file...");

            StringBuilder strb = new StringBuilder();
            strb.AppendFormat(culture, "Data file: {0}", strFile).AppendLine();
            // The first row is the header, so the case count is the row count minus one; Math.Max
            // keeps an empty file at 0 rather than -1.
            strb.AppendFormat(culture, "Number of cases: {0}", Math.Max(0, aastrRows.Length - 1)).AppendLine().AppendLine();
            const string strRow = "{0,-24} {1,8} {2,14:F4} {3,14:F4} {4,14:F4} {5,14:F4}";
            strb.AppendFormat(culture, strRow, "Variable", "Count", "Mean", "Std. Dev.", "Minimum", "Maximum").AppendLine();
            // The header row fixes how many columns are summarized; iVar starts at 1 to skip the
            // ID column.
            int iNumColumns = aastrRows.Length > 0 ? aastrRows[0].Length : 0;
            for (int iVar = 1; iVar < iNumColumns; iVar++)
            {
                List<double> lstValues = new List<double>();
                for (int iRow = 1; iRow < aastrRows.Length; iRow++)
                {
                    double dValue;
                    // A row shorter than the header is skipped for the columns it lacks, and a
                    // cell that does not parse as a number in the culture is left out, so Count
                    // can be below the number of cases.
                    if (iVar < aastrRows[iRow].Length &&
                        double.TryParse(aastrRows[iRow][iVar], NumberStyles.Float, culture, out dValue))
                        lstValues.Add(dValue);
                }
                if (lstValues.Count == 0)
                {
                    // A column with no numeric cell still gets a row, with count 0 and blank
                    // statistics, so every header column appears in the report.
                    strb.AppendFormat(culture, strRow, aastrRows[0][iVar].Trim(), 0, "", "", "", "").AppendLine();
                    continue;
                }
                double dMean = lstValues.Average();
                // Sample standard deviation with divisor n - 1; a single value gives 0. Example:
                // 2, 4, 6 have mean 4 and squared deviations 4, 0, 4, so the result is sqrt(8 / 2)
                // = 2.
                double dStdDev = lstValues.Count > 1 ?
                    Math.Sqrt(lstValues.Sum(x => (x - dMean) * (x - dMean)) / (lstValues.Count - 1)) : 0.0;
                strb.AppendFormat(culture, strRow, aastrRows[0][iVar].Trim(), lstValues.Count, dMean, dStdDev,
                    lstValues.Min(), lstValues.Max()).AppendLine();
            }
            return strb.ToString();
        }

        /// <summary>
        /// Counts all variables, included or not.
        /// </summary>
        public int GetNumVarFilters() { return oSettings.Variables.Count; }

        /// <summary>
        /// iIndex must be below GetNumVarFilters(); the label comes back through the ref parameter
        /// and the include flag as the return value.
        /// </summary>
        public bool GetIncludeVariable(int iIndex, ref string strLabel)
        {
            strLabel = oSettings.Variables[iIndex].Label;
            return oSettings.Variables[iIndex].Include;
        }

        public bool SetIncludeVariable(int iIndex, bool bInclude)
        {
            // Set changes the field of the stored ProjectVariable itself, since ProjectVariable is
            // a class and the list element refers to it.
            return Set(ref oSettings.Variables[iIndex].Include, bInclude);
        }

        #endregion

        #region Error check

        /// <summary>
        /// What stops (Error) or weakens (Warning) a computation. The context may be the culture
        /// a custom ensemble file is read with; otherwise the current culture is used.
        /// </summary>
        public IEnumerable<ErrorQuery> QueryErrors(object oContext)
        {
            List<ErrorQuery> lstErrors = new List<ErrorQuery>();
            // Resolved the way a computation would see it, so a relative name is tested for
            // existence inside the project folder.
            string strData = ResolvePath(this, oSettings.DataFile);
            if (strData.Length == 0)
                AddError(lstErrors, "No data file has been chosen.  Choose one on the Data File tab.");
            else if (!File.Exists(strData))
                AddError(lstErrors, "The data file '{0}' cannot be found.", strData);

            // Exactly one of these branches applies: none included and too many included are
            // errors, while a single variable is only a warning and does not stop a computation.
            int iIncluded = oSettings.Variables.Count(x => x.Include);
            if (iIncluded == 0)
                AddError(lstErrors, "No variable is included.  Update the variable list from the data file and " +
                    "include variables on the Data Filters tab.");
            else if (iIncluded > ClusterLimits_v3_0_0.MaxVariables)
                AddError(lstErrors, "{0} variables are included, but at most {1} can be used.", iIncluded,
                    ClusterLimits_v3_0_0.MaxVariables);
            else if (iIncluded == 1)
                lstErrors.Add(new ErrorQuery(ErrorQueryType.Warning,
                    "Only one variable is included; the groups are formed on that variable alone."));

            // &= rather than && so that both bounds are checked and both can report. The order
            // test runs only when both are in range, so a bad value gives one message and not an
            // extra order error; for example, a minimum of 1 gives only its range error.
            bool bGroupsInRange = CheckRange(lstErrors, "minimum number of groups", oSettings.MinGroups, aiMinGroups);
            bGroupsInRange &= CheckRange(lstErrors, "maximum number of groups", oSettings.MaxGroups, aiMaxGroups);
            if (bGroupsInRange && oSettings.MinGroups > oSettings.MaxGroups)
                AddError(lstErrors, "The minimum number of groups ({0}) is above the maximum ({1}).",
                    oSettings.MinGroups, oSettings.MaxGroups);
            // The seed is checked for every method, before the method-specific checks.
            CheckRange(lstErrors, "random starting seed", oSettings.RandomSeed, aiRandomSeed);

            // Only KMeans and Ensemble have further checks; any other method ends with the common
            // ones above.
            if (oSettings.ClusterMethod == ClusterMethod.KMeans)
                QueryKMeansErrors(lstErrors);
            else if (oSettings.ClusterMethod == ClusterMethod.Ensemble)
                QueryEnsembleErrors(lstErrors, oContext as CultureInfo ?? CultureInfo.CurrentCulture);
            return lstErrors;
        }

        /// <summary>
        /// Only appends to the shared list; it never clears or reorders entries added before it.
        /// </summary>
        private void QueryKMeansErrors(List<ErrorQuery> lstErrors)
        {
            CheckRange(lstErrors, "number of replications", oSettings.NumReplications, aiNumReplications);
            CheckRange(lstErrors, "minimum group size", oSettings.MinGroupSize, aiMinGroupSize);
            // The outlier distance only matters when cases may be set aside, so it is not checked
            // while IncludeAllCases is true; both bounds are inclusive, 0.0 to 10.0.
            if (!oSettings.IncludeAllCases && (oSettings.OutlierDistance < adOutlierDistance[1] ||
                oSettings.OutlierDistance > adOutlierDistance[2]))
                AddError(lstErrors, "The outlier distance must be from {0} to {1}; it is {2}.", adOutlierDistance[1],
                    adOutlierDistance[2], oSettings.OutlierDistance);

            // Both user-supplied strategies need the start file, but only USER_SUPPLIED_GROUPS
            // needs the group counts in it; the two early returns split these cases.
            if (oSettings.StartingStrategy != StartingStrategy.USER_SUPPLIED_GROUPS &&
                oSettings.StartingStrategy != StartingStrategy.USER_SUPPLIED_MEANS)
                return;
            string strStart = ResolvePath(this, oSettings.UserStartFile);
            if (strStart.Length == 0)
                AddError(lstErrors, "A user-defined start is chosen, but no user start file is given.");
            else if (!File.Exists(strStart))
                AddError(lstErrors, "The user start file '{0}' cannot be found.", strStart);
            if (oSettings.StartingStrategy != StartingStrategy.USER_SUPPLIED_GROUPS)
                return;
            bool bInRange = CheckRange(lstErrors, "minimum number of groups in the start file",
                oSettings.MinUserStartGroups, aiMinUserStartGroups);
            bInRange &= CheckRange(lstErrors, "maximum number of groups in the start file",
                oSettings.MaxUserStartGroups, aiMaxUserStartGroups);
            if (bInRange && oSettings.MinUserStartGroups > oSettings.MaxUserStartGroups)
                AddError(lstErrors, "The minimum number of groups in the start file ({0}) is above the maximum ({1}).",
                    oSettings.MinUserStartGroups, oSettings.MaxUserStartGroups);
        }

        private void QueryEnsembleErrors(List<ErrorQuery> lstErrors, CultureInfo culture)
        {
            // Without a custom file the runs list must not be empty; with one, the runs list is
            // not looked at and the file is opened instead.
            if (!oSettings.UseCustomEnsembleFile)
            {
                if (oSettings.EnsembleRuns.Count == 0)
                    AddError(lstErrors, "The ensemble has no runs.  Add runs, or use a custom ensemble file.");
                return;
            }
            string strFile = ResolvePath(this, oSettings.CustomEnsembleFile);
            if (strFile.Length == 0)
                AddError(lstErrors, "A custom ensemble file is to be used, but none is given.");
            else if (!File.Exists(strFile))
                AddError(lstErrors, "The custom ensemble file '{0}' cannot be found.", strFile);
            else
            {
                try
                {
                    // QueryErrors reads the custom file here; any exception from opening or
                    // checking it becomes an error entry carrying its message instead of leaving
                    // the query.
                    if (!EnsembleFile.Open(strFile, null, culture).IsValid())
                        AddError(lstErrors, "The custom ensemble file '{0}' is not valid: each solution in its " +
                            "first row must have at least 2 groups.", strFile);
                }
                catch (Exception ex)
                {
                    AddError(lstErrors, "The custom ensemble file '{0}' cannot be read: {1}", strFile, ex.Message);
                }
            }
        }

        private static void AddError(List<ErrorQuery> lstErrors, string strFormat, params object[] aoParams)
        {
            // string.Format is called with no provider, so numbers in messages, such as the
            // outlier bounds, follow the current culture.
            lstErrors.Add(new ErrorQuery(ErrorQueryType.Error, string.Format(strFormat, aoParams)));
        }

        private static bool CheckRange(List<ErrorQuery> lstErrors, string strName, int iValue, int[] aiRange)
        {
            // Both bounds are inclusive. Example: a seed of 10001 adds "The random starting seed
            // must be from 0 to 10000; it is 10001." and returns false.
            if (iValue >= aiRange[1] && iValue <= aiRange[2])
                return true;
            AddError(lstErrors, "The {0} must be from {1} to {2}; it is {3}.", strName, aiRange[1], aiRange[2], iValue);
            return false;
        }

        #endregion

        #region Settings

        public ClusterMethod GetClusterMethod(ref ClusterMethod enumDefault)
        {
            // The default comes back through the ref parameter and the stored value as the result;
            // the other enum getters work the same way.
            enumDefault = ClusterMethod.KMeans;
            return oSettings.ClusterMethod;
        }

        public bool SetClusterMethod(ClusterMethod enumMethod) { return Set(ref oSettings.ClusterMethod, enumMethod); }

        public void GetMinGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            // Get copies the stored value and the three entries of the range array into the ref
            // parameters.
            Get(oSettings.MinGroups, aiMinGroups, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetMaxGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            Get(oSettings.MaxGroups, aiMaxGroups, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetNumReplications(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            Get(oSettings.NumReplications, aiNumReplications, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetMinGroupSize(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            Get(oSettings.MinGroupSize, aiMinGroupSize, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetMinUserStartGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            Get(oSettings.MinUserStartGroups, aiMinUserStartGroups, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetMaxUserStartGroups(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            Get(oSettings.MaxUserStartGroups, aiMaxUserStartGroups, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetRandomSeed(ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            Get(oSettings.RandomSeed, aiRandomSeed, ref iValue, ref iDefault, ref iMin, ref iMax);
        }

        public void GetOutlierDistance(ref double dValue, ref double dDefault, ref double dMin, ref double dMax)
        {
            dValue = oSettings.OutlierDistance;
            dDefault = adOutlierDistance[0];
            dMin = adOutlierDistance[1];
            dMax = adOutlierDistance[2];
        }

        /// <summary>
        /// Each returns whether the stored value changed, which is also whether this call made the
        /// project dirty.
        /// </summary>
        public bool SetMinGroups(int iValue) { return Set(ref oSettings.MinGroups, iValue); }
        public bool SetMaxGroups(int iValue) { return Set(ref oSettings.MaxGroups, iValue); }
        public bool SetNumReplications(int iValue) { return Set(ref oSettings.NumReplications, iValue); }
        public bool SetMinGroupSize(int iValue) { return Set(ref oSettings.MinGroupSize, iValue); }
        public bool SetMinUserStartGroups(int iValue) { return Set(ref oSettings.MinUserStartGroups, iValue); }
        public bool SetMaxUserStartGroups(int iValue) { return Set(ref oSettings.MaxUserStartGroups, iValue); }
        public bool SetRandomSeed(int iValue) { return Set(ref oSettings.RandomSeed, iValue); }
        public bool SetOutlierDistance(double dValue) { return Set(ref oSettings.OutlierDistance, dValue); }

        /// <summary>
        /// These defaults are literals and must match the field initializers of
        /// ClusterProject_v3_0_0.
        /// </summary>
        public void GetStandardize(ref bool bValue, ref bool bDefault) { bValue = oSettings.Standardize; bDefault = true; }
        public void GetCenter(ref bool bValue, ref bool bDefault) { bValue = oSettings.Center; bDefault = true; }
        public void GetIncludeAllCases(ref bool bValue, ref bool bDefault) { bValue = oSettings.IncludeAllCases; bDefault = true; }
        public void GetUseCustomEnsembleFile(ref bool bValue, ref bool bDefault) { bValue = oSettings.UseCustomEnsembleFile; bDefault = false; }
        public bool SetStandardize(bool bValue) { return Set(ref oSettings.Standardize, bValue); }
        public bool SetCenter(bool bValue) { return Set(ref oSettings.Center, bValue); }
        public bool SetIncludeAllCases(bool bValue) { return Set(ref oSettings.IncludeAllCases, bValue); }
        public bool SetUseCustomEnsembleFile(bool bValue) { return Set(ref oSettings.UseCustomEnsembleFile, bValue); }

        public StartingStrategy GetStartingStrategy(ref StartingStrategy enumDefault)
        {
            enumDefault = StartingStrategy.MIXED;
            return oSettings.StartingStrategy;
        }

        public bool SetStartingStrategy(StartingStrategy enumStart) { return Set(ref oSettings.StartingStrategy, enumStart); }

        public HierarchicalLinkageMethod GetLinkageMethod(ref HierarchicalLinkageMethod enumDefault)
        {
            enumDefault = HierarchicalLinkageMethod.Average;
            return oSettings.LinkageMethod;
        }

        public bool SetLinkageMethod(HierarchicalLinkageMethod enumLinkage) { return Set(ref oSettings.LinkageMethod, enumLinkage); }

        public string GetUserStartFile() { return oSettings.UserStartFile; }
        /// <summary>
        /// As with the notes, null is stored as an empty string, which ResolvePath and QueryErrors
        /// treat as no file given.
        /// </summary>
        public bool SetUserStartFile(string strFile) { return Set(ref oSettings.UserStartFile, strFile ?? string.Empty); }
        public string GetCustomEnsembleFile() { return oSettings.CustomEnsembleFile; }
        public bool SetCustomEnsembleFile(string strFile) { return Set(ref oSettings.CustomEnsembleFile, strFile ?? string.Empty); }

        #endregion

        #region Ensemble runs

        public int GetNumEnsembleRuns() { return oSettings.EnsembleRuns.Count; }
        /// <summary>
        /// iRun must be below GetNumEnsembleRuns(); the List indexer throws otherwise.
        /// </summary>
        public ClusterMethod GetEnsembleRunMethod(int iRun) { return oSettings.EnsembleRuns[iRun].Method; }

        /// <summary>
        /// The overload is chosen by the type of the last ref parameter; call the one that matches
        /// GetEnsembleRunMethod, since a run's other field is not kept current.
        /// </summary>
        public void GetEnsembleRunInfo(int iRun, ref int iNumGroups, ref StartingStrategy enumStart)
        {
            iNumGroups = oSettings.EnsembleRuns[iRun].NumGroups;
            enumStart = oSettings.EnsembleRuns[iRun].StartingStrategy;
        }

        public void GetEnsembleRunInfo(int iRun, ref int iNumGroups, ref HierarchicalLinkageMethod enumLinkage)
        {
            iNumGroups = oSettings.EnsembleRuns[iRun].NumGroups;
            enumLinkage = oSettings.EnsembleRuns[iRun].Linkage;
        }

        public bool SetEnsembleRunInfo(int iRun, int iNumGroups, StartingStrategy enumStart)
        {
            EnsembleRun run = oSettings.EnsembleRuns[iRun];
            // | instead of || so all three Set calls run: with ||, a change of Method would skip
            // storing the group count and the strategy. Switching a run to KMeans leaves its
            // Linkage as it was.
            return Set(ref run.Method, ClusterMethod.KMeans) | Set(ref run.NumGroups, iNumGroups) |
                Set(ref run.StartingStrategy, enumStart);
        }

        public bool SetEnsembleRunInfo(int iRun, int iNumGroups, HierarchicalLinkageMethod enumLinkage)
        {
            EnsembleRun run = oSettings.EnsembleRuns[iRun];
            // Switching a run to Hierarchical likewise keeps its old StartingStrategy in the saved
            // file.
            return Set(ref run.Method, ClusterMethod.Hierarchical) | Set(ref run.NumGroups, iNumGroups) |
                Set(ref run.Linkage, enumLinkage);
        }

        public bool AddEnsembleRun(int iNumGroups, StartingStrategy enumStart)
        {
            // Adding marks the project dirty and returns true every time, unlike Set, which
            // reports only real changes.
            oSettings.EnsembleRuns.Add(new EnsembleRun { Method = ClusterMethod.KMeans, NumGroups = iNumGroups, StartingStrategy = enumStart });
            return bIsDirty = true;
        }

        public bool AddEnsembleRun(int iNumGroups, HierarchicalLinkageMethod enumLinkage)
        {
            oSettings.EnsembleRuns.Add(new EnsembleRun { Method = ClusterMethod.Hierarchical, NumGroups = iNumGroups, Linkage = enumLinkage });
            return bIsDirty = true;
        }

        public bool RemoveEnsembleRun(int iRun)
        {
            // RemoveAt shifts later runs down by one, so any index held for a run after iRun now
            // points one run further on.
            oSettings.EnsembleRuns.RemoveAt(iRun);
            return bIsDirty = true;
        }

        #endregion

        #region Helpers

        private bool Set<T>(ref T field, T value)
        {
            // EqualityComparer<T>.Default compares strings ordinally by value and enums and
            // numbers by value; for double, NaN equals NaN here, so setting NaN twice counts as no
            // change.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            bIsDirty = true;
            return true;
        }

        /// <summary>
        /// Reads the {default, minimum, maximum} arrays by index, as CheckRange does, so those
        /// arrays must keep that order.
        /// </summary>
        private static void Get(int iStored, int[] aiRange, ref int iValue, ref int iDefault, ref int iMin, ref int iMax)
        {
            iValue = iStored;
            iDefault = aiRange[0];
            iMin = aiRange[1];
            iMax = aiRange[2];
        }

        /// <summary>
        /// A file named in the project, read against the project's folder when it is relative;
        /// empty stays empty.
        /// </summary>
        public static string ResolvePath(IClusterProject project, string strFile)
        {
            // Null and surrounding spaces are dropped first. A name with characters that are
            // invalid in a path comes back unresolved, so a later File.Exists test returns false
            // and QueryErrors reports the file as not found.
            strFile = (strFile ?? string.Empty).Trim();
            if (strFile.Length == 0 || strFile.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return strFile;
            // Path.Combine returns strFile unchanged when it is rooted, so absolute names pass
            // through. Example: a project in folder P and the name data.csv give P\data.csv.
            return Path.Combine(project.GetProjectPath(), strFile);
        }

        private string RequireDataFile()
        {
            // Only emptiness is checked; the file does not have to exist here.
            string strFile = ResolvePath(this, oSettings.DataFile);
            if (strFile.Length == 0)
                throw new InvalidOperationException("No data file has been chosen.");
            return strFile;
        }

        #endregion
    }
}
