/*
 * Turns a project's settings into engine settings, data and a build report, and collects every
 * error and warning on the way. Prepare reads the included variables, the method and the shared
 * engine settings. It then reads and transforms the data, and only after that calls PrepareKMeans
 * or PrepareEnsemble. That order matters because both of those return early when Data is null, and
 * ReadMemberships matches the data's case IDs. Each step adds a formatted line to lstSettings and
 * may add entries to Problems, and BuildReport prints both. The engine later takes Engine and
 * DataRows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CoClusterEngineLib;
using SSI.Application;
using SSI.Data.IO;

namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// A computation as a project sets it out: its data, the engine settings, the description of
    /// every setting, and the errors and warnings of its build report.
    /// </summary>
    internal class ClusterJob
    {
        public string ProjectFile;
        public string DataFile;
        public ClusterMethod Method;
        public ClusterData Data;
        public string[] IncludedLabels;
        /// <summary>
        /// Prepare and its two helpers fill this object's fields in place, by passing them as ref
        /// arguments to the project getters.
        /// </summary>
        public EngineSettings Engine = new EngineSettings();
        /// <summary>
        /// Starts with the project's own QueryErrors; Error and Warning append to it after that, in
        /// the order the checks run.
        /// </summary>
        public List<ErrorQuery> Problems = new List<ErrorQuery>();
        /// <summary>
        /// Holds preformatted "Name: value" lines in the order they were added. The method-specific
        /// lines come first, then standardize, center and seed; Describe prints them after the
        /// variables line.
        /// </summary>
        private readonly List<string> lstSettings = new List<string>();
        /// <summary>
        /// Used to parse the start and ensemble files and to format the outlier distance, so these
        /// follow the same number format as the data file.
        /// </summary>
        private CultureInfo culture;

        /// <summary>
        /// Only Error-type problems count, so a job whose only problems are warnings can still be
        /// computed.
        /// </summary>
        public bool HasErrors
        {
            get { return Problems.Any(p => p.Type == ErrorQueryType.Error); }
        }

        /// <summary>
        /// Reads the project's settings, its data (transformed as set) and the start or ensemble
        /// file it names, and collects what stands in the way, the demonstration limits included.
        /// </summary>
        public static ClusterJob Prepare(string strProjectFile, IClusterProject project, CultureInfo culture, bool bDemonstration)
        {
            ClusterJob job = new ClusterJob { ProjectFile = strProjectFile, culture = culture };
            // The path goes through ClusterProjectFile.ResolvePath before File.Exists tests it and
            // ClusterData.Read opens it.
            job.DataFile = ClusterProjectFile.ResolvePath(project, project.GetDataFile());
            job.Problems.AddRange(project.QueryErrors(culture));
            List<string> lstLabels = new List<string>();
            // Only filters for which GetIncludeVariable returns true add a label, and they keep
            // their filter order. That order sets the column order of the data and the order of
            // means that ReadMeans expects.
            for (int v = 0; v < project.GetNumVarFilters(); v++)
            {
                string strLabel = string.Empty;
                if (project.GetIncludeVariable(v, ref strLabel))
                    lstLabels.Add(strLabel);
            }
            job.IncludedLabels = lstLabels.ToArray();

            ClusterMethod enumDefault = ClusterMethod.KMeans;
            job.Method = project.GetClusterMethod(ref enumDefault);
            EngineSettings engine = job.Engine;
            // These are scratch outputs reused across calls. Only the first ref argument of each
            // getter is kept; the defaults and bounds are thrown away.
            int iDefault = 0, iMin = 0, iMax = 0;
            bool bStandardize = false, bCenter = false, bDefault = false;
            project.GetMinGroups(ref engine.MinGroups, ref iDefault, ref iMin, ref iMax);
            project.GetMaxGroups(ref engine.MaxGroups, ref iDefault, ref iMin, ref iMax);
            project.GetStandardize(ref bStandardize, ref bDefault);
            project.GetCenter(ref bCenter, ref bDefault);
            project.GetRandomSeed(ref engine.Seed, ref iDefault, ref iMin, ref iMax);

            // With no data file or no included variable, Data stays null and this step adds no
            // problem of its own. Every later file check is then skipped.
            if (File.Exists(job.DataFile) && lstLabels.Count > 0)
            {
                try
                {
                    job.Data = ClusterData.Read(job.DataFile, culture, lstLabels);
                    // The transform runs before any start file is read. Membership starts get
                    // their means from the transformed rows, and start means are compared against
                    // that same scale.
                    job.Data.Transform(bStandardize, bCenter);
                    // The left-out IDs become a warning rather than an error, because the
                    // remaining cases can still be computed.
                    if (job.Data.LeftOut.Count > 0)
                        job.Warning(string.Format("{0} cases have a missing or non-numeric value and are left out: {1}.",
                            job.Data.LeftOut.Count, string.Join(", ", job.Data.LeftOut)));
                    if (job.Data.Cases.Count == 0)
                        job.Error("The data file has no case to compute.");
                }
                catch (Exception ex)
                {
                    // Any failure, such as an empty file or a variable missing from the header,
                    // leaves Data null and records the exception's message as an error.
                    job.Data = null;
                    job.Error("The data file cannot be read: " + ex.Message);
                }
            }

            // Gathers every number of groups this computation will form. It is used only for the
            // demonstration limit on groups.
            List<int> lstNumGroups = new List<int>();
            // The aliases MinimumVariance and Partition hold the same values as KMeans and
            // Ensemble, so they pass. Hierarchical and KMeans_MillerBlock get an error.
            if (job.Method == ClusterMethod.KMeans)
                job.PrepareKMeans(project, lstNumGroups);
            else if (job.Method == ClusterMethod.Ensemble)
                job.PrepareEnsemble(project, lstNumGroups);
            else
                job.Error("Only k-means and ensemble projects can be computed.");
            job.lstSettings.Add(Setting("Standardize variables", bStandardize ? "yes" : "no"));
            job.lstSettings.Add(Setting("Center cases", bCenter ? "yes" : "no"));
            job.lstSettings.Add(Setting("Random seed", engine.Seed));

            if (bDemonstration)
            {
                // NumRows counts the left-out rows as well. If the limit were 100, then 95 cases
                // plus 10 left out would make 105 and fail.
                if (job.Data != null && job.Data.NumRows > ClusterLimits_v3_0_0.MaxDemoCases)
                    job.Error(string.Format("The demonstration version computes at most {0} cases; the data file has {1}.",
                        ClusterLimits_v3_0_0.MaxDemoCases, job.Data.NumRows));
                // When the list is empty, for example after an early return for a missing start
                // file, no group limit is checked.
                if (lstNumGroups.Count > 0 && lstNumGroups.Max() > ClusterLimits_v3_0_0.MaxDemoGroups)
                    job.Error(string.Format("The demonstration version forms at most {0} groups; this computation asks for {1}.",
                        ClusterLimits_v3_0_0.MaxDemoGroups, lstNumGroups.Max()));
            }
            return job;
        }

        /// <summary>
        /// Reads the k-means settings and decides how the engine starts: from the project's
        /// strategy, or from user-supplied starts read out of a file.
        /// </summary>
        private void PrepareKMeans(IClusterProject project, List<int> lstNumGroups)
        {
            EngineSettings engine = Engine;
            int iDefault = 0, iMin = 0, iMax = 0, iMinUser = 0, iMaxUser = 0;
            bool bDefault = false;
            project.GetNumReplications(ref engine.NumReplications, ref iDefault, ref iMin, ref iMax);
            project.GetMinGroupSize(ref engine.MinGroupSize, ref iDefault, ref iMin, ref iMax);
            project.GetIncludeAllCases(ref engine.IncludeAllCases, ref bDefault);
            double dDefault = 0.0, dMin = 0.0, dMax = 0.0;
            project.GetOutlierDistance(ref engine.OutlierDistance, ref dDefault, ref dMin, ref dMax);
            StartingStrategy enumDefault = StartingStrategy.DISTANCE;
            StartingStrategy enumStart = project.GetStartingStrategy(ref enumDefault);

            lstSettings.Add(Setting("Method", "k-means"));
            lstSettings.Add(Setting("Starting strategy", StartName(enumStart)));
            lstSettings.Add(Setting("Replications", engine.NumReplications));
            lstSettings.Add(Setting("Minimum group size", engine.MinGroupSize));
            lstSettings.Add(Setting("Include all cases", engine.IncludeAllCases ? "yes" : "no"));
            // The outlier distance matters only when some cases may be dropped, so it is listed
            // only then.
            if (!engine.IncludeAllCases)
                lstSettings.Add(Setting("Outlier distance", engine.OutlierDistance.ToString(culture) + " standard deviations"));

            if (enumStart == StartingStrategy.USER_SUPPLIED_GROUPS || enumStart == StartingStrategy.USER_SUPPLIED_MEANS)
            {
                engine.Start = EngineStart.UserSupplied;
                string strFile = ClusterProjectFile.ResolvePath(project, project.GetUserStartFile());
                // The user start range filters which solutions in the file are kept. It is
                // separate from MinGroups and MaxGroups.
                project.GetMinUserStartGroups(ref iMinUser, ref iDefault, ref iMin, ref iMax);
                project.GetMaxUserStartGroups(ref iMaxUser, ref iDefault, ref iMin, ref iMax);
                lstSettings.Add(Setting("User start file", strFile));
                lstSettings.Add(Setting("User start groups", string.Format("{0} to {1}", iMinUser, iMaxUser)));
                // Returns without an error. Nothing is added to lstNumGroups, and UserStarts is
                // left as it was.
                if (Data == null || !File.Exists(strFile))
                    return;
                try
                {
                    // A membership solution becomes group means of the current rows through
                    // Clustering.Means. Either way, each start is one row of means per group, so
                    // its Length is its number of groups.
                    if (enumStart == StartingStrategy.USER_SUPPLIED_GROUPS)
                        engine.UserStarts = ReadMemberships(strFile, iMinUser, iMaxUser)
                            .Select(m => Clustering.Means(DataRows(), m.Groups, m.NumGroups)).ToList();
                    else
                        engine.UserStarts = ReadMeans(strFile, iMinUser, iMaxUser);
                    if (engine.UserStarts.Count == 0)
                        Error(string.Format("The user start file has no solution with {0} to {1} groups.", iMinUser, iMaxUser));
                    lstNumGroups.AddRange(engine.UserStarts.Select(c => c.Length));
                }
                catch (Exception ex)
                {
                    Error("The user start file cannot be used: " + ex.Message);
                }
            }
            else
            {
                // The other strategies reach the engine by a cast, so their underlying values
                // carry over into EngineStart unchanged.
                engine.Start = (EngineStart)enumStart;
                lstSettings.Add(Setting("Groups", string.Format("{0} to {1}", engine.MinGroups, engine.MaxGroups)));
                // Only the largest count is added, since the demonstration check looks only at the
                // maximum.
                lstNumGroups.Add(engine.MaxGroups);
            }
        }

        /// <summary>
        /// Sets up an ensemble either from a custom file of memberships or from the project's list
        /// of runs. The two are exclusive.
        /// </summary>
        private void PrepareEnsemble(IClusterProject project, List<int> lstNumGroups)
        {
            bool bCustom = false, bDefault = false;
            project.GetUseCustomEnsembleFile(ref bCustom, ref bDefault);
            Engine.Ensemble = true;
            lstSettings.Add(Setting("Method", "ensemble"));
            lstSettings.Add(Setting("Groups", string.Format("{0} to {1}", Engine.MinGroups, Engine.MaxGroups)));
            // This is added before the custom-file branch. The custom file's own solutions are
            // never added to lstNumGroups.
            lstNumGroups.Add(Engine.MaxGroups);
            if (bCustom)
            {
                string strFile = ClusterProjectFile.ResolvePath(project, project.GetCustomEnsembleFile());
                lstSettings.Add(Setting("Custom ensemble file", strFile));
                if (Data == null || !File.Exists(strFile))
                    return;
                try
                {
                    // Accepts solutions of 2 groups or more with no upper bound. The early return
                    // that follows skips the project's run list entirely.
                    Engine.CustomMembers = ReadMemberships(strFile, 2, int.MaxValue);
                }
                catch (Exception ex)
                {
                    Error("The custom ensemble file cannot be used: " + ex.Message);
                }
                return;
            }
            for (int r = 0; r < project.GetNumEnsembleRuns(); r++)
            {
                // A run is hierarchical only if its method equals Hierarchical; every other method
                // is set up as a k-means run with a start.
                EngineRun run = new EngineRun { Hierarchical = project.GetEnsembleRunMethod(r) == ClusterMethod.Hierarchical };
                string strRun;
                if (run.Hierarchical)
                {
                    HierarchicalLinkageMethod enumLinkage = HierarchicalLinkageMethod.Average;
                    project.GetEnsembleRunInfo(r, ref run.NumGroups, ref enumLinkage);
                    run.Linkage = (EngineLinkage)enumLinkage;
                    strRun = string.Format("hierarchical, {0} linkage", run.Linkage.ToString().ToLower());
                }
                else
                {
                    StartingStrategy enumStart = StartingStrategy.DISTANCE;
                    project.GetEnsembleRunInfo(r, ref run.NumGroups, ref enumStart);
                    run.Start = (EngineStart)enumStart;
                    // A start ordered after Hierarchical in EngineStart is reported as an error,
                    // but the run is still added and listed.
                    if (run.Start > EngineStart.Hierarchical)
                        Error(string.Format("Ensemble run {0} has a start an ensemble run cannot take: {1}.", r + 1, StartName(enumStart)));
                    strRun = "k-means, " + StartName(enumStart) + " start";
                }
                Engine.EnsembleRuns.Add(run);
                lstNumGroups.Add(run.NumGroups);
                lstSettings.Add(Setting("Ensemble run " + (r + 1), string.Format("{0}, {1} groups", strRun, run.NumGroups)));
            }
        }

        /// <summary>
        /// The solutions of an ensemble file with iMin to iMax groups, matched to the data's cases
        /// by case ID; a membership of 0 leaves the case out of the solution's groups.
        /// </summary>
        private List<EngineSolution> ReadMemberships(string strFile, int iMin, int iMax)
        {
            // IsValid must hold before any solution is read. Otherwise the exception carries the
            // message shown in the build report.
            EnsembleFile file = EnsembleFile.Open(strFile, null, culture);
            if (!file.IsValid())
                throw new Exception(string.Format("'{0}' is not an ensemble file whose every solution has 2 groups or more.", strFile));
            // Maps the trimmed case ID to its row in the file. With a duplicate ID, the later row
            // wins. Data IDs are trimmed when read, so the two match.
            Dictionary<string, int> dictRows = new Dictionary<string, int>();
            for (int r = 0; r < file.NumCases; r++)
                dictRows[file.GetCaseID(r).Trim()] = r;
            // Entry s gives the number of groups of solution s, and s is also the column index
            // used in file[r, s].
            int[] aiNumGroups = file.GroupSolutions;
            List<EngineSolution> lstSolutions = new List<EngineSolution>();
            for (int s = 0; s < aiNumGroups.Length; s++)
            {
                if (aiNumGroups[s] < iMin || aiNumGroups[s] > iMax)
                    continue;
                // The array follows the order of Data.Cases, not the order of the file. Every data
                // case must be in the file, while extra cases in the file are ignored.
                int[] aiGroups = new int[Data.Cases.Count];
                for (int c = 0; c < aiGroups.Length; c++)
                {
                    int r;
                    if (!dictRows.TryGetValue(Data.Cases[c].ID, out r))
                        throw new Exception(string.Format("The case '{0}' is not in '{1}'.", Data.Cases[c].ID, strFile));
                    aiGroups[c] = file[r, s];
                    // For a solution of 3 groups, the values 0 through 3 pass and 4 throws.
                    // Negative values also throw.
                    if (aiGroups[c] < 0 || aiGroups[c] > aiNumGroups[s])
                        throw new Exception(string.Format("In '{0}', case '{1}' is in group {2} of a solution with {3} groups.",
                            strFile, Data.Cases[c].ID, aiGroups[c], aiNumGroups[s]));
                }
                lstSolutions.Add(new EngineSolution(aiNumGroups[s], aiGroups)
                    { Source = string.Format("solution {0} of {1}", s + 1, Path.GetFileName(strFile)) });
            }
            return lstSolutions;
        }

        /// <summary>
        /// Start means: a row a group, its solution's number of groups then its mean of each
        /// included variable (as the data is computed, transformed as set). A first row that does
        /// not start with a whole number is a header.
        /// </summary>
        private List<double[][]> ReadMeans(string strFile, int iMin, int iMax)
        {
            string[][] aastrRows;
            using (CSVFileReader reader = CSVFileReader.Open(strFile, culture))
                aastrRows = reader.ReadToEnd(null, "");
            List<double[][]> lstStarts = new List<double[][]>();
            List<double[]> lstGroups = new List<double[]>();
            int iNumGroups = 0;
            for (int r = 0; r < aastrRows.Length; r++)
            {
                int k;
                // The first column must be a whole number of 1 or more. A failing first row is
                // taken as a header; a failing later row throws.
                if (!int.TryParse(aastrRows[r][0].Trim(), NumberStyles.Integer, culture, out k) || k < 1)
                {
                    if (r == 0)
                        continue;
                    throw new Exception(string.Format("Row {0} does not start with a number of groups.", r + 1));
                }
                // The row must have exactly one column for the group count plus one per included
                // variable, in IncludedLabels order.
                if (aastrRows[r].Length != IncludedLabels.Length + 1)
                    throw new Exception(string.Format("Row {0} has {1} means; the project includes {2} variables.",
                        r + 1, aastrRows[r].Length - 1, IncludedLabels.Length));
                // The first row of a block sets k, and each following row must repeat it until k
                // rows are read.
                if (lstGroups.Count == 0)
                    iNumGroups = k;
                else if (k != iNumGroups)
                    throw new Exception(string.Format("Row {0}: the solution with {1} groups has only {2} rows.", r + 1, iNumGroups, lstGroups.Count));
                double[] adMeans = new double[IncludedLabels.Length];
                for (int v = 0; v < adMeans.Length; v++)
                    if (!double.TryParse(aastrRows[r][v + 1].Trim(), NumberStyles.Float, culture, out adMeans[v]))
                        throw new Exception(string.Format("Row {0}, column {1} is not a number.", r + 1, v + 2));
                lstGroups.Add(adMeans);
                // Every block is parsed but kept only when k is in range. With rows 2, 2, 3, 3, 3
                // and a range of 3 to 3, only the 3-group start is kept.
                if (lstGroups.Count == iNumGroups)
                {
                    if (iNumGroups >= iMin && iNumGroups <= iMax)
                        lstStarts.Add(lstGroups.ToArray());
                    lstGroups.Clear();
                }
            }
            // An incomplete last block throws. This makes the sum of the rows match the group
            // counts.
            if (lstGroups.Count > 0)
                throw new Exception(string.Format("The last solution, with {0} groups, has only {1} rows.", iNumGroups, lstGroups.Count));
            return lstStarts;
        }

        /// <summary>
        /// Gives one array per case, in the order of Data.Cases. The engine and Clustering.Means
        /// both rely on this alignment. It requires Data to be set.
        /// </summary>
        public double[][] DataRows()
        {
            return Data.Cases.Select(c => c.Variables).ToArray();
        }

        /// <summary>
        /// The project, data file, cases, variables and every setting.
        /// </summary>
        public void Describe(StringBuilder strb)
        {
            strb.AppendLine(Setting("Project", ProjectFile));
            strb.AppendLine(Setting("Data file", DataFile));
            if (Data != null)
                strb.AppendLine(Setting("Cases", Data.LeftOut.Count == 0 ? Data.Cases.Count.ToString()
                    : string.Format("{0} ({1} left out)", Data.Cases.Count, Data.LeftOut.Count)));
            strb.AppendLine(Setting("Variables", string.Format("{0} included: {1}", IncludedLabels.Length, string.Join(", ", IncludedLabels))));
            foreach (string strLine in lstSettings)
                strb.AppendLine(strLine);
        }

        public StringBuilder BuildReport()
        {
            StringBuilder strb = new StringBuilder();
            strb.AppendLine("BUILD REPORT");
            strb.AppendLine();
            Describe(strb);
            strb.AppendLine();
            // Errors are listed before warnings, and each heading appears even with a count of 0,
            // such as "0 error(s)". Problems of any other type are not listed.
            foreach (ErrorQueryType type in new[] { ErrorQueryType.Error, ErrorQueryType.Warning })
            {
                List<ErrorQuery> lst = Problems.Where(p => p.Type == type).ToList();
                strb.AppendLine(string.Format("{0} {1}(s)", lst.Count, type.ToString().ToLower()));
                foreach (ErrorQuery problem in lst)
                    strb.AppendLine("  " + problem.Message);
            }
            return strb;
        }

        internal static string StartName(StartingStrategy enumStart)
        {
            switch (enumStart)
            {
                case StartingStrategy.DISTANCE: return "distance";
                case StartingStrategy.DENSITY: return "density";
                case StartingStrategy.HIERARCHICAL: return "hierarchical";
                case StartingStrategy.MIXED: return "mixed";
                case StartingStrategy.USER_SUPPLIED_GROUPS: return "user-supplied groups";
                // The default branch covers USER_SUPPLIED_MEANS and any value not matched above.
                // Aliases share values, so they get the same names.
                default: return "user-supplied means";
            }
        }

        private static string Setting(string strName, object value)
        {
            // Left-aligns the name and its colon in 24 characters. "Random seed:" is 12
            // characters, so it gets 12 spaces. A longer name is not cut, and its value follows it
            // directly.
            return string.Format("{0,-24}{1}", strName + ":", value);
        }

        private void Error(string strMessage)
        {
            Problems.Add(new ErrorQuery(ErrorQueryType.Error, strMessage));
        }

        private void Warning(string strMessage)
        {
            Problems.Add(new ErrorQuery(ErrorQueryType.Warning, strMessage));
        }
    }
}
