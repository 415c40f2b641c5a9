/*
 * Tests the clustering engine at two levels. The static Clustering helpers (hierarchical cuts,
 * start strategies, label agreement) are checked on small hand-built data. ClusterEngine.Run is
 * checked end to end through EngineSettings. The adLine and Clouds fixtures feed both levels. Run
 * hosts each engine call in a FormEstimationProgress and disposes it afterwards. Results are
 * checked through group labels, sizes, replicate sources and solution scores, and the last test
 * shows that a cancelled progress window makes Run return null.
 */
using System;
using System.Linq;
using System.Reflection;
using CoClusterEngineLib;
using Xunit;

namespace ClusterWin.Tests
{
    public class EngineTests
    {
        // Hand-worked on a line (0, 1, 2.1, 3.3, 4.6, 6.6) down to three groups:
        // single merges the gaps 1.0, 1.1, 1.2 -> {0,1,2.1,3.3} {4.6} {6.6};
        // average merges {0,1} (1.0), {2.1,3.3} (1.2), then 4.6 into {2.1,3.3} (mean 1.9 < 2.0);
        // complete merges {0,1} (1.0), {2.1,3.3} (1.2), then {4.6,6.6} (2.0 < 2.5 to {2.1,3.3}).
        private static readonly double[][] adLine = new[] { 0.0, 1.0, 2.1, 3.3, 4.6, 6.6 }.Select(x => new[] { x }).ToArray();

        /// <summary>
        /// Builds iPerCloud two-dimensional cases for each x,y pair in adCentres. Case i belongs to
        /// the pair i / iPerCloud and lies at radius 0.5 * (1 + i % 3) / 3 (that is 1/6, 1/3 or
        /// 1/2) and angle i * 1.7 radians. Example: Clouds(5, 0,0, 10,0, 0,10) gives 15 cases: 0–4
        /// around (0,0), 5–9 around (10,0) and 10–14 around (0,10). No case is more than 0.5 from
        /// its centre, so clouds 10 apart cannot overlap.
        /// </summary>
        internal static double[][] Clouds(int iPerCloud, params double[] adCentres)
        {
            return Enumerable.Range(0, iPerCloud * adCentres.Length / 2).Select(i => new[]
            {
                adCentres[2 * (i / iPerCloud)] + 0.5 * Math.Cos(i * 1.7) * (1 + i % 3) / 3,
                adCentres[2 * (i / iPerCloud) + 1] + 0.5 * Math.Sin(i * 1.7) * (1 + i % 3) / 3
            }).ToArray();
        }

        private static EngineResult Run(double[][] adData, EngineSettings settings)
        {
            // The window is handed to the engine as its progress display and disposed as soon as
            // Run returns.
            using (FormEstimationProgress progress = new FormEstimationProgress())
                return ClusterEngine.Run(adData, settings, progress);
        }

        [Theory]
        [InlineData(EngineLinkage.Single, new[] { 1, 1, 1, 1, 2, 3 })]
        [InlineData(EngineLinkage.Average, new[] { 1, 1, 2, 2, 2, 3 })]
        [InlineData(EngineLinkage.Complete, new[] { 1, 1, 2, 2, 3, 3 })]
        public void EachLinkageCutsTheHandWorkedExample(EngineLinkage linkage, int[] aiExpected)
        {
            // The expected labels are 1-based and, in these three cases, numbered in the order
            // their groups first appear along the line.
            Assert.Equal(aiExpected, Clustering.Hierarchical(adLine, 3, linkage));
        }

        [Fact]
        public void EachStartStrategyPicksItsCentres()
        {
            // Distance: the drawn case, then the case farthest from it, then the farthest from both.
            int[] aiDistance = Clustering.DistanceStart(adLine, 3, new Random(7));
            // A fresh Random(7) repeats the draw only if DistanceStart's first use of its
            // generator is Next over the six cases, so this assertion is tied to that call.
            Assert.Equal(new Random(7).Next(6), aiDistance[0]);
            // From a drawn case 0, 1 or 2 (values up to 2.1) the farthest case is 6.6 at index 5.
            // From 4.6 or 6.6 it is 0 at index 0. For a draw of 3 (value 3.3), both ends are
            // exactly 3.3 away, and the test expects index 0.
            Assert.Equal(aiDistance[0] < 3 ? 5 : 0, aiDistance[1]);

            // Density: a case of the dense cloud, then one of the looser cloud, then the lone case.
            double[][] adDensity = new[] { 0.0, 0.1, 0.2, 0.3, 0.4, 10.0, 10.5, 11.0, 20.0 }.Select(x => new[] { x }).ToArray();
            // The dense cloud is cases 0–4 spaced 0.1 apart, the looser one is cases 5–7 spaced
            // 0.5 apart, and case 8 at 20 stands alone.
            int[] aiDensity = Clustering.DensityStart(adDensity, 3, new Random(1));
            Assert.InRange(aiDensity[0], 0, 4);
            Assert.InRange(aiDensity[1], 5, 7);
            Assert.Equal(8, aiDensity[2]);

            // Hierarchical: the means of the average-linkage groups.
            double[][] adCentres = Clustering.Start(adLine, 3, EngineStart.Hierarchical, new Random(1));
            // Average linkage gives the groups {0,1}, {2.1,3.3,4.6} and {6.6}, whose means are
            // 0.5, 10/3 and 6.6. Rounding to six places plus the tolerant comparer absorbs
            // floating error in these means.
            Assert.Equal(new[] { 0.5, 10.0 / 3, 6.6 }, adCentres.Select(c => Math.Round(c[0], 6)), new RoundedComparer());

            // Mixed: the replicates take the three in turn.
            EngineResult mixed = Run(Clouds(5, 0, 0, 10, 0, 0, 10), new EngineSettings
                { MinGroups = 3, MaxGroups = 3, NumReplications = 4, Start = EngineStart.Mixed });
            // The fifth space-separated word of each replicate's Source names its start. With four
            // replicates and three strategies, the fourth wraps back to Distance.
            Assert.Equal(new[] { "Distance", "Density", "Hierarchical", "Distance" },
                mixed.Members.Select(m => m.Source.Split(' ')[4]));

            // User-supplied: one replicate from each start of its number of groups.
            EngineSettings user = new EngineSettings { Start = EngineStart.UserSupplied };
            // Two starts of 3 and 2 groups are given, but Solutions comes back ordered by group
            // count, so Solutions[0] is the two-group one.
            user.UserStarts.Add(new[] { new[] { 6.0 }, new[] { 0.0 }, new[] { 3.0 } });
            user.UserStarts.Add(new[] { new[] { 0.0 }, new[] { 6.0 } });
            EngineResult users = Run(adLine, user);
            Assert.Equal(new[] { 2, 3 }, users.Solutions.Select(s => s.NumGroups));
            // From centres 0 and 6, the cases 0, 1 and 2.1 go to the first centre and 3.3, 4.6 and
            // 6.6 to the second. This gives means of about 1.03 and 4.83, whose midpoint of about
            // 2.93 keeps the same split.
            Assert.Equal(new[] { 1, 1, 1, 2, 2, 2 }, users.Solutions[0].Groups);
        }

        /// <summary>
        /// Treats doubles within 1e-6 as equal. The constant hash puts every value in one bucket,
        /// which is the only hash consistent with this tolerant Equals.
        /// </summary>
        private class RoundedComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return Math.Abs(a - b) < 1e-6; }
            public int GetHashCode(double d) { return 0; }
        }

        [Fact]
        public void ReproducibilityPairsGroupsAndKeepsTheBestReplicate()
        {
            // Labels agree once renamed 1→3, 2→1 and 3→2, so every case matches and the agreement
            // is 1.0.
            Assert.Equal(1.0, Clustering.Agreement(new[] { 1, 1, 2, 2, 3 }, new[] { 3, 3, 1, 1, 2 }));
            // The best renaming (1→2, 2→1) matches four of the five cases. The last case, with
            // label 3 against 1, is left unmatched, giving 4/5 = 0.8, checked to six decimals.
            Assert.Equal(0.8, Clustering.Agreement(new[] { 1, 1, 2, 2, 3 }, new[] { 2, 2, 1, 1, 1 }), 6);

            // Three clouds of 8 give 24 cases. Six replicates for each of the group counts 2 and 3
            // make the 12 members counted below.
            EngineResult result = Run(Clouds(8, 0, 0, 10, 0, 0, 10), new EngineSettings
                { MinGroups = 2, MaxGroups = 3, NumReplications = 6, Seed = 3 });
            EngineSolution three = result.Solutions.Single(s => s.NumGroups == 3);
            Assert.Equal(1.0, three.Score);
            Assert.Equal(new[] { 8, 8, 8 }, three.Sizes);
            Assert.Equal(12, result.Members.Count);
        }

        [Fact]
        public void MinimumGroupSizeDropsReplicatesWithASmallGroup()
        {
            // Ten cases packed between 0 and 0.9 plus one at 100, so any two-group split isolates
            // the far case in a group of one.
            double[][] adData = Enumerable.Range(0, 10).Select(i => new[] { i * 0.1 }).Concat(new[] { new[] { 100.0 } }).ToArray();
            EngineSettings settings = new EngineSettings { MinGroups = 2, MaxGroups = 2, NumReplications = 3, MinGroupSize = 2 };
            // With a minimum group size of 2, every replicate holds a group of one and is dropped,
            // leaving no solution at all.
            Assert.Empty(Run(adData, settings).Solutions);
            settings.MinGroupSize = 1;
            Assert.Equal(new[] { 10, 1 }, Run(adData, settings).Solutions.Single().Sizes);
        }

        [Fact]
        public void OutliersAreSetAsideWithoutIncludeAllCases()
        {
            // Two tight runs of ten (0–0.9 and 10–10.9) plus case 20 at 13.0, which lies 2.55
            // beyond the mean of the upper run.
            double[][] adData = Enumerable.Range(0, 10).Select(i => new[] { i * 0.1 })
                .Concat(Enumerable.Range(0, 10).Select(i => new[] { 10 + i * 0.1 })).Concat(new[] { new[] { 13.0 } }).ToArray();
            EngineSettings settings = new EngineSettings { MinGroups = 2, MaxGroups = 2, NumReplications = 2 };
            // With the default settings, the far case still joins a group, here the upper run's
            // group 2.
            Assert.Equal(2, Run(adData, settings).Solutions.Single().Groups[20]);
            settings.IncludeAllCases = false;
            int[] aiGroups = Run(adData, settings).Solutions.Single().Groups;
            // Label 0 marks a case set aside. Rebuilding an EngineSolution from these labels shows
            // that label 0 is not counted in Sizes.
            Assert.Equal(0, aiGroups[20]);
            Assert.Equal(new[] { 10, 10 }, new EngineSolution(2, aiGroups).Sizes);
        }

        [Fact]
        public void TheSameSeedGivesTheSameResult()
        {
            double[][] adData = Enumerable.Range(0, 30).Select(i => new[] { Math.Sin(i * 2.3) * 5, Math.Cos(i * 1.1) * 5 }).ToArray();
            // Serialises every replicate's labels into one string, so two runs compare equal only
            // if each replicate matches case by case.
            Func<int, string> run = iSeed => string.Join(";", Run(adData, new EngineSettings
                { MinGroups = 2, MaxGroups = 4, NumReplications = 5, Seed = iSeed }).Members.Select(m => string.Join(",", m.Groups)));
            Assert.Equal(run(11), run(11));
            Assert.NotEqual(run(11), run(12));
        }

        [Fact]
        public void CancelInTheProgressWindowStopsTheEngine()
        {
            using (FormEstimationProgress progress = new FormEstimationProgress())
            {
                progress.ShowProgress("Test");
                // Invokes the private cancel handler as a click would, with a null sender, so the
                // window is already cancelled before the engine starts.
                typeof(FormEstimationProgress).GetMethod("btCancel_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(progress, new object[] { null, EventArgs.Empty });
                Assert.Null(ClusterEngine.Run(adLine, new EngineSettings { NumReplications = 3 }, progress));
                progress.HideProgress();
            }
        }
    }
}
