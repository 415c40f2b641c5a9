/*
 * Main MDI window that opens cluster project files and shows each one in its own child window. At
 * startup it restores the saved window state, adjusts menus and title to the license type, and
 * picks a project to open: the first command-line argument, or else the newest recent file if
 * settings ask for that. File | Open and recent-file clicks share the same rules: refuse a project
 * already open, show a message on failure and drop missing or broken paths from the recent list.
 * On close it saves the window state and the recent list back to the settings. The form also
 * implements IInterfaceRequest, so project code can put questions to the user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using SSI.Application;
using SSI.Application.Licensing;
using SSI.Forms;

using ClusterWin.ClusterProject;

namespace ClusterWin
{
    public partial class ApplicationForm : Form, IInterfaceRequest
    {
        /// <summary>
        /// Startup arguments copied at construction; only the first element is used, as the project
        /// to open in the deferred startup step of ApplicationForm_Load.
        /// </summary>
        private String[] astrArguments;

        public ApplicationForm(IEnumerable<String> args)
        {
            InitializeComponent();

            // ToArray makes a private array, so later changes to the caller's sequence do not
            // affect startup; a null args throws here.
            astrArguments = args.ToArray();
        }

        private void ApplicationForm_Load(Object sender, EventArgs e)
        {
            // A saved minimized state is replaced with Normal so the main window is never restored
            // as an icon at launch.
            ClusterApplication.AppSettings.FormStateManager.Restore(this);
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }

            // The rest of startup is posted with BeginInvoke, so it runs after Load returns.
            // DoEvents then handles pending messages before the license checks, the update check
            // and any project dialogs.
            this.BeginInvoke((Action)(() =>
                {
                    Application.DoEvents();

                    // The academic-use item and its separator are shown only for the AcademicSite
                    // and AcademicResearch license types; both use the same test so they stay in
                    // step.
                    menuItemHelpAcadUse.Visible =
                        ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.AcademicSite ||
                        ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.AcademicResearch;

                    toolStripSeparatorAcademic.Visible =
                        ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.AcademicSite ||
                        ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.AcademicResearch;

                    // Only three license types change the window title; any other type leaves the
                    // designer text as it is.
                    if (ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.AcademicSite)
                    {
                        this.Text += " (Academic)";
                    }
                    else if (ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.AcademicResearch)
                    {
                        this.Text += " (Academic Research)";
                    }
                    else if (ClusterApplication.LicenseInfo.LicenseType == LicenseTypes.Demonstration)
                    {
                        this.Text += " (Demonstration)";
                    }

                    ClusterApplication.CheckForUpdates();

                    // The recent-files manager must be bound to the Open Recent submenu and the
                    // saved list before GetFileList is called below. MRUClicked is the callback
                    // for its menu entries.
                    oMRUManager.Initialize(MRUClicked, menuItemFileOpenRecent,
                        ClusterApplication.AppSettings.MostRecentlyUsed);

                    var strProjectFile = String.Empty;

                    if (astrArguments != null && astrArguments.Length > 0)
                    {
                        // GetFullPath resolves a relative argument against the current directory,
                        // so a relative path is stored in the recent list as a full path.
                        strProjectFile = Path.GetFullPath(astrArguments[0]);
                    }

                    // The command-line file takes priority. The newest recent file is used only
                    // when no argument was given and the startup option is OpenRecentProject.
                    if (String.IsNullOrEmpty(strProjectFile) &&
                        ClusterApplication.AppSettings.StartupOption == StartupOption.OpenRecentProject)
                    {
                        var astrFileList = oMRUManager.GetFileList();
                        if (astrFileList != null && astrFileList.Length > 0)
                        {
                            strProjectFile = astrFileList[0];
                        }
                    }

                    // File.Exists is false for an empty string, so when no candidate was found
                    // neither branch runs and nothing is shown or removed.
                    if (File.Exists(strProjectFile))
                    {
                        try
                        {
                            var formProject = new FormProject();
                            formProject.Initialize(ClusterProjectFactory.OpenProject(strProjectFile, this));
                            formProject.MdiParent = this;
                            formProject.Show();
                            // The path is added to the recent list only after the child window is
                            // shown. Any exception while opening or initializing skips this, and
                            // the path is removed instead.
                            oMRUManager.Add(strProjectFile);
                        }
                        catch
                        {
                            MessageBox.Show("The requested project could not be opened.  Please check the location and use File | Open to open the project.",
                                "Project could not open", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            oMRUManager.Remove(strProjectFile);
                        }
                    }
                    else if (!String.IsNullOrEmpty(strProjectFile))
                    {
                        MessageBox.Show("The requested project could not be found.  Please check the location and use File | Open to open the project.",
                            "Project not found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        oMRUManager.Remove(strProjectFile);
                    }

                    // The Open dialog appears at startup only when the option is OpenExisting and
                    // no project path was picked at all. A named project that failed to open does
                    // not trigger it.
                    if (ClusterApplication.AppSettings.StartupOption == StartupOption.OpenExisting &&
                        String.IsNullOrEmpty(strProjectFile))
                    {
                        menuItemFileOpen_Click(this, EventArgs.Empty);
                    }
                }));
        }

        /// <summary>
        /// Mirror of ApplicationForm_Load: window state and the current recent list go back into
        /// the settings object here.
        /// </summary>
        private void ApplicationForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            ClusterApplication.AppSettings.FormStateManager.Save(this);

            ClusterApplication.AppSettings.MostRecentlyUsed = oMRUManager.GetFileList();
        }

        private void ApplicationForm_HelpRequested(Object sender, HelpEventArgs hlpevent)
        {
            ClusterApplication.ShowHelpTopic(this, "Introduction");
        }

        #region Menu Item Handlers

        /// <summary>
        /// Shows the Open dialog repeatedly until the user cancels or a project opens or is
        /// created. Every failure path uses continue to show the dialog again, and the break after
        /// the switch ends the loop after success. The project file name is derived from the chosen
        /// data file, so two data files with the same derived name count as the same project.
        /// </summary>
        private void menuItemFileOpen_Click(Object sender, EventArgs e)
        {
            var formOpen = new OpenProjectForm();
            formOpen.StartupOption = ClusterApplication.AppSettings.StartupOption;

            while (formOpen.ShowDialog() != DialogResult.Cancel)
            {
                var strDataFile = Path.GetFullPath(formOpen.DataFile);
                var strProjectFile = ClusterProjectInfo.CreateProjectFileName(strDataFile);

                Boolean blnInProject = false;
                // Only FormProject children are checked, and the name comparison ignores case, so
                // the same project path in different casing is still refused.
                foreach (Form f in MdiChildren)
                {
                    var formProject = f as FormProject;
                    if (formProject == null) continue;
                    if (String.Compare(formProject.ProjectFileName, strProjectFile, true) == 0)
                    {
                        MessageBox.Show("A project using the same file is already open",
                            "Cannot create project", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        blnInProject = true;
                        break;
                    }
                }
                // A duplicate sends the user back to the dialog instead of opening a second window
                // on the same project file.
                if (blnInProject) continue;

                // An OpenType other than these two falls through to the final break, so the dialog
                // closes without opening anything.
                switch (formOpen.OpenType)
                {
                    case OpenProjectForm.OpenTypes.OpenExisting:
                        {
                            Cursor = Cursors.WaitCursor;
                            try
                            {
                                var clusterProject = ClusterProjectFactory.OpenProject(strProjectFile, this);
                                // A null project is treated like an exception: message, reset
                                // cursor and show the dialog again.
                                if (clusterProject != null)
                                {
                                    var formProject = new FormProject();
                                    formProject.Initialize(clusterProject);
                                    if (formProject != null)
                                    {
                                        formProject.MdiParent = this;
                                        formProject.Show();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("The project could not be opened.  Please make sure your project and data files are valid.",
                                        "Project not opened", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // The cursor is reset before each continue because the reset
                                    // after the try block is skipped on these paths.
                                    Cursor = Cursors.Default;
                                    continue;
                                }
                            }
                            catch (Exception exc)
                            {
                                MessageBox.Show("The project could not be opened.  Please make sure your project and data files are valid.\n" + exc.Message,
                                    "Project not opened", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Cursor = Cursors.Default;
                                continue;
                            }
                            Cursor = Cursors.Default;
                            oMRUManager.Add(strProjectFile);
                            break;
                        }

                    case OpenProjectForm.OpenTypes.CreateNew:
                        {
                            // An existing project file is replaced only after the user answers
                            // Yes; No shows the dialog again without touching the file.
                            if (File.Exists(strProjectFile))
                            {
                                if (MessageBox.Show("A project with this name already exists.  Would you like to replace it?",
                                    "Project already exists", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    continue;
                                }
                            }

                            Cursor = Cursors.WaitCursor;
                            try
                            {
                                // A new project is built from the single chosen data file using
                                // the culture from the application settings.
                                var clusterProject = ClusterProjectFactory.CreateProject(new String[] { strDataFile },
                                    false, null, ClusterApplication.AppSettings.CurrentCulture);

                                if (clusterProject != null)
                                {
                                    var formProject = new FormProject();
                                    formProject.Initialize(clusterProject);
                                    if (formProject != null)
                                    {
                                        formProject.MdiParent = this;
                                        formProject.Show();
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("The project could not be created.  Please make sure your data file or other import files are valid.",
                                        "Project not created", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    Cursor = Cursors.Default;
                                    continue;
                                }
                            }
                            catch (Exception exc)
                            {
                                MessageBox.Show("The project could not be created.  Please make sure your data file or other import files are valid.\n" + exc.Message,
                                    "Project not created", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Cursor = Cursors.Default;
                                continue;
                            }
                            Cursor = Cursors.Default;
                            oMRUManager.Add(strProjectFile);
                            break;
                        }
                }

                break;
            }

            // Resets the cursor on every exit from the loop, including Cancel before any attempt.
            Cursor = Cursors.Default;

            // The startup option chosen in the dialog is kept even when the user cancels.
            ClusterApplication.AppSettings.StartupOption = formOpen.StartupOption;
            formOpen.Dispose();
        }

        private void menuItemFileExit_Click(Object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// After OK, the DataEditorFont value from the settings is pushed to every open
        /// TextReportForm child; other child types are left unchanged. Cancel leaves all children
        /// as they are.
        /// </summary>
        private void menuItemEditPreferences_Click(Object sender, EventArgs e)
        {
            var formPreferences = new ApplicationSettingsForm();
            if (formPreferences.ShowDialog() == DialogResult.OK)
            {
                foreach (Form f in MdiChildren)
                {
                    if (f is TextReportForm)
                    {
                        ((TextReportForm)f).ReportFont = ClusterApplication.AppSettings.DataEditorFont;
                    }
                }
            }
            formPreferences.Dispose();
        }

        private void menuItemAnalysisBatchEstimation_Click(Object sender, EventArgs e)
        {
            var formBatchEstimation = new FormBatchEstimation(ClusterApplication.AppSettings);
            formBatchEstimation.ShowDialog();
        }

        private void menuItemToolsFixData_Click(Object sender, EventArgs e)
        {
            var formFixData = new FormFixData();
            // The Fix Data dialog is shown modally with this form as owner and disposed once it
            // closes.
            formFixData.ShowDialog(this);
            formFixData.Dispose();
        }

        private void menuItemWindowCascade_Click(Object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void menuItemWindowTileHorizontally_Click(Object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void menuItemWindowTileVertically_Click(Object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void menuItemWindowArrangeIcons_Click(Object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void menuItemWindowMinimizeAll_Click(Object sender, EventArgs e)
        {
            foreach (Form f in MdiChildren)
            {
                f.WindowState = FormWindowState.Minimized;
            }
        }

        private void menuItemWindowRestoreAll_Click(Object sender, EventArgs e)
        {
            foreach (Form f in MdiChildren)
            {
                f.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Close raises each child's closing events, so a child that cancels its close stays open.
        /// </summary>
        private void menuItemWindowCloseAll_Click(Object sender, EventArgs e)
        {
            foreach (Form f in MdiChildren)
            {
                f.Close();
            }
        }

        private void menuItemHelpOnlineHelp_Click(Object sender, EventArgs e)
        {
            ClusterApplication.ShowHelpTopic(this, "Introduction");
        }

        private void menuItemHelpProductManual_Click(Object sender, EventArgs e)
        {
            ClusterApplication.ShowManual();
        }

        private void menuItemHelpPrinoRix_Click(Object sender, EventArgs e)
        {
            ClusterApplication.ShowWebsite();
        }

        private void menuItemHelpRequestSupport_Click(Object sender, EventArgs e)
        {
            ClusterApplication.EmailSupport();
        }

        private void menuItemHelpCheckNewVersion_Click(Object sender, EventArgs e)
        {
            ClusterApplication.ShowUpdates();
        }

        private void menuItemHelpAcadUse_Click(Object sender, EventArgs e)
        {
            ClusterApplication.ShowAcademicUseRestriction();
        }

        private void menuItemHelpAbout_Click(Object sender, EventArgs e)
        {
            var formAbout = new AboutForm();
            formAbout.ShowDialog(this);
        }

        private void menuItemHelpLicenseManager_Click(Object sender, EventArgs e)
        {
            ClusterApplication.ShowLicenseManager();
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Callback from the recent-files menu. A project already open in a child window, matched
        /// case-insensitively, is brought to the front instead of being opened again. Otherwise it
        /// follows the same open, add and remove rules as the startup path.
        /// </summary>
        private void MRUClicked(String strProject)
        {
            foreach (Form f in MdiChildren)
            {
                var formProject = f as FormProject;
                if (formProject == null) continue;
                if (String.Compare(formProject.ProjectFileName, strProject, true) == 0)
                {
                    formProject.Activate();
                    return;
                }
            }

            // A path that no longer exists is dropped from the recent list after the message, so
            // it does not appear in the menu again.
            if (File.Exists(strProject))
            {
                try
                {
                    var formProject = new FormProject();
                    formProject.Initialize(ClusterProjectFactory.OpenProject(strProject, this));
                    formProject.MdiParent = this;
                    formProject.Show();
                    oMRUManager.Add(strProject);
                }
                catch
                {
                    MessageBox.Show("The requested project could not be opened.  Please check the location and use File | Open to open the project.",
                        "Project could not open", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    oMRUManager.Remove(strProject);
                }
            }
            else
            {
                MessageBox.Show("The requested project could not be found.  Please check the location and use File | Open to open the project.",
                    "Project not found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                oMRUManager.Remove(strProject);
            }
        }

        #endregion

        #region IInterfaceRequest Members

        /// <summary>
        /// Used by project code, which receives this form as its IInterfaceRequest, to show a
        /// message box owned by the main window and return the user's button.
        /// </summary>
        public DialogResult Request(String strText, String strCaption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            return MessageBox.Show(this, strText, strCaption, buttons, icon);
        }

        /// <summary>
        /// The typed-data form of the request is not supported by this window and always throws.
        /// </summary>
        public DialogResult Request(String strType, Object objData, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shows a modal choice dialog built from the caption, text and option labels, then returns
        /// the dialog's Choice value to the caller.
        /// </summary>
        public Int32 Request(String strText, String strCaption, params String[] astrChoiceOptions)
        {
            var formChoice = new ChoiceForm()
            {
                Caption = strCaption,
                Description = strText,
                Options = astrChoiceOptions
            };

            formChoice.ShowDialog(this);
            formChoice.Dispose();

            return formChoice.Choice;
        }

        #endregion

    }
}
