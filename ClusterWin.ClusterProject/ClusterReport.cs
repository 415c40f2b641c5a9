/*
 * Turns an engine result into files beside the project: a plain-text report of each solution's
 * group sizes and means, and, for each enabled option, a comma-separated file of group means, case
 * memberships or the log. Both writers form each output path from job.ProjectFile by swapping its
 * extension, so a new computation overwrites the files of the one before. The report also computes
 * the overall mean and standard deviation of each variable to express group means as standardized
 * deviations, and can cross-tabulate every pair of solutions. Group numbers in a solution run from
 * 1 to NumGroups with 0 for a case set aside, and the group arrays follow the order of
 * job.Data.Cases.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CoClusterEngineLib;

namespace ClusterWin.ClusterProject
{
    /// <summary>
    /// Writes what a computation found: the text report and the optional output files, each named
    /// after the project with its own extension.
    /// </summary>
    internal static class ClusterReport
    {
        /// <summary>
        /// Writes the report (project.txt) and returns its path.
        /// </summary>
        public static string WriteReport(ClusterJob job, EngineResult result, bool bShowSortedDeviations,
            bool bTabulateAllSolutions, CultureInfo culture)
        {
            StringBuilder strb = new StringBuilder();
            strb.AppendLine("CLUSTER ANALYSIS REPORT");
            strb.AppendLine();
            job.Describe(strb);
            strb.AppendLine("The group means are of the variables as computed, after the transformations above.");
            double[][] adData = job.DataRows();
            string[] astrLabels = job.Data.Labels;
            // Overall mean of each variable over all rows of the data as computed, used as the
            // reference point for the deviations.
            double[] adMean = Enumerable.Range(0, astrLabels.Length).Select(v => adData.Average(c => c[v])).ToArray();
            // Sample standard deviation per variable; Math.Max(1, ...) keeps the divisor at 1 for
            // a single row, which then gives 0.
            double[] adSD = Enumerable.Range(0, astrLabels.Length).Select(v => Math.Sqrt(adData.Sum(c => (c[v] - adMean[v]) * (c[v] - adMean[v]))
                / Math.Max(1, adData.Length - 1))).ToArray();
            // Each variable column is two wider than the longest label, but at least 10: a
            // 6-character label gives 10, a 12-character one gives 14.
            int iWidth = Math.Max(10, astrLabels.Max(s => s.Length) + 2);

            foreach (EngineSolution solution in result.Solutions)
            {
                strb.AppendLine();
                strb.AppendLine(string.Format("SOLUTION WITH {0} GROUPS ({1})", solution.NumGroups, solution.Source));
                // NaN prints as "not available"; otherwise P1 gives one decimal as a percent, so
                // 0.873 shows as 87.3 with the culture's percent sign.
                string strScore = double.IsNaN(solution.Score) ? "not available" : solution.Score.ToString("P1", culture);
                strb.AppendLine(job.Engine.Ensemble ? "Agreement with the ensemble members: " + strScore
                    : "Reproducibility: " + strScore);
                strb.Append(string.Format("{0,-8}{1,8}", "Group", "Size"));
                foreach (string strLabel in astrLabels)
                    strb.Append(strLabel.PadLeft(iWidth));
                strb.AppendLine();
                // adMeans[g] and aiSizes[g] belong to the group printed as g + 1.
                double[][] adMeans = Clustering.Means(adData, solution.Groups, solution.NumGroups);
                int[] aiSizes = solution.Sizes;
                for (int g = 0; g < solution.NumGroups; g++)
                {
                    strb.Append(string.Format("{0,-8}{1,8}", g + 1, aiSizes[g]));
                    foreach (double d in adMeans[g])
                        strb.Append(d.ToString("F3", culture).PadLeft(iWidth));
                    strb.AppendLine();
                }
                // Cases with group 0 are listed by ID; the index i serves both solution.Groups and
                // job.Data.Cases, so both must list cases in the same order.
                List<string> lstOut = Enumerable.Range(0, adData.Length).Where(i => solution.Groups[i] == 0)
                    .Select(i => job.Data.Cases[i].ID).ToList();
                if (lstOut.Count > 0)
                    strb.AppendLine(string.Format("Outliers ({0}): {1}", lstOut.Count, string.Join(", ", lstOut)));
                if (bShowSortedDeviations)
                {
                    strb.AppendLine("Deviations from the overall mean in standard deviations, largest first:");
                    for (int g = 0; g < solution.NumGroups; g++)
                    {
                        // Each group mean minus the overall mean, in standard deviations; a
                        // variable with zero spread gives 0. Example: group mean 12, overall mean
                        // 10, SD 4 gives +0.50, and sorting by absolute value puts -1.20 ahead of
                        // it.
                        IEnumerable<string> deviations = Enumerable.Range(0, astrLabels.Length)
                            .Select(v => new { v, d = adSD[v] > 0.0 ? (adMeans[g][v] - adMean[v]) / adSD[v] : 0.0 })
                            .OrderByDescending(x => Math.Abs(x.d))
                            .Select(x => string.Format("{0} {1}", astrLabels[x.v], x.d.ToString("+0.00;-0.00;0.00", culture)));
                        strb.AppendLine(string.Format("  Group {0}: {1}", g + 1, string.Join(", ", deviations)));
                    }
                }
            }
            if (result.Solutions.Count == 0)
                strb.AppendLine().AppendLine("No solution was found.");

            // Each unordered pair is tabulated once, with the earlier solution as rows: 3
            // solutions give 3 tables.
            if (bTabulateAllSolutions)
            {
                for (int a = 0; a < result.Solutions.Count; a++)
                    for (int b = a + 1; b < result.Solutions.Count; b++)
                        Tabulate(strb, result.Solutions[a], result.Solutions[b]);
            }

            string strFile = Path.ChangeExtension(job.ProjectFile, ".txt");
            // Collapsing CRLF to LF before expanding every LF to CRLF gives uniform CRLF endings
            // without doubled carriage returns; Encoding.UTF8 writes a byte order mark, unlike the
            // output files.
            File.WriteAllText(strFile, strb.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n"), Encoding.UTF8);
            return strFile;
        }

        /// <summary>
        /// Writes each output file whose option is on; returns the paths written.
        /// </summary>
        public static List<string> WriteOutputFiles(ClusterJob job, EngineResult result, string strLog, IClusterSettings settings)
        {
            List<string> lstFiles = new List<string>();
            CultureInfo culture = settings.CurrentCulture;
            // Handled in this fixed order; each option's lower-cased name becomes its extension,
            // such as .group or .ensemble.
            foreach (string strOption in new[] { "GROUP", "ID", "LOG", "ENSEMBLE" })
            {
                if (!settings.GetFileOption(strOption))
                    continue;
                string strFile = Path.ChangeExtension(job.ProjectFile, "." + strOption.ToLower());
                List<string> lstLines = new List<string>();
                if (strOption == "GROUP")
                {
                    // One header row, then one row per group of every solution: the solution's
                    // group count, the group number, its size and the means.
                    lstLines.Add(ClusterData.CsvLine(new[] { "Groups", "Group", "Size" }.Concat(job.Data.Labels), culture));
                    double[][] adData = job.DataRows();
                    foreach (EngineSolution solution in result.Solutions)
                    {
                        double[][] adMeans = Clustering.Means(adData, solution.Groups, solution.NumGroups);
                        int[] aiSizes = solution.Sizes;
                        for (int g = 0; g < solution.NumGroups; g++)
                            lstLines.Add(ClusterData.CsvLine(new[] { solution.NumGroups.ToString(), (g + 1).ToString(), aiSizes[g].ToString() }
                                .Concat(adMeans[g].Select(d => d.ToString("R", culture))), culture));
                    }
                }
                else if (strOption == "LOG")
                    lstLines.Add(strLog.TrimEnd('\n'));
                else
                    lstLines.AddRange(Memberships(job, strOption == "ID" ? result.Solutions : result.Members, culture));
                File.WriteAllText(strFile, string.Join("\r\n", lstLines).Replace("\r\n", "\n").Replace("\n", "\r\n") + "\r\n",
                    new UTF8Encoding(false));
                lstFiles.Add(strFile);
            }
            return lstFiles;
        }

        /// <summary>
        /// Header "ID" and each solution's number of groups, then a row a case with its group in
        /// each (0 for a case set aside): the format of an ensemble file.
        /// </summary>
        private static IEnumerable<string> Memberships(ClusterJob job, List<EngineSolution> lstSolutions, CultureInfo culture)
        {
            // Yielded lazily; AddRange above consumes the whole sequence at once.
            yield return ClusterData.CsvLine(new[] { "ID" }.Concat(lstSolutions.Select(s => s.NumGroups.ToString())), culture);
            for (int c = 0; c < job.Data.Cases.Count; c++)
                yield return ClusterData.CsvLine(new[] { job.Data.Cases[c].ID }.Concat(lstSolutions.Select(s => s.Groups[c].ToString())), culture);
        }

        private static void Tabulate(StringBuilder strb, EngineSolution rows, EngineSolution columns)
        {
            strb.AppendLine();
            bool bRowOut = rows.Groups.Contains(0), bColumnOut = columns.Groups.Contains(0);
            strb.AppendLine(string.Format("CROSS-TABLE: {0} groups (rows) by {1} groups (columns){2}",
                rows.NumGroups, columns.NumGroups, bRowOut || bColumnOut ? ", 0 = outliers" : ""));
            // Sized NumGroups + 1 so index 0 can count set-aside cases; row and column 0 are
            // printed only when a 0 appears. Example: 2 by 3 groups with no outliers prints a
            // 2-row table headed 1 to 3.
            int[,] aiTable = new int[rows.NumGroups + 1, columns.NumGroups + 1];
            // Cases are paired by position, so both solutions must cover the same cases in the
            // same order.
            for (int i = 0; i < rows.Groups.Length; i++)
                aiTable[rows.Groups[i], columns.Groups[i]]++;
            strb.Append("        ");
            for (int c = bColumnOut ? 0 : 1; c <= columns.NumGroups; c++)
                strb.Append(c.ToString().PadLeft(8));
            strb.AppendLine();
            for (int r = bRowOut ? 0 : 1; r <= rows.NumGroups; r++)
            {
                strb.Append(r.ToString().PadRight(8));
                for (int c = bColumnOut ? 0 : 1; c <= columns.NumGroups; c++)
                    strb.Append(aiTable[r, c].ToString().PadLeft(8));
                strb.AppendLine();
            }
        }
    }
}
