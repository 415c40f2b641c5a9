/*
 * Provides the editing window for one project object, which must be handed over through Initialize
 * before the form loads. The tabs edit the project's notes, data file path, variable include list
 * and estimation settings. Each edit handler passes the change to the project, raises the shared
 * dirty flag when the project reports a change, and sets bEventOccurred. A 2.5 second timer
 * watches bEventOccurred, asks the project for errors, lists them and enables Compute only when
 * none is blocking. A faster timer shows the dirty state in the caption. Save, close and compute
 * all consult the dirty flag before acting.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using ClusterWin.ClusterProject;

using SSI.Application;
using SSI.Forms;
using SSI.Forms.Controls;

namespace ClusterWin
{
	/// <summary>
	/// Also serves as the project's IInterfaceRequest, so computation can show messages, reports
	/// and choice dialogs owned by this window.
	/// </summary>
	public class FormProject : System.Windows.Forms.Form, IInterfaceRequest
    {
        /// <summary>
        /// Set only by Initialize. Only the two timer handlers and ProjectFileName check it for
        /// null; every other handler dereferences it directly.
        /// </summary>
        IClusterProject project;

        /// <summary>
        /// True while the project has unsaved changes. Edit handlers only OR into it, so an edit
        /// can never clear it. Only Save and Save As assign it outright, using the value they
        /// return. The caption timer, Closing and Compute read it.
        /// </summary>
        bool bIsDirty;
        /// <summary>
        /// Starts true so the first error-check tick runs a check; edits and saves set it again,
        /// and the check clears it.
        /// </summary>
        bool bEventOccurred = true;

        bool bQueryLock = false; // Indicates whether an error check is currently running
        /// <summary>
        /// Set and cleared only around the EstimateProject call in btEstimate_Click.
        /// FormProject_Closing and a repeated Compute click read it.
        /// </summary>
        bool bEstimating = false; // Indicates estimation in progress

        #region Microsoft Stuff

        private System.Windows.Forms.TabControl tabcontrolProject;
        private System.Windows.Forms.MenuStrip menuProject;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileSave;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileSaveAs;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileClose;
        private System.Windows.Forms.ToolStripMenuItem menuItemAnalysis;
        private System.Windows.Forms.ToolStripMenuItem menuItemAnalysisEstimate;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.RichTextBox richTextBoxNotes; 
        private System.Windows.Forms.TabPage tabPageData;
        private System.Windows.Forms.GroupBox groupBoxDataFile;
        private System.Windows.Forms.TextBox textBoxDataFile;
        private System.Windows.Forms.Button btBrowseDataFile;
        private System.Windows.Forms.Label lblRespDataFile;
        private System.Windows.Forms.Button btViewDataFile;
        private System.Windows.Forms.Button btDataStatistics;
        /// <summary>
        /// Left at the default interval; it only refreshes the caption.
        /// </summary>
        private System.Windows.Forms.Timer timerUpdate;
        /// <summary>
        /// Its DefaultMessage is set in Initialize. It is handed to the project and to estimation
        /// as a place to write progress text.
        /// </summary>
        private SSI.Forms.Controls.StatusStripEx statusProject;
        private System.Windows.Forms.TabPage tabPageEstimationSettings;
        /// <summary>
        /// Checks textBoxDataFile against the .csv extension and colours invalid input red. Its
        /// IsValid result enables or disables the view and summary buttons.
        /// </summary>
        private FileNameTextBoxExtender fileNameTextBoxExtender;
        private GroupBox groupBoxNotes;
        private GroupBox groupBoxEstimation;
        private Button btEstimate;
        private Label lblEstimationSummary;
        /// <summary>
        /// Ticks every 2500 ms. It runs a check only when bEventOccurred is set.
        /// </summary>
        private Timer timerQueryError;
        private System.Windows.Forms.TabPage tabPageHome;
        private System.Windows.Forms.ToolStripMenuItem menuItemViewDataFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools;
        private EstimationSettingsView ctrlEstimationSettings;
        private System.Windows.Forms.TabPage tabPageFilters;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripVarFilter;
        private System.Windows.Forms.ToolStripMenuItem menuUpdateVars;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorProject;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsFixData;
        /// <summary>
        /// Item i of this view corresponds to variable filter i of the project. Load and
        /// menuUpdateVars_Click build the view in that order, and ItemSelected passes the index
        /// back.
        /// </summary>
        private DoublePaneSelectView doublePaneSelectView;
        private ErrorChecklistView viewErrors;

        #endregion

        /// <summary>
        /// Null until Initialize has supplied a project.
        /// </summary>
        public string ProjectFileName
        {
            get
            {
                if (project == null)
                    return null;
                return project.GetProjectFileName();
            }
        }

        /// <summary>
        /// Only builds the controls, and project stays null afterwards. Both timers are enabled
        /// here, and their handlers tolerate a null project.
        /// </summary>
        public FormProject()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Must be called before the form loads, because the Load handler uses the project without
        /// a null check.
        /// </summary>
        public void Initialize(IClusterProject project)
        {
            this.project = project;
            // Copying the project's own state means a project opened with pending changes shows "
            // *" and prompts on close.
            this.bIsDirty = this.project.GetDirtyStatus();

            // RestoreDefaultMessage returns the status bar to this text after an error check or a
            // data summary.
            this.statusProject.DefaultMessage = "Ready";
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClusterWin.FormProject));
            this.tabcontrolProject = new System.Windows.Forms.TabControl();
            this.tabPageHome = new System.Windows.Forms.TabPage();
            this.groupBoxEstimation = new System.Windows.Forms.GroupBox();
            this.viewErrors = new SSI.Forms.Controls.ErrorChecklistView();
            this.lblEstimationSummary = new System.Windows.Forms.Label();
            this.btEstimate = new System.Windows.Forms.Button();
            this.groupBoxNotes = new System.Windows.Forms.GroupBox();
            this.richTextBoxNotes = new System.Windows.Forms.RichTextBox();
            this.tabPageData = new System.Windows.Forms.TabPage();
            this.groupBoxDataFile = new System.Windows.Forms.GroupBox();
            this.lblRespDataFile = new System.Windows.Forms.Label();
            this.btBrowseDataFile = new System.Windows.Forms.Button();
            this.textBoxDataFile = new System.Windows.Forms.TextBox();
            this.btViewDataFile = new System.Windows.Forms.Button();
            this.btDataStatistics = new System.Windows.Forms.Button();
            this.tabPageFilters = new System.Windows.Forms.TabPage();
            this.doublePaneSelectView = new DoublePaneSelectView();
            this.contextMenuStripVarFilter = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuUpdateVars = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPageEstimationSettings = new System.Windows.Forms.TabPage();
            this.ctrlEstimationSettings = new EstimationSettingsView();
            this.menuProject = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorProject = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemViewDataFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAnalysisEstimate = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsFixData = new System.Windows.Forms.ToolStripMenuItem();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.fileNameTextBoxExtender = new SSI.Forms.FileNameTextBoxExtender(this.components);
            this.timerQueryError = new System.Windows.Forms.Timer(this.components);
            this.statusProject = new SSI.Forms.Controls.StatusStripEx();
            this.tabcontrolProject.SuspendLayout();
            this.tabPageHome.SuspendLayout();
            this.groupBoxEstimation.SuspendLayout();
            this.groupBoxNotes.SuspendLayout();
            this.tabPageData.SuspendLayout();
            this.groupBoxDataFile.SuspendLayout();
            this.tabPageFilters.SuspendLayout();
            this.contextMenuStripVarFilter.SuspendLayout();
            this.tabPageEstimationSettings.SuspendLayout();
            this.menuProject.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabcontrolProject
            // 
            this.tabcontrolProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabcontrolProject.Controls.Add(this.tabPageHome);
            this.tabcontrolProject.Controls.Add(this.tabPageData);
            this.tabcontrolProject.Controls.Add(this.tabPageFilters);
            this.tabcontrolProject.Controls.Add(this.tabPageEstimationSettings);
            this.tabcontrolProject.Location = new System.Drawing.Point(0, 0);
            this.tabcontrolProject.Name = "tabcontrolProject";
            this.tabcontrolProject.SelectedIndex = 0;
            this.tabcontrolProject.ShowToolTips = true;
            this.tabcontrolProject.Size = new System.Drawing.Size(748, 492);
            this.tabcontrolProject.TabIndex = 0;
            // 
            // tabPageHome
            // 
            this.tabPageHome.Controls.Add(this.groupBoxEstimation);
            this.tabPageHome.Controls.Add(this.groupBoxNotes);
            this.tabPageHome.Location = new System.Drawing.Point(4, 22);
            this.tabPageHome.Name = "tabPageHome";
            this.tabPageHome.Size = new System.Drawing.Size(740, 466);
            this.tabPageHome.TabIndex = 0;
            this.tabPageHome.Text = "Home";
            this.tabPageHome.UseVisualStyleBackColor = true;
            // 
            // groupBoxEstimation
            // 
            this.groupBoxEstimation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxEstimation.Controls.Add(this.viewErrors);
            this.groupBoxEstimation.Controls.Add(this.lblEstimationSummary);
            this.groupBoxEstimation.Controls.Add(this.btEstimate);
            this.groupBoxEstimation.Location = new System.Drawing.Point(4, 0);
            this.groupBoxEstimation.Name = "groupBoxEstimation";
            this.groupBoxEstimation.Size = new System.Drawing.Size(732, 184);
            this.groupBoxEstimation.TabIndex = 2;
            this.groupBoxEstimation.TabStop = false;
            this.groupBoxEstimation.Text = "Computation";
            // 
            // viewErrors
            // 
            this.viewErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.viewErrors.FullRowSelect = true;
            this.viewErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.viewErrors.Location = new System.Drawing.Point(8, 55);
            this.viewErrors.MultiSelect = false;
            this.viewErrors.Name = "viewErrors";
            this.viewErrors.Size = new System.Drawing.Size(716, 123);
            this.viewErrors.TabIndex = 5;
            this.viewErrors.UseCompatibleStateImageBehavior = false;
            this.viewErrors.View = System.Windows.Forms.View.Details;
            // 
            // lblEstimationSummary
            // 
            this.lblEstimationSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEstimationSummary.Location = new System.Drawing.Point(8, 20);
            this.lblEstimationSummary.Name = "lblEstimationSummary";
            this.lblEstimationSummary.Size = new System.Drawing.Size(524, 32);
            this.lblEstimationSummary.TabIndex = 4;
            this.lblEstimationSummary.Text = "The project is periodically checked for errors.  Any problems are displayed below" +
                ".  If no problems are found, you may begin computation.";
            // 
            // btEstimate
            // 
            this.btEstimate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btEstimate.Enabled = false;
            this.btEstimate.Location = new System.Drawing.Point(548, 20);
            this.btEstimate.Name = "btEstimate";
            this.btEstimate.Size = new System.Drawing.Size(176, 23);
            this.btEstimate.TabIndex = 2;
            this.btEstimate.Text = "Compute Now...";
            this.btEstimate.Click += new System.EventHandler(this.btEstimate_Click);
            // 
            // groupBoxNotes
            // 
            this.groupBoxNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxNotes.Controls.Add(this.richTextBoxNotes);
            this.groupBoxNotes.Location = new System.Drawing.Point(4, 188);
            this.groupBoxNotes.Name = "groupBoxNotes";
            this.groupBoxNotes.Size = new System.Drawing.Size(732, 277);
            this.groupBoxNotes.TabIndex = 1;
            this.groupBoxNotes.TabStop = false;
            this.groupBoxNotes.Text = "Project Notes";
            // 
            // richTextBoxNotes
            // 
            this.richTextBoxNotes.AcceptsTab = true;
            this.richTextBoxNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxNotes.Location = new System.Drawing.Point(8, 16);
            this.richTextBoxNotes.Name = "richTextBoxNotes";
            this.richTextBoxNotes.Size = new System.Drawing.Size(716, 253);
            this.richTextBoxNotes.TabIndex = 0;
            this.richTextBoxNotes.Text = "";
            this.richTextBoxNotes.TextChanged += new System.EventHandler(this.richTextBoxNotes_TextChanged);
            // 
            // tabPageData
            // 
            this.tabPageData.Controls.Add(this.groupBoxDataFile);
            this.tabPageData.Location = new System.Drawing.Point(4, 22);
            this.tabPageData.Name = "tabPageData";
            this.tabPageData.Size = new System.Drawing.Size(740, 466);
            this.tabPageData.TabIndex = 2;
            this.tabPageData.Text = "Data File";
            this.tabPageData.UseVisualStyleBackColor = true;
            // 
            // groupBoxDataFile
            // 
            this.groupBoxDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDataFile.Controls.Add(this.lblRespDataFile);
            this.groupBoxDataFile.Controls.Add(this.btBrowseDataFile);
            this.groupBoxDataFile.Controls.Add(this.textBoxDataFile);
            this.groupBoxDataFile.Controls.Add(this.btViewDataFile);
            this.groupBoxDataFile.Controls.Add(this.btDataStatistics);
            this.groupBoxDataFile.Location = new System.Drawing.Point(4, 0);
            this.groupBoxDataFile.Name = "groupBoxDataFile";
            this.groupBoxDataFile.Size = new System.Drawing.Size(732, 466);
            this.groupBoxDataFile.TabIndex = 0;
            this.groupBoxDataFile.TabStop = false;
            this.groupBoxDataFile.Text = "Data File (*.csv)";
            // 
            // lblRespDataFile
            // 
            this.lblRespDataFile.Location = new System.Drawing.Point(8, 16);
            this.lblRespDataFile.Name = "lblRespDataFile";
            this.lblRespDataFile.Size = new System.Drawing.Size(432, 32);
            this.lblRespDataFile.TabIndex = 0;
            this.lblRespDataFile.Text = "The data file must be in the CSV format, with the case number in the first column" +
                ".  See the documentation for more information about these formats.";
            // 
            // btBrowseDataFile
            // 
            this.btBrowseDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btBrowseDataFile.Location = new System.Drawing.Point(644, 48);
            this.btBrowseDataFile.Name = "btBrowseDataFile";
            this.btBrowseDataFile.Size = new System.Drawing.Size(80, 23);
            this.btBrowseDataFile.TabIndex = 2;
            this.btBrowseDataFile.Text = "Browse...";
            this.btBrowseDataFile.Click += new System.EventHandler(this.btBrowseDataFile_Click);
            // 
            // textBoxDataFile
            // 
            this.textBoxDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxDataFile, true);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxDataFile, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxDataFile, ".csv");
            this.textBoxDataFile.Location = new System.Drawing.Point(8, 48);
            this.textBoxDataFile.Name = "textBoxDataFile";
            this.textBoxDataFile.Size = new System.Drawing.Size(628, 20);
            this.textBoxDataFile.TabIndex = 1;
            this.textBoxDataFile.TextChanged += new System.EventHandler(this.textBoxDataFile_TextChanged);
            // 
            // btViewDataFile
            // 
            this.btViewDataFile.Location = new System.Drawing.Point(11, 76);
            this.btViewDataFile.Name = "btViewDataFile";
            this.btViewDataFile.Size = new System.Drawing.Size(176, 23);
            this.btViewDataFile.TabIndex = 4;
            this.btViewDataFile.Text = "View Data File...";
            this.btViewDataFile.Click += new System.EventHandler(this.btViewDataFile_Click);
            // 
            // btDataStatistics
            // 
            this.btDataStatistics.Location = new System.Drawing.Point(193, 76);
            this.btDataStatistics.Name = "btDataStatistics";
            this.btDataStatistics.Size = new System.Drawing.Size(176, 23);
            this.btDataStatistics.TabIndex = 3;
            this.btDataStatistics.Text = "View Data File Summary...";
            this.btDataStatistics.Click += new System.EventHandler(this.btDataStatistics_Click);
            // 
            // tabPageFilters
            // 
            this.tabPageFilters.Controls.Add(this.doublePaneSelectView);
            this.tabPageFilters.Location = new System.Drawing.Point(4, 22);
            this.tabPageFilters.Name = "tabPageFilters";
            this.tabPageFilters.Size = new System.Drawing.Size(740, 466);
            this.tabPageFilters.TabIndex = 5;
            this.tabPageFilters.Text = "Data Filters";
            this.tabPageFilters.UseVisualStyleBackColor = true;
            // 
            // doublePaneSelectView
            // 
            this.doublePaneSelectView.AvailableListLabel = "Available Variables";
            this.doublePaneSelectView.ContextMenuStrip = this.contextMenuStripVarFilter;
            this.doublePaneSelectView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.doublePaneSelectView.Location = new System.Drawing.Point(0, 0);
            this.doublePaneSelectView.MinimumSize = new System.Drawing.Size(100, 100);
            this.doublePaneSelectView.Name = "doublePaneSelectView";
            this.doublePaneSelectView.SelectedListLabel = "Variables to Include";
            this.doublePaneSelectView.Size = new System.Drawing.Size(740, 466);
            this.doublePaneSelectView.TabIndex = 0;
            this.doublePaneSelectView.ItemSelected += new DoublePaneSelectView.DoublePaneItemSelected(this.doublePaneSelectView_ItemSelected);
            // 
            // contextMenuStripVarFilter
            // 
            this.contextMenuStripVarFilter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUpdateVars});
            this.contextMenuStripVarFilter.Name = "contextMenuStripVarFilter";
            this.contextMenuStripVarFilter.Size = new System.Drawing.Size(258, 26);
            // 
            // menuUpdateVars
            // 
            this.menuUpdateVars.Name = "menuUpdateVars";
            this.menuUpdateVars.Size = new System.Drawing.Size(257, 22);
            this.menuUpdateVars.Text = "Update variable list from data file...";
            this.menuUpdateVars.Click += new System.EventHandler(this.menuUpdateVars_Click);
            // 
            // tabPageEstimationSettings
            // 
            this.tabPageEstimationSettings.AutoScroll = true;
            this.tabPageEstimationSettings.Controls.Add(this.ctrlEstimationSettings);
            this.tabPageEstimationSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageEstimationSettings.Name = "tabPageEstimationSettings";
            this.tabPageEstimationSettings.Size = new System.Drawing.Size(740, 466);
            this.tabPageEstimationSettings.TabIndex = 4;
            this.tabPageEstimationSettings.Text = "Settings";
            this.tabPageEstimationSettings.UseVisualStyleBackColor = true;
            // 
            // ctrlEstimationSettings
            // 
            this.ctrlEstimationSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlEstimationSettings.BackColor = System.Drawing.Color.Transparent;
            this.ctrlEstimationSettings.Location = new System.Drawing.Point(4, 0);
            this.ctrlEstimationSettings.Name = "ctrlEstimationSettings";
            this.ctrlEstimationSettings.Size = new System.Drawing.Size(736, 466);
            this.ctrlEstimationSettings.TabIndex = 0;
            // 
            // menuProject
            // 
            this.menuProject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemAnalysis,
            this.menuItemTools});
            this.menuProject.Location = new System.Drawing.Point(0, 0);
            this.menuProject.Name = "menuProject";
            this.menuProject.Size = new System.Drawing.Size(744, 24);
            this.menuProject.TabIndex = 0;
            this.menuProject.Visible = false;
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparatorProject,
            this.menuItemFileSave,
            this.menuItemFileSaveAs,
            this.menuItemFileClose});
            this.menuItemFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "&File";
            // 
            // toolStripSeparatorProject
            // 
            this.toolStripSeparatorProject.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparatorProject.MergeIndex = 2;
            this.toolStripSeparatorProject.Name = "toolStripSeparatorProject";
            this.toolStripSeparatorProject.Size = new System.Drawing.Size(120, 6);
            // 
            // menuItemFileSave
            // 
            this.menuItemFileSave.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItemFileSave.MergeIndex = 3;
            this.menuItemFileSave.Name = "menuItemFileSave";
            this.menuItemFileSave.Size = new System.Drawing.Size(123, 22);
            this.menuItemFileSave.Text = "&Save";
            this.menuItemFileSave.Click += new System.EventHandler(this.menuItemFileSave_Click);
            // 
            // menuItemFileSaveAs
            // 
            this.menuItemFileSaveAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItemFileSaveAs.MergeIndex = 4;
            this.menuItemFileSaveAs.Name = "menuItemFileSaveAs";
            this.menuItemFileSaveAs.Size = new System.Drawing.Size(123, 22);
            this.menuItemFileSaveAs.Text = "Save &As...";
            this.menuItemFileSaveAs.Click += new System.EventHandler(this.menuItemFileSaveAs_Click);
            // 
            // menuItemFileClose
            // 
            this.menuItemFileClose.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItemFileClose.MergeIndex = 5;
            this.menuItemFileClose.Name = "menuItemFileClose";
            this.menuItemFileClose.Size = new System.Drawing.Size(123, 22);
            this.menuItemFileClose.Text = "&Close";
            this.menuItemFileClose.Click += new System.EventHandler(this.menuItemFileClose_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemViewDataFile});
            this.menuItemEdit.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
            this.menuItemEdit.Text = "&Edit";
            // 
            // menuItemViewDataFile
            // 
            this.menuItemViewDataFile.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItemViewDataFile.MergeIndex = 0;
            this.menuItemViewDataFile.Name = "menuItemViewDataFile";
            this.menuItemViewDataFile.Size = new System.Drawing.Size(156, 22);
            this.menuItemViewDataFile.Text = "&View Data File...";
            this.menuItemViewDataFile.Click += new System.EventHandler(this.menuItemEditViewDataFile_Click);
            // 
            // menuItemAnalysis
            // 
            this.menuItemAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAnalysisEstimate});
            this.menuItemAnalysis.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.menuItemAnalysis.Name = "menuItemAnalysis";
            this.menuItemAnalysis.Size = new System.Drawing.Size(62, 20);
            this.menuItemAnalysis.Text = "&Analysis";
            // 
            // menuItemAnalysisEstimate
            // 
            this.menuItemAnalysisEstimate.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItemAnalysisEstimate.MergeIndex = 0;
            this.menuItemAnalysisEstimate.Name = "menuItemAnalysisEstimate";
            this.menuItemAnalysisEstimate.Size = new System.Drawing.Size(124, 22);
            this.menuItemAnalysisEstimate.Text = "&Compute";
            this.menuItemAnalysisEstimate.Click += new System.EventHandler(this.menuItemAnalysisEstimate_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsFixData});
            this.menuItemTools.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new System.Drawing.Size(47, 20);
            this.menuItemTools.Text = "&Tools";
            // 
            // menuItemToolsFixData
            // 
            this.menuItemToolsFixData.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.menuItemToolsFixData.MergeIndex = 0;
            this.menuItemToolsFixData.Name = "menuItemToolsFixData";
            this.menuItemToolsFixData.Size = new System.Drawing.Size(217, 22);
            this.menuItemToolsFixData.Text = "Standardize / Center Data...";
            this.menuItemToolsFixData.Click += new System.EventHandler(this.menuItemToolsFixData_Click);
            // 
            // timerUpdate
            // 
            this.timerUpdate.Enabled = true;
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // timerQueryError
            // 
            this.timerQueryError.Enabled = true;
            this.timerQueryError.Interval = 2500;
            this.timerQueryError.Tick += new System.EventHandler(this.timerQueryError_Tick);
            // 
            // statusProject
            // 
            this.statusProject.Location = new System.Drawing.Point(0, 492);
            this.statusProject.Name = "statusProject";
            this.statusProject.Size = new System.Drawing.Size(744, 22);
            this.statusProject.TabIndex = 1;
            // 
            // FormProject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(744, 514);
            this.Controls.Add(this.statusProject);
            this.Controls.Add(this.tabcontrolProject);
            this.Controls.Add(this.menuProject);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuProject;
            this.Name = "FormProject";
            this.ShowInTaskbar = false;
            this.Text = "Project.CCEA";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormProject_Closing);
            this.Load += new System.EventHandler(this.FormProject_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormProject_HelpRequested);
            this.tabcontrolProject.ResumeLayout(false);
            this.tabPageHome.ResumeLayout(false);
            this.groupBoxEstimation.ResumeLayout(false);
            this.groupBoxNotes.ResumeLayout(false);
            this.tabPageData.ResumeLayout(false);
            this.groupBoxDataFile.ResumeLayout(false);
            this.groupBoxDataFile.PerformLayout();
            this.tabPageFilters.ResumeLayout(false);
            this.contextMenuStripVarFilter.ResumeLayout(false);
            this.tabPageEstimationSettings.ResumeLayout(false);
            this.menuProject.ResumeLayout(false);
            this.menuProject.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();


        }
        #endregion

        /// <summary>
        /// Owns the timers, the file name extender and the context menu. Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when called through Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void timerUpdate_Tick(object sender, System.EventArgs e)
        {
            if (project != null)
            {
                // The name is read again on every tick, so a rename through Save As appears in the
                // caption without further code.
                string strCaption = project.GetProjectFileName();
                // The timer uses the default 100 ms interval, so the caption shows " *" within
                // about a tenth of a second of an edit.
                if (bIsDirty)
                    strCaption += " *";
                this.Text = strCaption;
            }
        }

        private void FormProject_Load(object sender, System.EventArgs e)
        {
            // Assigning the notes and data file below fires their TextChanged handlers, which can
            // mark the project dirty; the flag from Initialize is saved here and put back at the
            // end so that loading does not count as an edit.
            bool bDirtyState = bIsDirty;

            // The notes are stored and restored as RTF, so any formatting survives a save.
            this.richTextBoxNotes.Rtf = this.project.GetNotes();
            this.textBoxDataFile.Text = this.project.GetDataFile();

            // Initialize the variable filters
            int iNumVarFilters = this.project.GetNumVarFilters();
            // Elements are filled field by field without being constructed, which relies on the
            // item type being a value type.
            DoublePaneSelectView.DoublePaneSelectItem[] diAvailable = new DoublePaneSelectView.DoublePaneSelectItem[iNumVarFilters];
            // The index iNum doubles as the filter index that doublePaneSelectView_ItemSelected
            // later sends back to SetIncludeVariable.
            for (int iNum = 0; iNum < iNumVarFilters; iNum++)
            {
                string strLabel = string.Empty;
                // Returns whether the variable is included and writes its label into strLabel.
                bool bIncluded = this.project.GetIncludeVariable(iNum, ref strLabel);
                diAvailable[iNum].Label = strLabel;
                diAvailable[iNum].Selected = bIncluded;
            }
            // Replaces the whole list, along with its order.
            this.doublePaneSelectView.Items = diAvailable;

            // The handler is attached only after Initialize, so a DirtyChanged raised while the
            // view fills itself never reaches this form.
            this.ctrlEstimationSettings.Initialize(this.project);
            this.ctrlEstimationSettings.DirtyChanged += new DirtyEventHandler(EstimationSettings_DirtyChanged);

            // Runs last, after every assignment above has had a chance to change the flag.
            this.bIsDirty = bDirtyState;
        }

        /// <summary>
        /// Goes through FormProject_Closing, which can still cancel.
        /// </summary>
        private void menuItemFileClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void FormProject_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Also, don't allow closing while estimation is ongoing

            if (bIsDirty)
            {
                // YesNoCancel gives three outcomes: Yes saves, No falls through and closes without
                // saving, and Cancel keeps the form open.
                DialogResult res = MessageBox.Show(string.Format("The project '{0}' has changed.  Would you like to save your changes?",
                        this.ProjectFileName), "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Yes saves and closes; a save failure keeps the form open; No closes and discards
                // the changes.
                if (res == DialogResult.Yes)
                {
                    try
                    {
                        // The save handler shows its own failure and leaves the project dirty.
                        menuItemFileSave_Click(this, EventArgs.Empty);
                        e.Cancel = this.bIsDirty;
                    }
                    catch (Exception ex)
                    {
                        // Reached only if the save call itself throws past its own handler. The
                        // form then stays open.
                        MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                    }
                }
                else if (res == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    // Skips everything after this point, including the estimation check.
                    return;
                }
            }
            else if (this.bEstimating)
            {
                // Can't close if running estimation and there is nothing that needs saving.
                e.Cancel = true;
            }
        }

        private void menuItemFileSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Save returns the new dirty state, so a failed save can leave the project marked
                // dirty; bEventOccurred triggers a fresh error check.
                this.bIsDirty = this.project.Save();
                this.bEventOccurred = true;
            }
            catch (Exception ex)
            {
                // On failure neither flag changes, so callers that check bIsDirty afterwards see
                // the project as still unsaved.
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void menuItemFileSaveAs_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveDlg = new SaveFileDialog();
            // The filter comes from the project info class, the same source that supplies
            // DataFileFilter for the data file dialog.
            saveDlg.Filter = ClusterProjectInfo.FileFilter;
            saveDlg.AddExtension = true;
            // With AddExtension set, a name typed without an extension gets ".ccea" appended.
            saveDlg.DefaultExt = "ccea";
            // Starts in the project's folder. RestoreDirectory puts the process working folder
            // back afterwards.
            saveDlg.InitialDirectory = this.project.GetProjectPath();
            saveDlg.RestoreDirectory = true;
            saveDlg.Title = "Save As";

            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                // Cancelling the dialog leaves both the file name and the dirty state unchanged.
                this.bIsDirty = this.project.SaveAs(saveDlg.FileName);
                this.bEventOccurred = true;
            }
        }

        private void menuItemToolsFixData_Click(object sender, System.EventArgs e)
        {
            // Shown modally on the data file currently stored in the project, which may differ
            // from unsaved text being typed.
            FormFixData repair = new FormFixData();
            // The stored path is resolved against the project before the dialog receives it.
            repair.DataFile = ClusterProjectFile.ResolvePath(this.project, this.project.GetDataFile());
            repair.ShowDialog(this);
            // Disposed right after the modal dialog returns, because it is not reused.
            repair.Dispose();
        }

        private void EstimationSettings_DirtyChanged(object sender, DirtyEventArgs e)
        {
            // A false from the settings view never clears an already dirty project.
            this.bIsDirty = this.bIsDirty || e.IsDirty;
            // Any dirty notice from the settings view, true or false, schedules a new error check.
            this.bEventOccurred = true;
        }

        /// <summary>
        /// These overloads implement IInterfaceRequest; every dialog is owned by this form so it
        /// stays in front of it.
        /// </summary>
        public DialogResult Request(string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(this, strText, strCaption, buttons, icon);
        }

        public DialogResult Request(string strType, object objData, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // objData is expected to hold a StringBuilder whose text becomes the report body.
            StringBuilder strb = objData as StringBuilder;
            using (BuildReportForm report = new BuildReportForm())
            {
                // Uses the report text and the data editor font from application settings. The
                // buttons and icon come from the caller.
                report.Initialize(strb.ToString(), (Font)ClusterApplication.AppSettings.GetSetting("DataEditorFont"), buttons, icon);
                // The using block disposes the report once ShowDialog has returned its result.
                return report.ShowDialog(this);
            }
        }

        public int Request(string strText, string strCaption, params string[] astrChoiceOptions)
        {
            // A new form is created for every request and is given the options in the order the
            // caller supplied them.
            ChoiceForm choices = new ChoiceForm();
            choices.Caption = strCaption;
            choices.Description = strText;
            choices.Options = astrChoiceOptions;
            choices.ShowDialog(this);
            choices.Dispose();
            // The choice is read after the modal dialog has closed.
            return choices.Choice;
        }

        private void timerQueryError_Tick(object sender, System.EventArgs e)
        {
            // A tick that arrives while a check is still running returns at once, so two checks
            // never overlap; the lock is released in the finally block even when the check throws.
            if (this.bQueryLock)
            {
                // Already in progress
                return;
            }
            else
            {
                // Both timers tick on the UI thread, so a plain bool is enough to mark the check
                // as running.
                this.bQueryLock = true;
            }

            try
            {
                // Check if there are errors in the project
                if (this.bEventOccurred)
                {
                    // Without a project the flag is still cleared below. A later edit or save,
                    // such as the TextChanged handlers fired during Load, sets it again.
                    if (this.project != null)
                    {
                        // Shown during the check and replaced afterwards by a count or by the
                        // default message.
                        statusProject.SetMessage("Checking for errors, please wait...");
                        // Passes null to QueryErrors and wraps the returned entries in an
                        // ErrorQueryList for the view.
                        ErrorQueryList errlist = new ErrorQueryList(this.project.QueryErrors(null));
                        // Only entries of type Error block computation; warnings are listed but
                        // leave the Compute button and menu item enabled.
                        bool bHasBlockingErrors = errlist.Where(x => x.Type == ErrorQueryType.Error).Count() > 0;

                        // Save the state of the selected item (if it is still there)...
                        int iSelectedItem = -1;
                        // The selection is kept by index and reapplied only if that index still
                        // exists in the new list, e.g. item 3 is dropped when the new list has 3
                        // entries or fewer.
                        if (viewErrors.SelectedIndices != null && viewErrors.SelectedIndices.Count > 0)
                        {
                            // Only the first selected index is kept, because the view allows a
                            // single selection.
                            iSelectedItem = viewErrors.SelectedIndices[0];
                        }

                        // Assigning a new list rebuilds the items and loses the old selection.
                        // That is why the index was captured first.
                        viewErrors.ErrorList = errlist;
                        if (iSelectedItem > -1 && iSelectedItem < viewErrors.Items.Count)
                        {
                            // ...and restore it.
                            viewErrors.Items[iSelectedItem].Selected = true;
                        }

                        if (errlist.Count > 0)
                        {
                            // The count includes warnings as well as errors, e.g. 1 error and 2
                            // warnings reports 3.
                            statusProject.SetMessage(string.Format("{0} errors and/or warnings were found.",
                                errlist.Count));
                        }
                        else
                            statusProject.RestoreDefaultMessage();

                        // Restore the selected state (again)
                        if (iSelectedItem > -1 && iSelectedItem < viewErrors.Items.Count)
                        {
                            // ...and restore it.
                            viewErrors.Items[iSelectedItem].Selected = true;
                        }

                        // Update Estimate state
                        this.btEstimate.Enabled = !bHasBlockingErrors;
                        // The menu item and the button always share the same enabled state.
                        this.menuItemAnalysisEstimate.Enabled = !bHasBlockingErrors;
                    }

                    // Cleared only after a check completes; if QueryErrors throws, the flag stays
                    // set and the next tick, 2500 ms later, tries again.
                    this.bEventOccurred = false;
                }
            }
            catch
            {
                // Rethrows unchanged. The finally block still releases the lock, and
                // bEventOccurred stays set.
                throw;
            }
            finally
            {
                this.bQueryLock = false;
            }
        }

        private void btEstimate_Click(object sender, System.EventArgs e)
        {
            if (this.bEstimating)
            {
                // Already in progress
                return;
            }

            // Computation is handed the project file name rather than the project object, so
            // unsaved changes must be written first; answering No aborts without computing.
            if (this.bIsDirty)
            {
                // The prompt offers only Yes or No, with no cancel option. No returns without
                // computing.
                if (MessageBox.Show(string.Format("The project '{0}' has changed.  You must save your changes " +
                    "before continuing.  Would you like to save your changes and continue?",
                        this.ProjectFileName), "Save Project", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // A failed save has been shown and leaves the project dirty; the file on
                        // disk is then stale, so nothing is computed.
                        menuItemFileSave_Click(this, EventArgs.Empty);
                        if (this.bIsDirty)
                            return;
                    }
                    catch (Exception ex)
                    {
                        // Like the failed-save path above, this stops before any estimation state
                        // is changed.
                        MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    // The user declined to save, so the stale file on disk is not computed.
                    return;
                }
            }

            // The tab control stays disabled and bEstimating stays true for the whole synchronous
            // EstimateProject call, so settings cannot change mid-run and a second Compute click
            // returns early.
            this.Cursor = Cursors.WaitCursor;
            this.tabcontrolProject.Enabled = false;
            bEstimating = true;
            // Moves focus off the tab control that was just disabled.
            this.statusProject.Focus();

            // The progress window becomes a child of the same MDI parent as this form.
            FormEstimationProgress formProgress = new FormEstimationProgress();
            formProgress.MdiParent = this.MdiParent;
            formProgress.DataFont = ClusterApplication.AppSettings.DataEditorFont;

            try
            {
                // Receives the saved file name, a new ClusterProjectLock and the application
                // settings. Passing this form as the IInterfaceRequest routes estimation prompts
                // through the Request overloads above.
                ClusterProjectEstimation.EstimateProject(this.project.GetProjectFileName(), new ClusterProjectLock(), ClusterApplication.LicenseInfo,
                    ClusterApplication.AppSettings.ShowSortedDeviations,
                    ClusterApplication.AppSettings.TabulateAllSolutions,
                    formProgress, this.statusProject,
                    this, ClusterApplication.AppSettings);
            }
            finally
            {
                // The finally block runs even when estimation throws. The flag, tabs and cursor
                // are then restored, but the exception still leaves the handler.
                bEstimating = false;
                tabcontrolProject.Enabled = true;
                this.Cursor = Cursors.Default;
            }
        }

        private void richTextBoxNotes_TextChanged(object sender, System.EventArgs e)
        {
            // The dirty flag only rises in these handlers; it is lowered only by Save or Save As.
            this.bIsDirty = this.project.SetNotes(this.richTextBoxNotes.Rtf) || this.bIsDirty;
            // Each keystroke schedules a check. The check itself waits for the next 2500 ms tick,
            // so a burst of typing yields one check.
            this.bEventOccurred = true;
        }

        private void menuItemAnalysisEstimate_Click(object sender, System.EventArgs e)
        {
            // The menu item shares the button's handler, so both obey the same bEstimating and
            // save checks.
            btEstimate_Click(sender, e);
        }

        private void textBoxDataFile_TextChanged(object sender, System.EventArgs e)
        {
            // The setter's result is ORed in, so a setter returning false never clears an earlier
            // change.
            this.bIsDirty = this.project.SetDataFile(this.textBoxDataFile.Text) || this.bIsDirty;
            this.bEventOccurred = true;

            // View and summary stay disabled while the extender rejects the path, e.g. a name
            // without the .csv extension.
            this.btViewDataFile.Enabled = this.fileNameTextBoxExtender.IsValid(this.textBoxDataFile);
            // Both buttons are enabled or disabled together from the same validity test.
            this.btDataStatistics.Enabled = this.fileNameTextBoxExtender.IsValid(this.textBoxDataFile);
        }

        private void btBrowseDataFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // Limits the browse list with the data file filter, not the project filter.
            dlg.Filter = ClusterProjectInfo.DataFileFilter;
            // Starts browsing in the project's folder.
            dlg.InitialDirectory = this.project.GetProjectPath();
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises TextChanged, which stores the new path in the project and
                // marks it dirty.
                this.textBoxDataFile.Text = dlg.FileName;
            }
        }

        private void menuItemEditViewDataFile_Click(object sender, System.EventArgs e)
        {
            // Shares the button's handler and its file-exists check.
            btViewDataFile_Click(sender, e);
        }

        private void btViewDataFile_Click(object sender, System.EventArgs e)
        {
            // The editor is shown only when LoadFile reports success; load exceptions are shown as
            // a message instead.
            string strFile = ClusterProjectFile.ResolvePath(this.project, this.textBoxDataFile.Text);
            // The typed path is resolved against the project before the existence test, so a
            // relative name can still be found.
            if (File.Exists(strFile))
            {
                try
                {
                    // A new editor is created on every click, and it joins the same MDI parent as
                    // this form.
                    CSVEditor edit = new CSVEditor();
                    edit.MdiParent = this.MdiParent;
                    if (edit.LoadFile(strFile, ClusterApplication.AppSettings.CurrentCulture,
                        this.statusProject))
                    {
                        edit.Show();
                    }
                }
                catch (Exception ex)
                {
                    // The caption names the viewer so that load errors are told apart from project
                    // errors.
                    MessageBox.Show(ex.Message, "CSV Viewer", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("The data file could not be found.  Please make sure you have specified the " +
                    "file correctly.", "File Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void btDataStatistics_Click(object sender, System.EventArgs e)
        {
            // Performs the same resolved-path existence test as the view button.
            if (File.Exists(ClusterProjectFile.ResolvePath(this.project, this.textBoxDataFile.Text)))
            {
                this.Cursor = Cursors.WaitCursor;
                this.statusProject.SetMessage("Summarizing data file, please wait...");

                // Each summary opens a new, non-modal report window.
                TextReportForm frmReport = new TextReportForm();
                // The title shows the path as stored in the project, which may be relative.
                frmReport.Title = string.Format("Summary of '{0}'", this.project.GetDataFile());
                // The tabs are disabled while the summary is built synchronously, and enabled
                // again before the report is shown.
                this.tabcontrolProject.Enabled = false;
                try
                {
                    // The project writes its progress to the status strip while the summary text
                    // is built.
                    frmReport.Text = this.project.GetDataSummary(this.statusProject, ClusterApplication.AppSettings.CurrentCulture);
                }
                finally
                {
                    this.tabcontrolProject.Enabled = true;
                    this.Cursor = Cursors.Default;
                }
                frmReport.ReportFont = ClusterApplication.AppSettings.DataEditorFont;
                frmReport.MdiParent = this.MdiParent;
                frmReport.Show();
                // Returns the status bar to the default set in Initialize once the report is on
                // screen.
                this.statusProject.RestoreDefaultMessage();
            }
            else
            {
                // Shows the same message as the view button, but with no icon.
                MessageBox.Show("The data file could not be found.  Please make sure you have specified the " +
                    "file correctly.", "File Not Found");
            }
        }

        /// <summary>
        /// Raised by the view when an item is included or excluded. iItem is its position, which
        /// matches the project's filter index.
        /// </summary>
        private void doublePaneSelectView_ItemSelected(int iItem, bool bSelected)
        {
            // The project decides whether the change counts as an edit. The flag only ever rises
            // here.
            this.bIsDirty = this.project.SetIncludeVariable(iItem, bSelected) || this.bIsDirty;
            this.bEventOccurred = true;
        }

        private void menuUpdateVars_Click(object sender, System.EventArgs e)
        {
            // Ask for permission to replace list ...
            if (this.project.GetNumVarFilters() > 0 && MessageBox.Show("This will replace the existing variables.  Do you want to continue?",
                    "Replace list?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                // With no existing variables there is nothing to lose, so no confirmation is
                // asked.
                return;
            }

            // Read from the data file and update the variables.
            statusProject.SetMessage("Reading task information from data file, please wait...");
            // The file read happens synchronously, so the wait cursor stays until it returns.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The list is rebuilt from the project afterwards, so the view shows whatever
                // BuildVarsFromDataFile produced.
                this.bIsDirty = this.project.BuildVarsFromDataFile(this.statusProject, ClusterApplication.AppSettings.CurrentCulture) || this.bIsDirty;
                // A rebuilt variable list can change the project's errors, so a new check is
                // scheduled.
                this.bEventOccurred = true;

                // Uses the same rebuild as FormProject_Load, so item index i again matches filter
                // i.
                int iNumVarFilters = this.project.GetNumVarFilters();
                DoublePaneSelectView.DoublePaneSelectItem[] diAvailable = new DoublePaneSelectView.DoublePaneSelectItem[iNumVarFilters];
                for (int iNum = 0; iNum < iNumVarFilters; iNum++)
                {
                    string strLabel = string.Empty;
                    bool bIncluded = this.project.GetIncludeVariable(iNum, ref strLabel);
                    diAvailable[iNum].Label = strLabel;
                    diAvailable[iNum].Selected = bIncluded;
                }
                this.doublePaneSelectView.Items = diAvailable;
            }
            catch (Exception ex)
            {
                // Adds the exception text below a fixed explanation. The list shown before the
                // failure stays on screen.
                MessageBox.Show("The data file could not be read.  Please make sure your data file is valid.\n"
                    + ex.Message, "Invalid data file", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Reached after both success and a caught failure, so the cursor and status message
            // are always restored.
            this.Cursor = Cursors.Default;
            statusProject.RestoreDefaultMessage();
        }

        private void FormProject_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // On the settings tab the help topic follows the selected cluster method; every other
            // tab, and any other method, opens the general tabs topic.
            if (this.tabcontrolProject.SelectedTab.Name == "tabPageEstimationSettings")
            {
                // Only the two listed methods have their own topic, and any other value falls to
                // the default.
                switch (this.ctrlEstimationSettings.ClusterMethod)
                {
                    case ClusterMethod.MinimumVariance:
                        // Topic ids are passed as fixed strings to the application's help display.
                        ClusterApplication.ShowHelpTopic(this, "HID_Settings_1");
                        break;
                    case ClusterMethod.Partition:
                        ClusterApplication.ShowHelpTopic(this, "HID_Settings_2");
                        break;
                    default:
                        ClusterApplication.ShowHelpTopic(this, "HID_Tabs");
                        break;
                }
            }
            else
                ClusterApplication.ShowHelpTopic(this, "HID_Tabs");
        }
	}
}
