/*
 * Exercises cluster projects in two ways. The Jobs tests drive the application's File menu and the
 * Windows Forms project window as a user would: they set control text, click buttons, answer modal
 * dialogs from a polling timer and call private handlers by reflection, then check the project
 * object and the saved file. The Rules tests call IClusterProject directly to pin defaults and
 * ranges, dirty tracking, save results, error messages and culture-aware reading. The helpers give
 * each file its own temporary folder and host FormProject in an MDI parent, which the test
 * disposes at the end.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClusterWin.ClusterProject;
using SSI.Application;
using SSI.Forms;
using SSI.Forms.Controls;
using Xunit;

namespace ClusterWin.Tests
{
    /// <summary>
    /// Projects: create, open, edit and save, through the project window as the program joins it.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// Three cases of x, y and z. The y column is 2, 4, 0: mean 2, sample standard deviation 2,
        /// minimum 0 and maximum 4, which are the figures the summary test expects.
        /// </summary>
        private const string strCsv = "ID,x,y,z\n1,1,2,3\n2,3,4,5\n3,5,0,1\n";

        #region Helpers

        private static string NewFile(string strName, string strText)
        {
            // A fresh folder per file keeps tests apart and gives relative file names a known
            // project folder to resolve against. The "N" format gives 32 hex digits with no
            // hyphens.
            string strDir = Path.Combine(Path.GetTempPath(), "cw" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            string strFile = Path.Combine(strDir, strName);
            File.WriteAllText(strFile, strText);
            return strFile;
        }

        private static IClusterProject NewProject(out string strData)
        {
            strData = NewFile("data.csv", strCsv);
            return ClusterProjectFactory.CreateProject(new[] { strData }, false, null, CultureInfo.InvariantCulture);
        }

        private static FormProject ShowProject(IClusterProject project)
        {
            // AppSettings is application-wide, so this value carries over between tests; it is set
            // before the form is built.
            ClusterApplication.AppSettings.CurrentCulture = CultureInfo.InvariantCulture;
            // FormProject runs as an MDI child. The tests reach its parent to find sibling windows
            // such as CSVEditor and TextReportForm, and dispose the parent to close everything.
            Form parent = new Form { IsMdiContainer = true };
            parent.Show();
            FormProject form = new FormProject();
            form.Initialize(project);
            form.MdiParent = parent;
            form.Show();
            // Lets the messages queued by Show run before the test touches any control.
            Application.DoEvents();
            return form;
        }

        private static T Find<T>(Control parent, string strName) where T : Control
        {
            // Searches every nested control and takes the first match. A name that matches nothing
            // fails with an index error on the empty array.
            return (T)parent.Controls.Find(strName, true)[0];
        }

        private static void Call(object target, string strHandler)
        {
            // Runs a private instance handler with a null sender and EventArgs.Empty, in place of
            // a timer tick or click.
            target.GetType().GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Acts on the dialog of type T once it is shown modally.
        /// </summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // This must be called before the code that opens the dialog, because ShowDialog blocks
            // until the dialog closes. Windows Forms timers still tick inside the modal loop, so
            // every 20 ms the handler looks for a visible T. The timer is disposed before act
            // runs, so a later tick cannot start act again while the dialog is being closed.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static ToolStripItem MenuItem(FormProject form, string strName)
        {
            // The File menu and its items are looked up by control name through the string
            // indexers.
            ToolStripMenuItem menuFile = (ToolStripMenuItem)Find<MenuStrip>(form, "menuProject").Items["menuItemFile"];
            return menuFile.DropDownItems[strName];
        }

        private static bool ShowsDirty(FormProject form)
        {
            // Runs the update timer's tick at once so that the title shows the current state. A
            // trailing " *" marks unsaved changes.
            Call(form, "timerUpdate_Tick");
            return form.Text.EndsWith(" *");
        }

        private static string Errors(IClusterProject project)
        {
            // Gives one "Type: Message" line per entry from QueryErrors, or an empty string when
            // there is none.
            return string.Join("\n", project.QueryErrors(null).Select(x => x.Type + ": " + x.Message));
        }

        /// <summary>
        /// Matches the project getters that fill in a value, its default, its minimum and its
        /// maximum by reference.
        /// </summary>
        private delegate void Getter(ref int iValue, ref int iDefault, ref int iMin, ref int iMax);

        private static int[] Four(Getter get)
        {
            // Every slot starts at -1, so a slot the getter leaves unset shows up as -1 in the
            // result.
            int iValue = -1, iDefault = -1, iMin = -1, iMax = -1;
            get(ref iValue, ref iDefault, ref iMin, ref iMax);
            return new[] { iValue, iDefault, iMin, iMax };
        }

        #endregion

        #region Jobs

        [Fact]
        public void FileOpenCreatesAProjectFromACsvAndOpensItAgain()
        {
            string strData = NewFile("survey.csv", strCsv);
            // Creating from a CSV is expected to put the project beside it, with the same name and
            // a .ccea extension.
            string strProject = Path.ChangeExtension(strData, ".ccea");
            ClusterApplication.AppSettings.StartupOption = StartupOption.OpenRecentProject;
            ApplicationForm app = new ApplicationForm(new string[0]);
            object oShownOption = null;
            WhenShown<OpenProjectForm>(f =>
            {
                // The dialog is expected to show the startup option stored in AppSettings before
                // the test changes anything.
                oShownOption = Find<ComboBox>(f, "cbStartupOption").SelectedValue;
                Find<TextBox>(f, "textBoxFile").Text = strData;
                Find<Button>(f, "btOK").PerformClick();
            });
            Call(app, "menuItemFileOpen_Click");
            Assert.Equal(StartupOption.OpenRecentProject, oShownOption);
            Assert.Equal(strProject, app.MdiChildren.OfType<FormProject>().Single().ProjectFileName);
            Assert.True(File.Exists(strProject));

            app.MdiChildren.OfType<FormProject>().Single().Close();
            WhenShown<OpenProjectForm>(f =>
            {
                Find<RadioButton>(f, "rdOpenExisting").Checked = true;
                Find<TextBox>(f, "textBoxFile").Text = strProject;
                // Choosing a startup option in the dialog is expected to be written back to
                // AppSettings, as checked below.
                Find<ComboBox>(f, "cbStartupOption").SelectedValue = StartupOption.OpenExisting;
                Find<Button>(f, "btOK").PerformClick();
            });
            Call(app, "menuItemFileOpen_Click");
            Assert.Equal(strProject, app.MdiChildren.OfType<FormProject>().Single().ProjectFileName);
            Assert.Equal(StartupOption.OpenExisting, ClusterApplication.AppSettings.StartupOption);

            IClusterProject project = ClusterProjectFactory.OpenProject(strProject, app);
            Assert.Equal(strData, project.GetDataFile());
            string strLabel = null;
            // Variable index 2 is z. The ID column is not counted, so x, y and z give the three
            // variable filters.
            Assert.True(project.GetIncludeVariable(2, ref strLabel));
            Assert.Equal(3, project.GetNumVarFilters());
            Assert.Equal("z", strLabel);
            app.Dispose();
        }

        [Fact]
        public void ChecklistListsAMissingDataFileAndComputeEnablesOnceFixed()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            // Points the project at a file that does not exist in its folder, so the checklist has
            // an error and Compute stays disabled.
            project.SetDataFile(Path.Combine(project.GetProjectPath(), "gone.csv"));
            FormProject form = ShowProject(project);
            ListView viewErrors = Find<ListView>(form, "viewErrors");

            // Runs the error check once instead of waiting for its timer.
            Call(form, "timerQueryError_Tick");
            Assert.Contains("gone.csv' cannot be found", viewErrors.Items[0].SubItems[1].Text);
            Assert.False(Find<Button>(form, "btEstimate").Enabled);

            // Typing in the box is expected to write the path through to the project at once, and
            // the error check then finds the file.
            Find<TextBox>(form, "textBoxDataFile").Text = strData;
            Assert.Equal(strData, project.GetDataFile());
            Call(form, "timerQueryError_Tick");
            Assert.Equal("", string.Join("|", viewErrors.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text)));
            Assert.True(Find<Button>(form, "btEstimate").Enabled);
            form.MdiParent.Dispose();
        }

        [Fact]
        public void DataFileTabShowsTheGridAndTheSummary()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            // The bare file name is resolved against the project folder, where NewFile wrote the
            // data.
            project.SetDataFile(Path.GetFileName(strData));
            FormProject form = ShowProject(project);
            // Tab 1 holds the data-file page.
            Find<TabControl>(form, "tabcontrolProject").SelectedIndex = 1;
            using (Ui.ModalAnswerer answerer = new Ui.ModalAnswerer())
            {
                Find<Button>(form, "btViewDataFile").PerformClick();
                Find<Button>(form, "btDataStatistics").PerformClick();
                Assert.Empty(answerer.Captions);
            }

            // The editor's first control is the grid. Column 0 holds the ID, so column 2 is y, and
            // the third row's y cell holds the text "0".
            DataGridView grid = (DataGridView)form.MdiParent.MdiChildren.OfType<CSVEditor>().Single().Controls[0];
            Assert.Equal("y", grid.Columns[2].HeaderText);
            Assert.Equal(3, grid.RowCount);
            Assert.Equal("0", grid.Rows[2].Cells[2].Value);

            string strReport = form.MdiParent.MdiChildren.OfType<TextReportForm>().Single().Text;
            Assert.Contains("Number of cases: 3", strReport);
            // The y row shows the count, then mean, standard deviation (n − 1 divisor), minimum
            // and maximum to four decimals. The field widths must match the report exactly.
            Assert.Contains(string.Format("{0,-24} {1,8} {2,14} {3,14} {4,14} {5,14}", "y", 3, "2.0000", "2.0000",
                "0.0000", "4.0000"), strReport);
            form.MdiParent.Dispose();
        }

        [Fact]
        public void VariablesComeFromTheDataFileAndCanBeExcluded()
        {
            string strData = NewFile("data.csv", strCsv);
            // The project is built directly and has no variables yet, so the list has to be filled
            // from the data file through the view's first context-menu item.
            ClusterProjectFile project = new ClusterProjectFile(Path.ChangeExtension(strData, ".ccea"));
            project.SetDataFile(strData);
            FormProject form = ShowProject(project);
            Find<TabControl>(form, "tabcontrolProject").SelectedIndex = 2;
            DoublePaneSelectView view = Find<DoublePaneSelectView>(form, "doublePaneSelectView");
            view.ContextMenuStrip.Items[0].PerformClick();

            ListBox listSelected = Find<ListBox>(view, "listBoxSelected");
            Assert.Equal(3, listSelected.Items.Count);
            // Index 1 is y. Unselecting it clears y's include flag in the project and keeps its
            // label.
            listSelected.SelectedIndex = 1;
            Find<Button>(view, "btUnselect").PerformClick();
            string strLabel = null;
            Assert.False(project.GetIncludeVariable(1, ref strLabel));
            Assert.Equal("y", strLabel);
            Assert.Single(Find<ListBox>(view, "listBoxUnselected").Items);
            Assert.True(ShowsDirty(form));
            form.MdiParent.Dispose();
        }

        [Fact]
        public void SettingsEditedInTheViewsAreSavedAndReadBack()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            FormProject form = ShowProject(project);
            // Tab 3 holds the method settings. DoEvents lets the tab switch finish so that the
            // dirty check below sees only the switch.
            Find<TabControl>(form, "tabcontrolProject").SelectedIndex = 3;
            Application.DoEvents();
            Assert.False(ShowsDirty(form));

            Control viewKMeans = Find<Control>(form, "ctrlKMeansSettings");
            TextBox boxMinGroups = Find<TextBox>(viewKMeans, "textBoxMinGroups");
            // 50 is above the maximum of 30 for groups, so the box turns red. Entering 3 clears
            // the red.
            boxMinGroups.Text = "50";
            Assert.Equal(System.Drawing.Color.Red, boxMinGroups.BackColor);
            boxMinGroups.Text = "3";
            Assert.NotEqual(System.Drawing.Color.Red, boxMinGroups.BackColor);
            Find<TextBox>(viewKMeans, "textBoxNumReplications").Text = "20";
            Find<CheckBox>(viewKMeans, "ckIncludeAllCases").Checked = false;
            Find<TextBox>(viewKMeans, "textBoxOutlierDistance").Text = "2.5";
            Find<RadioButton>(viewKMeans, "rdDensity").Checked = true;
            Assert.True(ShowsDirty(form));

            Find<RadioButton>(form, "rdEnsemble").Checked = true;
            Control viewEnsemble = Find<Control>(form, "ctrlEnsembleSettings");
            // Both method views show the same project values: the minimum typed in the k-means
            // view shows in the ensemble view, and the maximum typed here shows back in the
            // k-means view.
            Assert.Equal("3", Find<TextBox>(viewEnsemble, "textBoxMinGroups").Text);
            Find<TextBox>(viewEnsemble, "textBoxMaxGroups").Text = "4";
            Find<CheckBox>(viewEnsemble, "ckStandardize").Checked = false;
            Find<RadioButton>(form, "rdKMeans").Checked = true;
            Assert.Equal("4", Find<TextBox>(viewKMeans, "textBoxMaxGroups").Text);
            Find<RadioButton>(form, "rdEnsemble").Checked = true;
            // This is registered before the Add click below, because that click opens the run
            // dialog modally.
            WhenShown<FormAddEnsembleRun>(f =>
            {
                Find<RadioButton>(f, "rdHierarchicalComplete").Checked = true;
                Find<NumericUpDown>(f, "numGroups").Value = 3;
                Find<Button>(f, "btAdd").PerformClick();
            });
            Find<Button>(viewEnsemble, "btAdd").PerformClick();
            ListView listRuns = Find<ListView>(viewEnsemble, "lvEnsemble");
            Assert.Equal("Hierarchical (complete)", listRuns.Items[0].Text);
            Assert.Equal("3", listRuns.Items[0].SubItems[1].Text);

            MenuItem(form, "menuItemFileSave").PerformClick();
            Assert.False(ShowsDirty(form));
            form.MdiParent.Dispose();

            IClusterProject reopened = ClusterProjectFactory.OpenProject(project.GetProjectFileName(), null);
            // Each local starts at a different value than the one expected, so the checks show the
            // values read back from the saved file.
            ClusterMethod enumMethod = ClusterMethod.KMeans;
            StartingStrategy enumStart = StartingStrategy.MIXED;
            HierarchicalLinkageMethod enumLinkage = HierarchicalLinkageMethod.Average;
            bool bValue = true, bDefault = true, bIncludeAll = true;
            double dOutlier = 0, dDefault = 0, dMin = 0, dMax = 0;
            int iGroups = 0;
            Assert.Equal(ClusterMethod.Ensemble, reopened.GetClusterMethod(ref enumMethod));
            Assert.Equal(StartingStrategy.DENSITY, reopened.GetStartingStrategy(ref enumStart));
            Assert.Equal(new[] { 3, 4, 20 }, new[] { Four(reopened.GetMinGroups)[0], Four(reopened.GetMaxGroups)[0],
                Four(reopened.GetNumReplications)[0] });
            reopened.GetStandardize(ref bValue, ref bDefault);
            reopened.GetIncludeAllCases(ref bIncludeAll, ref bDefault);
            reopened.GetOutlierDistance(ref dOutlier, ref dDefault, ref dMin, ref dMax);
            // Standardize was cleared in the ensemble view and include-all-cases in the k-means
            // view, and both must have been saved.
            Assert.False(bValue || bIncludeAll);
            Assert.Equal(2.5, dOutlier);
            Assert.Equal(ClusterMethod.Hierarchical, reopened.GetEnsembleRunMethod(0));
            reopened.GetEnsembleRunInfo(0, ref iGroups, ref enumLinkage);
            Assert.Equal(HierarchicalLinkageMethod.Complete, enumLinkage);
            Assert.Equal(3, iGroups);
        }

        [Fact]
        public void SaveClearsTheChangeMarkAndCloseEndsTheWindow()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            FormProject form = ShowProject(project);
            Find<RichTextBox>(form, "richTextBoxNotes").Text = "First trial";
            Assert.True(ShowsDirty(form));

            // A save that fails stops the computation and keeps the window open.
            File.Delete(project.GetProjectFileName());
            Directory.CreateDirectory(project.GetProjectFileName());
            // Every modal box is answered Yes.
            using (Ui.ModalAnswerer answerer = new Ui.ModalAnswerer(DialogResult.Yes))
            {
                // Compute first saves the project. The failed save must stop it before any box
                // captioned "Compute" appears.
                Call(form, "btEstimate_Click");
                MenuItem(form, "menuItemFileClose").PerformClick();
                Assert.DoesNotContain("Compute", answerer.Captions);
                Assert.Equal(4, answerer.Captions.Count);
            }
            // After the failed saves the window stays open and the project is still marked
            // changed.
            Assert.False(form.IsDisposed);
            Assert.True(ShowsDirty(form));
            // Removing the folder lets the next save write the file.
            Directory.Delete(project.GetProjectFileName());

            MenuItem(form, "menuItemFileSave").PerformClick();
            Assert.False(ShowsDirty(form));
            Assert.False(project.GetDirtyStatus());
            Assert.Contains("First trial", File.ReadAllText(project.GetProjectFileName()));

            MenuItem(form, "menuItemFileClose").PerformClick();
            Assert.True(form.IsDisposed);
            // The notes are stored as RTF, so they are loaded into a RichTextBox to read back the
            // plain text.
            Assert.Contains("First trial", new RichTextBox
                { Rtf = ClusterProjectFactory.OpenProject(project.GetProjectFileName(), null).GetNotes() }.Text);
        }

        #endregion

        #region Rules

        [Fact]
        public void GettersGiveValueDefaultMinimumAndMaximum()
        {
            // A project built from a path that does not exist shows the built-in defaults and
            // ranges.
            IClusterProject project = new ClusterProjectFile(Path.Combine(Path.GetTempPath(), "new.ccea"));
            Assert.Equal(new[] { 2, 2, 2, 30 }, Four(project.GetMinGroups));
            Assert.Equal(new[] { 5, 5, 2, 30 }, Four(project.GetMaxGroups));
            Assert.Equal(new[] { 1, 1, 1, 1000 }, Four(project.GetNumReplications));
            Assert.Equal(new[] { 1, 1, 1, 1000000 }, Four(project.GetMinGroupSize));
            Assert.Equal(new[] { 2, 2, 2, 25 }, Four(project.GetMinUserStartGroups));
            Assert.Equal(new[] { 5, 5, 2, 25 }, Four(project.GetMaxUserStartGroups));
            Assert.Equal(new[] { 0, 0, 0, 10000 }, Four(project.GetRandomSeed));
            // dMin starts at −1, so a result of 0.0 shows that the getter wrote it.
            double dValue = 0, dDefault = 0, dMin = -1, dMax = 0;
            project.GetOutlierDistance(ref dValue, ref dDefault, ref dMin, ref dMax);
            Assert.Equal(new[] { 3.0, 3.0, 0.0, 10.0 }, new[] { dValue, dDefault, dMin, dMax });

            // Value and default pairs for standardize, center, include-all-cases and
            // custom-ensemble-file.
            bool[] abValues = new bool[8];
            project.GetStandardize(ref abValues[0], ref abValues[1]);
            project.GetCenter(ref abValues[2], ref abValues[3]);
            project.GetIncludeAllCases(ref abValues[4], ref abValues[5]);
            project.GetUseCustomEnsembleFile(ref abValues[6], ref abValues[7]);
            Assert.Equal(new[] { true, true, true, true, true, true, false, false }, abValues);
            ClusterMethod enumMethod = ClusterMethod.Ensemble;
            StartingStrategy enumStart = StartingStrategy.DISTANCE;
            HierarchicalLinkageMethod enumLinkage = HierarchicalLinkageMethod.Single;
            // Each enum getter both returns its value and writes it to the ref argument; both are
            // checked.
            Assert.Equal(ClusterMethod.KMeans, project.GetClusterMethod(ref enumMethod));
            Assert.Equal(StartingStrategy.MIXED, project.GetStartingStrategy(ref enumStart));
            Assert.Equal(HierarchicalLinkageMethod.Average, project.GetLinkageMethod(ref enumLinkage));
            Assert.Equal(new object[] { ClusterMethod.KMeans, StartingStrategy.MIXED, HierarchicalLinkageMethod.Average },
                new object[] { enumMethod, enumStart, enumLinkage });
        }

        [Fact]
        public void SetsReportChangesAndSaveOrSaveAsClearsTheDirtyState()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            Assert.False(project.GetDirtyStatus());
            // Setting the current value returns false and leaves the project clean.
            Assert.False(project.SetMinGroups(2));
            Assert.False(project.GetDirtyStatus());
            // 0 lies outside the 2 to 30 range, yet it is stored and saved. Ranges are reported
            // only by QueryErrors, as the groups test shows.
            Assert.True(project.SetMinGroups(0));
            Assert.Equal(0, Four(project.GetMinGroups)[0]);
            Assert.True(project.GetDirtyStatus());
            // Save returns false here even though the file is written, as the reopened value of 0
            // shows; SaveAs below behaves the same way.
            Assert.False(project.Save());
            Assert.Equal(0, Four(ClusterProjectFactory.OpenProject(project.GetProjectFileName(), null).GetMinGroups)[0]);

            Assert.True(project.AddEnsembleRun(3, StartingStrategy.KMeansDensity));
            Assert.False(project.SetEnsembleRunInfo(0, 3, StartingStrategy.DENSITY));
            // Giving run 0 a linkage turns it into a hierarchical run.
            Assert.True(project.SetEnsembleRunInfo(0, 3, HierarchicalLinkageMethod.Single));
            Assert.Equal(ClusterMethod.Hierarchical, project.GetEnsembleRunMethod(0));
            string strOther = Path.Combine(project.GetProjectPath(), "sub", "other.ccea");
            Directory.CreateDirectory(Path.GetDirectoryName(strOther));
            // SaveAs moves both the file name and the project folder to the new place.
            Assert.False(project.SaveAs(strOther));
            Assert.Equal(strOther, project.GetProjectFileName());
            Assert.Equal(Path.GetDirectoryName(strOther), project.GetProjectPath());
            Assert.Equal(1, ClusterProjectFactory.OpenProject(strOther, null).GetNumEnsembleRuns());

            Assert.True(project.RemoveEnsembleRun(0));
            // strOther is a file, so a path below it cannot be created. The name stays unchanged,
            // and the removed run keeps the project marked changed.
            Assert.ThrowsAny<IOException>(() => project.SaveAs(Path.Combine(strOther, "nowhere", "x.ccea")));
            Assert.Equal(strOther, project.GetProjectFileName());
            Assert.True(project.GetDirtyStatus());
        }

        [Fact]
        public void ErrorsForDataFileAndVariables()
        {
            // An empty .ccea in its own folder: no data file and no variables.
            string strProject = NewFile("p.ccea", "");
            ClusterProjectFile project = new ClusterProjectFile(strProject);
            string strErrors = Errors(project);
            Assert.Contains("Error: No data file has been chosen", strErrors);
            Assert.Contains("Error: No variable is included", strErrors);

            project.SetDataFile("d.csv");
            // A relative data file name is reported with the project folder in front.
            Assert.Contains(Path.Combine(project.GetProjectPath(), "d.csv") + "' cannot be found", Errors(project));

            File.WriteAllText(Path.Combine(project.GetProjectPath(), "d.csv"), strCsv);
            // Builds the variables from the data file; all three are included.
            Assert.True(project.BuildVarsFromDataFile(null, CultureInfo.InvariantCulture));
            Assert.Equal("", Errors(project));
            project.SetIncludeVariable(0, false);
            project.SetIncludeVariable(1, false);
            // Excluding x and y leaves z alone, which gives a warning rather than an error.
            Assert.StartsWith("Warning: Only one variable is included", Errors(project));

            // A header-only file with one column more than the limit. The expected message puts
            // that limit at 1000.
            File.WriteAllText(Path.Combine(project.GetProjectPath(), "d.csv"),
                "ID" + string.Concat(Enumerable.Range(0, ClusterLimits_v3_0_0.MaxVariables + 1).Select(i => ",v" + i)));
            project.BuildVarsFromDataFile(null, CultureInfo.InvariantCulture);
            Assert.Equal("Error: 1001 variables are included, but at most 1000 can be used.", Errors(project));
        }

        [Fact]
        public void ErrorsForGroupsAndUserStartFile()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            project.SetMinGroups(6);
            // The default maximum is 5, so a minimum of 6 is above it.
            Assert.Equal("Error: The minimum number of groups (6) is above the maximum (5).", Errors(project));
            project.SetMinGroups(0);
            project.SetMaxGroups(31);
            // Both out-of-range counts are reported, minimum first.
            Assert.Equal("Error: The minimum number of groups must be from 2 to 30; it is 0.\n" +
                "Error: The maximum number of groups must be from 2 to 30; it is 31.", Errors(project));
            project.SetMinGroups(2);
            project.SetMaxGroups(5);

            project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_MEANS);
            Assert.Contains("no user start file is given", Errors(project));
            project.SetUserStartFile("start.csv");
            Assert.Contains("start.csv' cannot be found", Errors(project));
            // Any existing file clears the missing-file error; the data file is reused here.
            project.SetUserStartFile(strData);
            project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_GROUPS);
            // The start-file maximum defaults to 5, so 6 is above it.
            project.SetMinUserStartGroups(6);
            Assert.Equal("Error: The minimum number of groups in the start file (6) is above the maximum (5).",
                Errors(project));
        }

        [Fact]
        public void ErrorsForEnsembleRunsAndCustomFile()
        {
            string strData;
            IClusterProject project = NewProject(out strData);
            project.SetClusterMethod(ClusterMethod.Ensemble);
            Assert.Equal("Error: The ensemble has no runs.  Add runs, or use a custom ensemble file.", Errors(project));
            project.AddEnsembleRun(3, HierarchicalLinkageMethod.Average);
            Assert.Equal("", Errors(project));

            project.SetUseCustomEnsembleFile(true);
            Assert.Contains("A custom ensemble file is to be used, but none is given.", Errors(project));
            project.SetCustomEnsembleFile("ensemble.csv");
            Assert.Contains("ensemble.csv' cannot be found", Errors(project));
            File.WriteAllText(Path.Combine(project.GetProjectPath(), "ensemble.csv"), "ID,1,3\n1,1,2\n");
            // A header holding 1 declares a one-group solution, which makes the file invalid.
            Assert.Contains("ensemble.csv' is not valid", Errors(project));
            File.WriteAllText(Path.Combine(project.GetProjectPath(), "ensemble.csv"), "ID,2,3\n1,1,2\n");
            Assert.Equal("", Errors(project));
        }

        [Fact]
        public void DataFileIsReadWithTheGivenCulture()
        {
            CultureInfo culture = CultureInfo.GetCultureInfo("de-DE");
            // Under de-DE, fields split on semicolons and the comma is the decimal mark, so a is
            // 1.5 and 2.5. The text n/a leaves b with one numeric value.
            string strData = NewFile("de.csv", "ID;a;b\n1;1,5;2\n2;2,5;n/a\n");
            IClusterProject project = ClusterProjectFactory.CreateProject(new[] { strData }, false, null, culture);
            string strLabel = null;
            project.GetIncludeVariable(1, ref strLabel);
            Assert.Equal(new object[] { 2, "b" }, new object[] { project.GetNumVarFilters(), strLabel });

            StatusStripEx status = new StatusStripEx { DefaultMessage = "Ready" };
            string strReport = project.GetDataSummary(status, culture);
            Assert.Contains("Number of cases: 2", strReport);
            // For a: the count is 2, the mean is 2, the standard deviation is √0.5 ≈ 0.7071, the
            // minimum is 1.5 and the maximum is 2.5, printed with de-DE commas.
            Assert.Contains(string.Format("{0,-24} {1,8} {2,14} {3,14} {4,14} {5,14}", "a", 2, "2,0000", "0,7071",
                "1,5000", "2,5000"), strReport);
            // The b row shows a count of 1, since only one of its two cells is a number.
            Assert.Contains(string.Format("{0,-24} {1,8}", "b", 1), strReport);
        }

        #endregion
    }
}
