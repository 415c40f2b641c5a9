// Stand-in for the native cluster engine (CoClusterEngineLib): computes k-means solutions with
// replicates and their reproducibility, and ensemble consensus solutions, reporting through
// IClusterStatus; the random seed makes each run repeatable.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CoClusterEngineLib
{
    /// <summary>
    /// A partition of the cases (group 1 to NumGroups of each case, 0 for a case set aside).
    /// </summary>
    public class EngineSolution
    {
        public int NumGroups;
        public int[] Groups;
        /// <summary>
        /// Reproducibility of a k-means solution or agreement of a consensus with its members,
        /// 0 to 1; NaN when there was nothing to compare it with.
        /// </summary>
        public double Score = double.NaN;
        public string Source;

        public EngineSolution(int iNumGroups, int[] aiGroups)
        {
            NumGroups = iNumGroups;
            Groups = aiGroups;
        }

        public int[] Sizes
        {
            get { return Enumerable.Range(1, NumGroups).Select(g => Groups.Count(x => x == g)).ToArray(); }
        }
    }

    /// <summary>
    /// A member of an ensemble to compute: k-means from a start, or hierarchical clustering.
    /// </summary>
    public class EngineRun
    {
        public int NumGroups;
        public bool Hierarchical;
        public EngineStart Start;
        public EngineLinkage Linkage;
    }

    public class EngineSettings
    {
        public bool Ensemble;
        public int MinGroups = 2;
        public int MaxGroups = 2;
        public int NumReplications = 1;
        public int MinGroupSize = 1;
        public int Seed;
        public bool IncludeAllCases = true;
        public double OutlierDistance = 3.0;
        public EngineStart Start;
        /// <summary>
        /// With Start UserSupplied: the centres of each start; its length is its number of groups.
        /// </summary>
        public List<double[][]> UserStarts = new List<double[][]>();
        public List<EngineRun> EnsembleRuns = new List<EngineRun>();
        /// <summary>
        /// The members of a custom ensemble; when set, EnsembleRuns are not computed.
        /// </summary>
        public List<EngineSolution> CustomMembers;
    }

    public class EngineResult
    {
        /// <summary>
        /// The solution kept for each number of groups.
        /// </summary>
        public List<EngineSolution> Solutions = new List<EngineSolution>();
        /// <summary>
        /// The ensemble members, or the k-means replicates that were compared.
        /// </summary>
        public List<EngineSolution> Members = new List<EngineSolution>();
    }

    public class ClusterEngine
    {
        private readonly double[][] adData;
        private readonly EngineSettings settings;
        private readonly IClusterStatus progress;
        private readonly Random rnd;
        private int iStep;
        private int iSteps = 1;

        private ClusterEngine(double[][] adData, EngineSettings settings, IClusterStatus progress)
        {
            this.adData = adData;
            this.settings = settings;
            this.progress = progress;
            rnd = new Random(settings.Seed);
        }

        /// <summary>
        /// Computes the solutions of the cases (a row a case, a column a variable). Returns null
        /// when the progress reports a cancel.
        /// </summary>
        public static EngineResult Run(double[][] adData, EngineSettings settings, IClusterStatus progress)
        {
            ClusterEngine engine = new ClusterEngine(adData, settings, progress);
            return settings.Ensemble ? engine.RunEnsemble() : engine.RunKMeans();
        }

        private EngineResult RunKMeans()
        {
            EngineResult result = new EngineResult();
            bool bUser = settings.Start == EngineStart.UserSupplied;
            List<int> lstNumGroups = bUser
                ? settings.UserStarts.Select(c => c.Length).Distinct().OrderBy(k => k).ToList()
                : Enumerable.Range(settings.MinGroups, Math.Max(0, settings.MaxGroups - settings.MinGroups + 1)).ToList();
            iSteps = Math.Max(1, bUser ? settings.UserStarts.Count : lstNumGroups.Count * settings.NumReplications);
            foreach (int k in lstNumGroups)
            {
                List<double[][]> lstUser = settings.UserStarts.Where(c => c.Length == k).ToList();
                int iReps = bUser ? lstUser.Count : settings.NumReplications;
                List<EngineSolution> lstKept = new List<EngineSolution>();
                for (int r = 0; r < iReps; r++)
                {
                    EngineStart start = settings.Start == EngineStart.Mixed ? (EngineStart)(r % 3) : settings.Start;
                    EngineSolution solution = KMeansSolution(bUser ? lstUser[r] : Clustering.Start(adData, k, start, rnd),
                        settings.IncludeAllCases);
                    solution.Source = string.Format("replicate {0} of {1}, {2} start", r + 1, iReps, start);
                    int[] aiSizes = solution.Sizes;
                    bool bKept = aiSizes.Min() >= settings.MinGroupSize;
                    int iOut = solution.Groups.Count(g => g == 0);
                    iStep++;
                    Say(string.Format("{0} groups, {1}: sizes {2}{3}{4}", k, solution.Source, string.Join("/", aiSizes),
                        iOut > 0 ? string.Format(", {0} outliers", iOut) : "",
                        bKept ? "" : string.Format("; a group is smaller than {0} cases, not kept", settings.MinGroupSize)));
                    if (bKept)
                        lstKept.Add(solution);
                    if (progress.PumpCheckIsCanceled())
                        return null;
                }
                if (lstKept.Count == 0)
                {
                    Say(string.Format("{0} groups: no replicate has every group of at least {1} cases.", k, settings.MinGroupSize));
                    continue;
                }
                foreach (EngineSolution solution in lstKept)
                {
                    if (lstKept.Count > 1)
                        solution.Score = lstKept.Where(s => s != solution).Average(s => Clustering.Agreement(solution.Groups, s.Groups));
                }
                EngineSolution best = lstKept.OrderByDescending(s => double.IsNaN(s.Score) ? -1.0 : s.Score).First();
                Say(string.Format("{0} groups: {1} kept, reproducibility {2}", k, best.Source,
                    double.IsNaN(best.Score) ? "not available (one replicate)" : best.Score.ToString("P1")));
                result.Solutions.Add(best);
                result.Members.AddRange(lstKept);
            }
            return result;
        }

        private EngineResult RunEnsemble()
        {
            EngineResult result = new EngineResult();
            int iNumSolutions = Math.Max(0, settings.MaxGroups - settings.MinGroups + 1);
            iSteps = Math.Max(1, iNumSolutions + (settings.CustomMembers == null ? settings.EnsembleRuns.Count : 0));
            if (settings.CustomMembers != null)
            {
                result.Members.AddRange(settings.CustomMembers);
                Say(string.Format("The ensemble has {0} members from the custom ensemble file.", result.Members.Count));
            }
            else
            {
                foreach (EngineRun run in settings.EnsembleRuns)
                {
                    EngineSolution member = run.Hierarchical
                        ? new EngineSolution(run.NumGroups, Clustering.Hierarchical(adData, run.NumGroups, run.Linkage))
                            { Source = string.Format("hierarchical, {0} linkage", run.Linkage) }
                        : KMeansSolution(Clustering.Start(adData, run.NumGroups, run.Start, rnd), true);
                    if (member.Source == null)
                        member.Source = string.Format("k-means, {0} start", run.Start);
                    result.Members.Add(member);
                    iStep++;
                    Say(string.Format("Ensemble member {0} ({1}): {2} groups, sizes {3}", result.Members.Count, member.Source,
                        member.NumGroups, string.Join("/", member.Sizes)));
                    if (progress.PumpCheckIsCanceled())
                        return null;
                }
            }
            double[][] adIndicators = Clustering.Indicators(result.Members, adData.Length);
            for (int k = settings.MinGroups; k <= settings.MaxGroups; k++)
            {
                EngineSolution best = null;
                foreach (EngineStart start in new[] { EngineStart.Distance, EngineStart.Density, EngineStart.Hierarchical })
                {
                    int[] aiGroups = Clustering.KMeans(adIndicators, Clustering.Start(adIndicators, k, start, rnd), null);
                    double dAgreement = result.Members.Average(m => Clustering.Agreement(aiGroups, m.Groups));
                    if (best == null || dAgreement > best.Score)
                        best = new EngineSolution(k, aiGroups)
                            { Score = dAgreement, Source = string.Format("consensus from the {0} start", start) };
                }
                iStep++;
                Say(string.Format("{0} groups: {1}, agreement with the members {2:P1}, sizes {3}", k, best.Source, best.Score,
                    string.Join("/", best.Sizes)));
                result.Solutions.Add(best);
                if (progress.PumpCheckIsCanceled())
                    return null;
            }
            return result;
        }

        /// <summary>
        /// k-means from the centres; without "include all cases", the outliers are set aside and
        /// the others clustered again from the means left.
        /// </summary>
        private EngineSolution KMeansSolution(double[][] adCentres, bool bIncludeAll)
        {
            int k = adCentres.Length;
            int[] aiGroups = Clustering.KMeans(adData, adCentres, null);
            if (!bIncludeAll && Clustering.SetAsideOutliers(adData, aiGroups, k, settings.OutlierDistance) > 0)
            {
                bool[] abOut = aiGroups.Select(g => g == 0).ToArray();
                aiGroups = Clustering.KMeans(adData, Clustering.Means(adData, aiGroups, k), abOut);
            }
            return new EngineSolution(k, aiGroups);
        }

        private void Say(string strText)
        {
            progress.AddMessage(strText + "\n", Math.Min(1.0, (double)iStep / iSteps));
        }
    }
}
