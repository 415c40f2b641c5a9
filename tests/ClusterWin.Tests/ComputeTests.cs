/*
 * Runs computations end to end on saved projects in a temporary folder and checks the files
 * written beside each project (.txt report, .id, .group, .log, .ensemble) and the messages shown.
 * Projects come from CloudProject, whose three separated clouds have a known answer that Groups
 * and AssertClouds check. Compute saves the project and hands its file name to
 * ClusterProjectEstimation.EstimateProject. Answers stands in for the user where a message must be
 * read, and Click calls form handlers by reflection. The constructor puts the shared AppSettings
 * into the invariant culture and switches on the four file options whose outputs these tests read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClusterWin.ClusterProject;
using SSI.Application;
using SSI.Forms.Controls;
using Xunit;

namespace ClusterWin.Tests
{
    /// <summary>
    /// Computation as the program runs it: k-means, ensemble, the demonstration limit, batch,
    /// Standardize / Center Data, and the project lock.
    /// </summary>
    [Collection("Settings")]
    public class ComputeTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder under the
        /// temporary path.
        /// </summary>
        private readonly string strFolder = Path.Combine(Path.GetTempPath(), "compute-" + Guid.NewGuid().ToString("N"));

        public ComputeTests()
        {
            Directory.CreateDirectory(strFolder);
            // The invariant culture matches the '.' decimals in the CSV text the tests build and
            // parse.
            ClusterApplication.AppSettings.CurrentCulture = CultureInfo.InvariantCulture;
            ClusterApplication.AppSettings.SetFileOptions(new Dictionary<string, bool>
                { { "GROUP", true }, { "ID", true }, { "LOG", true }, { "ENSEMBLE", true } });
        }

        /// <summary>
        /// A saved project on three clouds of cases around (0, 0), (10, 0) and (0, 10): 2 to 4
        /// groups, 5 replications, cases not centered.
        /// </summary>
        private IClusterProject CloudProject(string strName, int iPerCloud)
        {
            // Rows go cloud by cloud, iPerCloud each, which is the order AssertClouds expects;
            // with 15 per cloud the IDs run c1 to c45.
            string strCsv = "ID,x,y\n" + string.Join("\n", EngineTests.Clouds(iPerCloud, 0, 0, 10, 0, 0, 10)
                .Select((r, i) => string.Format(CultureInfo.InvariantCulture, "c{0},{1},{2}", i + 1, r[0], r[1])));
            IClusterProject project = ClusterProjectFactory.CreateProject(new[] { Write(strName + ".csv", strCsv) }, false, null,
                CultureInfo.InvariantCulture);
            project.SetMaxGroups(4);
            project.SetNumReplications(5);
            project.SetCenter(false);
            project.Save();
            return project;
        }

        private static bool Compute(IClusterProject project, IInterfaceRequest request = null)
        {
            // EstimateProject receives only the file name, so the setters called after
            // CloudProject reach the computation only through this save.
            project.Save();
            using (FormEstimationProgress progress = new FormEstimationProgress())
            using (StatusStripEx status = new StatusStripEx())
                return ClusterProjectEstimation.EstimateProject(project.GetProjectFileName(), new ClusterProjectLock(),
                    ClusterApplication.LicenseInfo, true, false, progress, status, request, ClusterApplication.AppSettings);
        }

        private static string Output(IClusterProject project, string strExtension)
        {
            // The output sits beside the project: for kmeans.ccea and ".id" it reads kmeans.id.
            return File.ReadAllText(Path.ChangeExtension(project.GetProjectFileName(), strExtension));
        }

        /// <summary>
        /// The groups of the solution with iNumGroups groups in an ID (or ensemble) file.
        /// </summary>
        private static int[] Groups(string strIDFile, int iNumGroups)
        {
            // The per-line Trim drops the '\r' of CRLF endings; the header names each solution by
            // its number of groups.
            string[][] aastrRows = strIDFile.Trim().Split('\n').Select(l => l.Trim().Split(',')).ToArray();
            // With header "ID,2,3", asking for 3 groups gives column 2; a missing solution gives
            // -1, the lookup below then throws, and the test fails.
            int iColumn = Array.IndexOf(aastrRows[0], iNumGroups.ToString());
            return aastrRows.Skip(1).Select(r => int.Parse(r[iColumn])).ToArray();
        }

        /// <summary>
        /// Each cloud of iPerCloud cases is one group, and the groups differ.
        /// </summary>
        private static void AssertClouds(int[] aiGroups, int iPerCloud)
        {
            // The groups of the first case of each cloud, at 0, n and 2n, which must be three
            // different labels.
            int[] aiFirst = { aiGroups[0], aiGroups[iPerCloud], aiGroups[2 * iPerCloud] };
            Assert.Equal(3, aiFirst.Distinct().Count());
            // Every case i must carry the label of its cloud, i / n: with n = 15, case 20 takes
            // the label of case 15. The label numbers themselves are not fixed.
            Assert.Equal(Enumerable.Range(0, 3 * iPerCloud).Select(i => aiFirst[i / iPerCloud]), aiGroups);
        }

        /// <summary>
        /// Fake user: answers OK to every message and records what it was shown.
        /// </summary>
        private class Answers : IInterfaceRequest
        {
            public MessageBoxIcon Icon;
            public string Report;

            public DialogResult Request(string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                // This overload leaves Icon as it was.
                Report = strText;
                return DialogResult.OK;
            }

            public DialogResult Request(string strType, object objData, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Icon = icon;
                // Report is overwritten on each call, so it holds the latest message.
                Report = objData.ToString();
                return DialogResult.OK;
            }

            /// <summary>
            /// Always picks the first choice.
            /// </summary>
            public int Request(string strText, string strCaption, params string[] astrChoiceOptions) { return 0; }
        }

        [Fact]
        public void ComputeFromTheProjectWindowFindsTheCloudsWithFullReproducibility()
        {
            IClusterProject project = CloudProject("kmeans", 15);
            ClusterApplication.AppSettings.ShowSortedDeviations = true;
            ClusterApplication.AppSettings.TabulateAllSolutions = true;
            FormProject form = new FormProject();
            form.Initialize(project);
            form.Show();
            using (Ui.ModalAnswerer answerer = new Ui.ModalAnswerer())
            {
                // The handler runs directly, as a click on the button would start it.
                Click(form, "btEstimate_Click");
                // AppSettings is static and shared by the collection, so the flag is set back to
                // false here; the computation has already run with it on.
                ClusterApplication.AppSettings.TabulateAllSolutions = false;
                // Exactly one modal, captioned "Build Report", is expected during the computation.
                Assert.Equal(new[] { "Build Report" }, answerer.Captions);
            }
            string strReport = Output(project, ".txt");
            // The line after the 3-group heading must read 100.0 %; \r? accepts either line
            // ending.
            Assert.Matches(@"SOLUTION WITH 3 GROUPS[^\n]*\r?\nReproducibility: 100\.0 %", strReport);
            Assert.Contains("Deviations from the overall mean", strReport);
            // The cross-table appears because TabulateAllSolutions was on while the computation
            // ran.
            Assert.Contains("CROSS-TABLE: 2 groups (rows) by 3 groups", strReport);
            AssertClouds(Groups(Output(project, ".id"), 3), 15);
            Assert.Contains("3,1,15,", Output(project, ".group"));
            // The "of 5" comes from SetNumReplications(5) in CloudProject.
            Assert.Contains("3 groups, replicate 4 of 5, Distance start", Output(project, ".log"));
            Assert.StartsWith("ID,2,2,", Output(project, ".ensemble"));
            // Last takes the progress window of this computation; its title is built from the
            // project's file name.
            FormEstimationProgress progress = Application.OpenForms.OfType<FormEstimationProgress>().Last();
            Assert.Equal("kmeans.ccea - Computation", progress.Text);
            Assert.Contains("SOLUTION WITH 3 GROUPS", Ui.Field<TextBox>(progress, "textBoxReport").Text);
            progress.Close();
            form.Close();
        }

        [Fact]
        public void EnsembleGivesTheConsensusOfItsRunsAndOfACustomFile()
        {
            IClusterProject project = CloudProject("ensemble", 10);
            project.SetClusterMethod(ClusterMethod.Ensemble);
            project.SetMinGroups(3);
            project.SetMaxGroups(3);
            project.AddEnsembleRun(3, StartingStrategy.KMeansDensity);
            project.AddEnsembleRun(3, HierarchicalLinkageMethod.Average);
            // Three runs with 3, 3 and 2 groups, which the ensemble header below lists in the
            // order they were added.
            project.AddEnsembleRun(2, StartingStrategy.KMeansDistance);
            Assert.True(Compute(project));
            Assert.Contains("Agreement with the ensemble members: 88.9 %", Output(project, ".txt"));
            AssertClouds(Groups(Output(project, ".id"), 3), 10);
            Assert.StartsWith("ID,3,3,2", Output(project, ".ensemble"));

            // The ensemble file written is a custom ensemble file: the same members, the same consensus.
            File.Copy(Path.ChangeExtension(project.GetProjectFileName(), ".ensemble"), Path.Combine(strFolder, "custom.csv"));
            project.SetUseCustomEnsembleFile(true);
            // Given by name alone; the copy sits in strFolder, the same folder as the project's
            // data file.
            project.SetCustomEnsembleFile("custom.csv");
            Assert.True(Compute(project));
            Assert.Contains("Agreement with the ensemble members: 88.9 %", Output(project, ".txt"));
            // The three members now come from the file rather than from new runs.
            Assert.Contains("3 members from the custom ensemble file", Output(project, ".log"));
            AssertClouds(Groups(Output(project, ".id"), 3), 10);
        }

        [Fact]
        public void TheDemonstrationLimitRefuses51CasesInTheBuildReport()
        {
            // 17 per cloud makes 51 cases, one more than the demonstration allows.
            IClusterProject project = CloudProject("demo", 17);
            Answers answers = new Answers();
            Assert.False(Compute(project, answers));
            // Hand is the error icon, the same value as MessageBoxIcon.Error.
            Assert.Equal(MessageBoxIcon.Hand, answers.Icon);
            Assert.Contains("computes at most 50 cases; the data file has 51", answers.Report);
            // The refusal comes before any report is written.
            Assert.False(File.Exists(Path.ChangeExtension(project.GetProjectFileName(), ".txt")));

            project.SetMaxGroups(5);
            // With no request object the computation must still refuse.
            Assert.False(Compute(project));
            // If the computation succeeded, the empty string would fail Contains, so success also
            // fails this assert.
            Assert.Contains("forms at most 4 groups; this computation asks for 5", Compute(project, answers) ? "" : answers.Report);
        }

        [Fact]
        public void BatchMarksAGoodProjectSuccessAndABrokenOneFailed()
        {
            IClusterProject good = CloudProject("good", 5);
            IClusterProject broken = CloudProject("broken", 5);
            IClusterProject other = CloudProject("other", 5);
            // The project file stays; only its data is gone.
            File.Delete(broken.GetDataFile());
            using (FormBatchEstimation batch = new FormBatchEstimation(ClusterApplication.AppSettings))
            {
                ListView list = Ui.Field<ListView>(batch, "listViewBatch");
                foreach (IClusterProject project in new[] { good, broken, other })
                    list.Items.Add(new ListViewItem(new[] { project.GetProjectFileName(), "Ready" }));
                Click(batch, "btExecute_Click");
                Assert.Equal("Success", list.Items[0].SubItems[1].Text);
                // The failure keeps the message from building the report, inside brackets after
                // "Failed".
                Assert.Matches(@"^Failed \(Build report: The data file .* cannot be found\.\)$", list.Items[1].SubItems[1].Text);
            }
            // Each report gets its own project's batch log.
            Assert.Matches(@"Reproducibility[\s\S]*3 groups, replicate 1 of 5", Output(good, ".txt"));
            // The log of other must name other and not good, which ran before it in the same
            // batch.
            Assert.Contains("Computing " + other.GetProjectFileName(), Output(other, ".txt"));
            Assert.DoesNotContain("Computing " + good.GetProjectFileName(), Output(other, ".txt"));
        }

        [Fact]
        public void UserStartFilesStartTheirSolutionsBetweenTheirMinimumAndMaximumGroups()
        {
            IClusterProject project = CloudProject("user", 5);
            // Unstandardized data keep the means below in the data's own units, matching the cloud
            // centres.
            project.SetStandardize(false);
            project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_MEANS);
            // Rows are grouped by the solution they start: three rows for 3 groups, two for 2,
            // four for 4. The 4-group rows lie outside the 2 to 3 range set next and are not used.
            project.SetUserStartFile(Write("means.csv", "Groups,x,y\n3,0,0\n3,10,0\n3,0,10\n2,0,0\n2,5,5\n4,0,0\n4,1,1\n4,10,0\n4,0,10\n"));
            project.SetMinUserStartGroups(2);
            project.SetMaxUserStartGroups(3);
            Assert.True(Compute(project));
            // Split('\r')[0] takes the header of the .id output, whose lines end in CRLF.
            Assert.Equal(new[] { "ID", "2", "3" }, Output(project, ".id").Split('\r')[0].Split(','));
            AssertClouds(Groups(Output(project, ".id"), 3), 5);

            project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_GROUPS);
            // The .id file just written becomes the group start file.
            project.SetUserStartFile(Write("groups.csv", Output(project, ".id")));
            // With the maximum still 3, only the 3-group solution is started.
            project.SetMinUserStartGroups(3);
            Assert.True(Compute(project));
            Assert.Equal(new[] { "ID", "3" }, Output(project, ".id").Split('\r')[0].Split(','));
            AssertClouds(Groups(Output(project, ".id"), 3), 5);

            // The 3-group solution has two rows instead of three; the strategy is set back to
            // means after the file.
            project.SetUserStartFile(Write("ragged.csv", "3,0,0\n3,10,0\n2,0,0\n"));
            project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_MEANS);
            Answers answers = new Answers();
            Assert.False(Compute(project, answers));
            Assert.Contains("the solution with 3 groups has only 2 rows", answers.Report);
        }

        private string Write(string strName, string strText)
        {
            // Files go into this test's own folder, and the full path is returned.
            string strFile = Path.Combine(strFolder, strName);
            File.WriteAllText(strFile, strText);
            return strFile;
        }

        private static void Click(object form, string strHandler)
        {
            // A wrong handler name gives null from GetMethod and a NullReferenceException, failing
            // the test; the form need not be shown for the call to work.
            form.GetType().GetMethod(strHandler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void FixDataWritesStandardizedColumnsKeepingHeaderAndIDs()
        {
            // Column a has mean 13 / 5 = 2.6 and column b 125 / 5 = 25; the output must move both
            // to 0 with standard deviation 1.
            string strData = Write("fix.csv", "Case,a,b\nx1,1,10\nx2,2,30\nx3,4,20\nx4,9,60\nx5,-3,5\n");
            using (FormFixData form = new FormFixData())
            {
                form.DataFile = strData;
                Click(form, "btOK_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The result is written beside the data file, with "_transformed" added to its name.
            string[][] aastrRows = File.ReadAllLines(Path.Combine(strFolder, "fix_transformed.csv")).Select(l => l.Split(',')).ToArray();
            Assert.Equal(new[] { "Case", "a", "b" }, aastrRows[0]);
            Assert.Equal(new[] { "x1", "x2", "x3", "x4", "x5" }, aastrRows.Skip(1).Select(r => r[0]));
            for (int c = 1; c <= 2; c++)
            {
                double[] ad = aastrRows.Skip(1).Select(r => double.Parse(r[c], CultureInfo.InvariantCulture)).ToArray();
                Assert.Equal(0.0, ad.Average(), 9);
                // The n − 1 denominator makes this the sample standard deviation; with the mean at
                // 0 the squares are already deviations, so for 5 cases the sum is divided by 4.
                Assert.Equal(1.0, Math.Sqrt(ad.Sum(d => d * d) / (ad.Length - 1)), 9);
            }
        }

        [Fact]
        public void TheLockRefusesASecondComputationAndIsReleasedAfterAFailure()
        {
            // The project file is never created.
            string strProject = Path.Combine(strFolder, "missing.ccea");
            using (FormEstimationProgress progress = new FormEstimationProgress())
            using (StatusStripEx status = new StatusStripEx())
            {
                using (ClusterProjectLock first = new ClusterProjectLock())
                {
                    Assert.True(first.Acquire(strProject));
                    // A second lock object on the same path must be refused while the first holds
                    // it.
                    Assert.False(new ClusterProjectLock().Acquire(strProject));
                    // This overload takes no request argument, so the refusal shows only in the
                    // status strip.
                    Assert.False(ClusterProjectEstimation.EstimateProject(strProject, new ClusterProjectLock(),
                        ClusterApplication.LicenseInfo, false, false, progress, status, ClusterApplication.AppSettings));
                    Assert.Contains("being computed", status.GetMessage());
                }
                // The project does not exist: the computation fails, and its lock goes with it.
                Assert.False(ClusterProjectEstimation.EstimateProject(strProject, new ClusterProjectLock(),
                    ClusterApplication.LicenseInfo, false, false, progress, status, ClusterApplication.AppSettings));
                // After the first lock is released, the failure is the missing project, not the
                // lock.
                Assert.DoesNotContain("being computed", status.GetMessage());
                // The lock file is the project path with ".lock" appended, and the failed
                // computation must not leave it behind.
                Assert.False(File.Exists(strProject + ".lock"));
            }
            // A lock file left by a process that has ended is taken over.
            File.WriteAllText(strProject + ".lock", "999999");
            // The stale file must not block a new lock.
            using (ClusterProjectLock stale = new ClusterProjectLock())
                Assert.True(stale.Acquire(strProject));
        }
    }
}
