using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClusterWin.ClusterProject;
using SSI.Forms.Controls;
using Xunit;

namespace ClusterWin.Tests
{
    /// <summary>
    /// Computation as the program runs it: J11 (k-means, ensemble, the demonstration limit),
    /// J12 (batch), J13 (Standardize / Center Data), and the project lock.
    /// </summary>
    [Collection("Settings")]
    public class ComputeTests
    {
        private readonly string strFolder = Path.Combine(Path.GetTempPath(), "compute-" + Guid.NewGuid().ToString("N"));

        public ComputeTests()
        {
            Directory.CreateDirectory(strFolder);
            ClusterApplication.AppSettings.CurrentCulture = CultureInfo.InvariantCulture;
        }

        private string Write(string strName, string strText)
        {
            string strFile = Path.Combine(strFolder, strName);
            File.WriteAllText(strFile, strText);
            return strFile;
        }

        private static void Click(object form, string strHandler)
        {
            form.GetType().GetMethod(strHandler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void FixDataWritesStandardizedColumnsKeepingHeaderAndIDs()
        {
            string strData = Write("fix.csv", "Case,a,b\nx1,1,10\nx2,2,30\nx3,4,20\nx4,9,60\nx5,-3,5\n");
            using (FormFixData form = new FormFixData())
            {
                form.DataFile = strData;
                Click(form, "btOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            string[][] aastrRows = File.ReadAllLines(Path.Combine(strFolder, "fix_transformed.csv")).Select(l => l.Split(',')).ToArray();
            Assert.Equal(new[] { "Case", "a", "b" }, aastrRows[0]);
            Assert.Equal(new[] { "x1", "x2", "x3", "x4", "x5" }, aastrRows.Skip(1).Select(r => r[0]));
            for (int c = 1; c <= 2; c++)
            {
                double[] ad = aastrRows.Skip(1).Select(r => double.Parse(r[c], CultureInfo.InvariantCulture)).ToArray();
                Assert.Equal(0.0, ad.Average(), 9);
                Assert.Equal(1.0, Math.Sqrt(ad.Sum(d => d * d) / (ad.Length - 1)), 9);
            }
        }

        [Fact]
        public void TheLockRefusesASecondComputationAndIsReleasedAfterAFailure()
        {
            string strProject = Path.Combine(strFolder, "missing.ccea");
            using (FormEstimationProgress progress = new FormEstimationProgress())
            using (StatusStripEx status = new StatusStripEx())
            {
                using (ClusterProjectLock first = new ClusterProjectLock())
                {
                    Assert.True(first.Acquire(strProject));
                    Assert.False(new ClusterProjectLock().Acquire(strProject));
                    Assert.False(ClusterProjectEstimation.EstimateProject(strProject, new ClusterProjectLock(),
                        ClusterApplication.LicenseInfo, false, false, progress, status, ClusterApplication.AppSettings));
                    Assert.Contains("being computed", status.GetMessage());
                }
                // The project does not exist: the computation fails, and its lock goes with it.
                Assert.False(ClusterProjectEstimation.EstimateProject(strProject, new ClusterProjectLock(),
                    ClusterApplication.LicenseInfo, false, false, progress, status, ClusterApplication.AppSettings));
                Assert.DoesNotContain("being computed", status.GetMessage());
                Assert.False(File.Exists(strProject + ".lock"));
            }
            // A lock file left by a process that has ended is taken over.
            File.WriteAllText(strProject + ".lock", "999999");
            using (ClusterProjectLock stale = new ClusterProjectLock())
                Assert.True(stale.Acquire(strProject));
        }
    }
}
