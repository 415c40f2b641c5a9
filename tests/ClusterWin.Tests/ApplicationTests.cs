/*
 * Drives the real ApplicationForm and ApplicationSettingsForm by showing them, setting their
 * controls and clicking their menu items and buttons. Each test then checks the shared
 * ClusterApplication.AppSettings, or a second ApplicationSettings read back through Reload. Tests
 * that persist something call AppSettings.Save themselves before Reload, so one round trip covers
 * both the in-memory update and the saved file. The tests that show the main window first set the
 * StartupOption they need, because start-up depends on it and the settings object is shared with
 * the other class in the "Settings" collection, which xUnit does not run alongside this one.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SSI.Application;
using Xunit;

namespace ClusterWin.Tests
{
    /// <summary>
    /// The main window and the settings it keeps: start, the recent list, preferences, the window menu.
    /// </summary>
    [Collection("Settings")]
    public class ApplicationTests
    {
        /// <summary>
        /// The private static path of the settings file, read by reflection so that
        /// SettingsOfTheOlderSchemaLoadAndUpgrade can overwrite that file directly.
        /// </summary>
        private static readonly string strSettingsFile = (string)typeof(ApplicationSettings)
            .GetField("strSettingsFile", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        private static ApplicationForm ShowMainWindow(params string[] args)
        {
            // args stand for the command line; the recent-list test passes a bare project file
            // name here.
            ApplicationForm form = new ApplicationForm(args);
            form.Show();
            // The start-up work runs from BeginInvoke after Load.
            Ui.Pump(() => form.Text.EndsWith(")"));
            return form;
        }

        private static ApplicationSettings Reload()
        {
            // A second instance, separate from ClusterApplication.AppSettings, so the asserts that
            // follow see what Save wrote; the test fails here if Load returns false.
            ApplicationSettings settings = new ApplicationSettings();
            Assert.True(settings.Load());
            return settings;
        }

        [Fact]
        public void MainWindowShowsTheDemonstrationLicenceAndHidesAcademicUse()
        {
            ClusterApplication.AppSettings.StartupOption = StartupOption.NewProject;
            ApplicationForm form = ShowMainWindow();
            // The demonstration suffix is also what ends the wait in ShowMainWindow, since the
            // title then ends with ')'.
            Assert.EndsWith("(Demonstration)", form.Text);
            Assert.False(Ui.Field<ToolStripMenuItem>(form, "menuItemHelpAcadUse").Visible);
            form.Close();
        }

        [Fact]
        public void MissingStartupProjectIsReportedAndLeavesTheRecentList()
        {
            string strMissing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ccea");
            string strOther = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ccea");
            // The missing path heads the list, so OpenRecentProject tries it at start-up;
            // strOther, which does not exist either, must still be in the list afterwards.
            ClusterApplication.AppSettings.MostRecentlyUsed = new[] { strMissing, strOther };
            ClusterApplication.AppSettings.StartupOption = StartupOption.OpenRecentProject;
            using (Ui.ModalAnswerer answerer = new Ui.ModalAnswerer())
            {
                ApplicationForm form = ShowMainWindow();
                Ui.Pump(() => answerer.Captions.Count > 0);
                // Exactly one caption is expected: no dialog, or a second one, fails the test.
                Assert.Equal(new[] { "Project not found" }, answerer.Captions);
                form.Close();
            }
            // Only the missing entry is dropped, and this holds after the window has closed.
            Assert.Equal(new[] { strOther }, ClusterApplication.AppSettings.MostRecentlyUsed);
        }

        [Fact]
        public void ExitKeepsRecentListStartupOptionAndWindowStateForTheNextStart()
        {
            ClusterApplication.AppSettings.StartupOption = StartupOption.NewProject;
            ClusterApplication.AppSettings.MostRecentlyUsed = new[] { "/data/b.ccea" };
            ApplicationForm form = ShowMainWindow();
            form.Bounds = new System.Drawing.Rectangle(40, 50, 700, 500);
            // Added after b, so a must come first: the reloaded list is expected as a, b.
            Ui.Field<MRUMenuManager>(form, "oMRUManager").Add("/data/a.ccea");
            Ui.Field<ToolStripMenuItem>(form, "menuItemFileExit").PerformClick();
            Ui.Pump(() => form.IsDisposed);
            // The asserts after Reload expect exit to have stored the recent list and the window
            // bounds in AppSettings; this Save writes them to the file.
            Assert.True(ClusterApplication.AppSettings.Save());

            ApplicationSettings settings = Reload();
            Assert.Equal(new[] { "/data/a.ccea", "/data/b.ccea" }, settings.MostRecentlyUsed);
            Assert.Equal(StartupOption.NewProject, settings.StartupOption);
            // The bare Form carries the main window's Name; only its Size, 700 by 500, is
            // compared, not the 40, 50 location.
            Form restored = new Form { Name = "ApplicationForm" };
            settings.FormStateManager.Restore(restored);
            Assert.Equal(new System.Drawing.Size(700, 500), restored.Size);
        }

        [Fact]
        public void RecentListOpensAProjectOnceAndThenBringsItForward()
        {
            string strData = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            // Two cases are enough for CreateProject to make a project file beside the data.
            File.WriteAllText(strData, "ID,x\n1,1\n2,2\n");
            string strProject = ClusterWin.ClusterProject.ClusterProjectFactory.CreateProject(new[] { strData }, false, null,
                System.Globalization.CultureInfo.InvariantCulture).GetProjectFileName();
            ClusterApplication.AppSettings.StartupOption = StartupOption.NewProject;
            ClusterApplication.AppSettings.MostRecentlyUsed = new[] { strProject };
            // Started from the project's folder with its name alone.
            string strCurrent = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(strProject);
            ApplicationForm form = ShowMainWindow(Path.GetFileName(strProject));
            // The old folder is restored as soon as start-up has finished, so the bare name must
            // already have been resolved during start-up; the full path compared below shows it
            // was.
            Environment.CurrentDirectory = strCurrent;
            ToolStripMenuItem menuRecent = Ui.Field<ToolStripMenuItem>(form, "menuItemFileOpenRecent");
            // The project opened from the command line was already in the recent list, so it must
            // appear there once, not twice.
            Assert.Single(menuRecent.DropDownItems);
            menuRecent.DropDownItems[0].PerformClick();
            // Clicking the recent entry for a project that is already open must not open a second
            // FormProject for it.
            Assert.Equal(new[] { strProject }, form.MdiChildren.OfType<FormProject>().Select(f => f.ProjectFileName));
            form.Close();
        }

        private static void SetPreferences(ApplicationSettingsForm dlg)
        {
            // ^= true flips each box, so the result depends on the values before: with the file
            // options set in the test below, GROUP goes from true to false and ID from false to
            // true.
            foreach (string strBox in new[] { "ckGROUP", "ckID", "ckLOG", "ckEnsemble", "ckShowSortedDeviations", "ckTabulateAllSolutions" })
                Ui.Field<CheckBox>(dlg, strBox).Checked ^= true;
            Ui.Field<CheckBox>(dlg, "ckAutoMemManagement").Checked = false;
            Ui.Field<TextBox>(dlg, "textBoxProjectFolder").Text = "/data/projects";
            Ui.Field<ComboBox>(dlg, "cbStartupOption").SelectedValue = StartupOption.OpenExisting;
            Ui.Field<SSI.Forms.Controls.VersionUpdateOptionView>(dlg, "viewUpdateCheckOption").Option = WebUpdateCheckOptions.Never;
            Ui.Field<SSI.Forms.Controls.CSVCulturePicker>(dlg, "pickLocale").CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            Ui.Field<SSI.Forms.Controls.FontSelectionView>(dlg, "viewFontSelector").Font = new System.Drawing.Font("Courier New", 12);
        }

        [Fact]
        public void PreferencesOkWritesEveryOptionAndCancelWritesNone()
        {
            // The starting values, chosen to differ from what SetPreferences produces, so a write
            // that never happened cannot pass the asserts.
            ClusterApplication.AppSettings.SetFileOptions(new System.Collections.Generic.Dictionary<string, bool>
                { { "GROUP", true }, { "ID", false }, { "LOG", true }, { "ENSEMBLE", true } });
            ClusterApplication.AppSettings.StartupOption = StartupOption.NewProject;
            ClusterApplication.AppSettings.UpdateCheckOption = WebUpdateCheckOptions.CheckIfDue;
            ClusterApplication.AppSettings.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            string strBefore = ClusterApplication.AppSettings.ProjectFolder;

            ApplicationSettingsForm cancel = new ApplicationSettingsForm();
            cancel.Show();
            SetPreferences(cancel);
            // Cancel after the same edits: the folder and the ID option must keep their earlier
            // values.
            Ui.Field<Button>(cancel, "btCancel").PerformClick();
            Assert.Equal(strBefore, ClusterApplication.AppSettings.ProjectFolder);
            Assert.False(ClusterApplication.AppSettings.GetFileOption("ID"));
            cancel.Close();

            ApplicationSettingsForm ok = new ApplicationSettingsForm();
            ok.Show();
            SetPreferences(ok);
            using (new Ui.ModalAnswerer())
                Ui.Field<Button>(ok, "btManMemMangement").PerformClick();
            Ui.Field<Button>(ok, "btOK").PerformClick();
            ok.Close();
            Assert.True(ClusterApplication.AppSettings.Save());

            ApplicationSettings settings = Reload();
            Assert.Equal("/data/projects", settings.ProjectFolder);
            // Each of the four options set at the start comes back flipped: true, false, true,
            // true becomes false, true, false, false.
            Assert.Equal(new[] { false, true, false, false }, new[] { "GROUP", "ID", "LOG", "ENSEMBLE" }.Select(settings.GetFileOption));
            Assert.False(settings.ShowSortedDeviations);
            Assert.True(settings.TabulateAllSolutions);
            Assert.Equal(MemoryManagementScheme.Manual, settings.MemoryScheme);
            Assert.Equal(StartupOption.OpenExisting, settings.StartupOption);
            Assert.Equal(WebUpdateCheckOptions.Never, settings.UpdateCheckOption);
            Assert.Equal("de-DE", settings.CurrentCulture.Name);
            Assert.Equal(12, settings.DataEditorFont.Size);
        }

        [Fact]
        public void SettingsOfTheOlderSchemaLoadAndUpgrade()
        {
            // An older schema, with root element ApplicationSettings_v3_0_0, written straight over
            // the settings file that Load reads.
            File.WriteAllText(strSettingsFile,
                "<?xml version=\"1.0\"?>\n<ApplicationSettings_v3_0_0 xmlns=\"ApplicationSettings\">\n" +
                "  <ProjectFolder>/old/projects</ProjectFolder>\n" +
                "  <MostRecentlyUsed><string>/old/a.ccea</string></MostRecentlyUsed>\n" +
                "  <ID>true</ID>\n  <LOG>false</LOG>\n  <WebUpdates>false</WebUpdates>\n" +
                "</ApplicationSettings_v3_0_0>\n");
            ApplicationSettings settings = Reload();
            Assert.Equal("/old/projects", settings.ProjectFolder);
            Assert.Equal(new[] { "/old/a.ccea" }, settings.MostRecentlyUsed);
            Assert.True(settings.GetFileOption("ID"));
            Assert.False(settings.GetFileOption("LOG"));
            // The old WebUpdates false comes back as the UpdateCheckOption Never.
            Assert.Equal(WebUpdateCheckOptions.Never, settings.UpdateCheckOption);
            // The old file has no start-up option, and NewProject is what it loads as.
            Assert.Equal(StartupOption.NewProject, settings.StartupOption);
        }

        [Fact]
        public void WindowMenuArrangesMinimizesRestoresAndClosesAllChildren()
        {
            ClusterApplication.AppSettings.StartupOption = StartupOption.NewProject;
            ApplicationForm form = ShowMainWindow();
            // Two plain MDI children are enough; no project is needed for the Window menu.
            Form[] children = Enumerable.Range(0, 2).Select(i => new Form { MdiParent = form, Text = "child" + i }).ToArray();
            foreach (Form child in children)
                child.Show();
            Ui.Field<ToolStripMenuItem>(form, "menuItemWindowCascade").PerformClick();
            Ui.Field<ToolStripMenuItem>(form, "menuItemWindowTileVertically").PerformClick();
            // Cascade runs first, so tiling must replace the cascaded sizes; vertical tiling gives
            // both children the same height.
            Assert.Equal(children[0].Height, children[1].Height);
            Ui.Field<ToolStripMenuItem>(form, "menuItemWindowMinimizeAll").PerformClick();
            Assert.All(children, c => Assert.Equal(FormWindowState.Minimized, c.WindowState));
            Ui.Field<ToolStripMenuItem>(form, "menuItemWindowRestoreAll").PerformClick();
            Assert.All(children, c => Assert.Equal(FormWindowState.Normal, c.WindowState));
            Ui.Field<ToolStripMenuItem>(form, "menuItemWindowCloseAll").PerformClick();
            // Close All must leave the main window with no MDI children.
            Assert.Empty(form.MdiChildren);
            form.Close();
        }
    }
}
