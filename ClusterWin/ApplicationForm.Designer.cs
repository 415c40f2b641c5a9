namespace ClusterWin
{
    partial class ApplicationForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationForm));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFileOpenRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorFileExit = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemEditPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAnalysis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemAnalysisBatchEstimation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemToolsFixData = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowTileHorizontally = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowTileVertically = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowArrangeIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorWindow = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemWindowMinimizeAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowRestoreAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWindowCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpOnlineHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpProductManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorHelpLinks = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemHelpPrinoRix = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpRequestSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpCheckNewVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorAcademic = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemHelpAcadUse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorAbout = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpLicenseManager = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemAnalysis,
            this.menuItemTools,
            this.menuItemWindow,
            this.menuItemHelp});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.MdiWindowListItem = this.menuItemWindow;
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(784, 24);
            this.menuMain.TabIndex = 2;
            this.menuMain.Text = "menuMain";
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileOpen,
            this.menuItemFileOpenRecent,
            this.toolStripSeparatorFileExit,
            this.menuItemFileExit});
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size(37, 20);
            this.menuItemFile.Text = "&File";
            // 
            // menuItemFileOpen
            // 
            this.menuItemFileOpen.Name = "menuItemFileOpen";
            this.menuItemFileOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuItemFileOpen.Size = new System.Drawing.Size(155, 22);
            this.menuItemFileOpen.Text = "&Open...";
            this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // menuItemFileOpenRecent
            // 
            this.menuItemFileOpenRecent.Name = "menuItemFileOpenRecent";
            this.menuItemFileOpenRecent.Size = new System.Drawing.Size(155, 22);
            this.menuItemFileOpenRecent.Text = "Open &Recent";
            // 
            // toolStripSeparatorFileExit
            // 
            this.toolStripSeparatorFileExit.Name = "toolStripSeparatorFileExit";
            this.toolStripSeparatorFileExit.Size = new System.Drawing.Size(152, 6);
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.Size = new System.Drawing.Size(155, 22);
            this.menuItemFileExit.Text = "&Exit";
            this.menuItemFileExit.Click += new System.EventHandler(this.menuItemFileExit_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditPreferences});
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size(39, 20);
            this.menuItemEdit.Text = "&Edit";
            // 
            // menuItemEditPreferences
            // 
            this.menuItemEditPreferences.Name = "menuItemEditPreferences";
            this.menuItemEditPreferences.Size = new System.Drawing.Size(144, 22);
            this.menuItemEditPreferences.Text = "&Preferences...";
            this.menuItemEditPreferences.Click += new System.EventHandler(this.menuItemEditPreferences_Click);
            // 
            // menuItemAnalysis
            // 
            this.menuItemAnalysis.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAnalysisBatchEstimation});
            this.menuItemAnalysis.Name = "menuItemAnalysis";
            this.menuItemAnalysis.Size = new System.Drawing.Size(62, 20);
            this.menuItemAnalysis.Text = "&Analysis";
            // 
            // menuItemAnalysisBatchEstimation
            // 
            this.menuItemAnalysisBatchEstimation.Name = "menuItemAnalysisBatchEstimation";
            this.menuItemAnalysisBatchEstimation.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
            this.menuItemAnalysisBatchEstimation.Size = new System.Drawing.Size(228, 22);
            this.menuItemAnalysisBatchEstimation.Text = "&Batch Computation...";
            this.menuItemAnalysisBatchEstimation.Click += new System.EventHandler(this.menuItemAnalysisBatchEstimation_Click);
            // 
            // menuItemTools
            // 
            this.menuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemToolsFixData});
            this.menuItemTools.Name = "menuItemTools";
            this.menuItemTools.Size = new System.Drawing.Size(48, 20);
            this.menuItemTools.Text = "&Tools";
            // 
            // menuItemToolsFixData
            // 
            this.menuItemToolsFixData.Name = "menuItemToolsFixData";
            this.menuItemToolsFixData.Size = new System.Drawing.Size(217, 22);
            this.menuItemToolsFixData.Text = "Standardize / Center Data...";
            this.menuItemToolsFixData.Click += new System.EventHandler(this.menuItemToolsFixData_Click);
            // 
            // menuItemWindow
            // 
            this.menuItemWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemWindowCascade,
            this.menuItemWindowTileHorizontally,
            this.menuItemWindowTileVertically,
            this.menuItemWindowArrangeIcons,
            this.toolStripSeparatorWindow,
            this.menuItemWindowMinimizeAll,
            this.menuItemWindowRestoreAll,
            this.menuItemWindowCloseAll});
            this.menuItemWindow.Name = "menuItemWindow";
            this.menuItemWindow.Size = new System.Drawing.Size(63, 20);
            this.menuItemWindow.Text = "&Window";
            // 
            // menuItemWindowCascade
            // 
            this.menuItemWindowCascade.Name = "menuItemWindowCascade";
            this.menuItemWindowCascade.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowCascade.Text = "&Cascade";
            this.menuItemWindowCascade.Click += new System.EventHandler(this.menuItemWindowCascade_Click);
            // 
            // menuItemWindowTileHorizontally
            // 
            this.menuItemWindowTileHorizontally.Name = "menuItemWindowTileHorizontally";
            this.menuItemWindowTileHorizontally.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowTileHorizontally.Text = "Tile &Horizontally";
            this.menuItemWindowTileHorizontally.Click += new System.EventHandler(this.menuItemWindowTileHorizontally_Click);
            // 
            // menuItemWindowTileVertically
            // 
            this.menuItemWindowTileVertically.Name = "menuItemWindowTileVertically";
            this.menuItemWindowTileVertically.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowTileVertically.Text = "Tile &Vertically";
            this.menuItemWindowTileVertically.Click += new System.EventHandler(this.menuItemWindowTileVertically_Click);
            // 
            // menuItemWindowArrangeIcons
            // 
            this.menuItemWindowArrangeIcons.Name = "menuItemWindowArrangeIcons";
            this.menuItemWindowArrangeIcons.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowArrangeIcons.Text = "&Arrange Icons";
            this.menuItemWindowArrangeIcons.Click += new System.EventHandler(this.menuItemWindowArrangeIcons_Click);
            // 
            // toolStripSeparatorWindow
            // 
            this.toolStripSeparatorWindow.Name = "toolStripSeparatorWindow";
            this.toolStripSeparatorWindow.Size = new System.Drawing.Size(157, 6);
            // 
            // menuItemWindowMinimizeAll
            // 
            this.menuItemWindowMinimizeAll.Name = "menuItemWindowMinimizeAll";
            this.menuItemWindowMinimizeAll.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowMinimizeAll.Text = "&Minimize All";
            this.menuItemWindowMinimizeAll.Click += new System.EventHandler(this.menuItemWindowMinimizeAll_Click);
            // 
            // menuItemWindowRestoreAll
            // 
            this.menuItemWindowRestoreAll.Name = "menuItemWindowRestoreAll";
            this.menuItemWindowRestoreAll.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowRestoreAll.Text = "&Restore All";
            this.menuItemWindowRestoreAll.Click += new System.EventHandler(this.menuItemWindowRestoreAll_Click);
            // 
            // menuItemWindowCloseAll
            // 
            this.menuItemWindowCloseAll.Name = "menuItemWindowCloseAll";
            this.menuItemWindowCloseAll.Size = new System.Drawing.Size(160, 22);
            this.menuItemWindowCloseAll.Text = "C&lose All";
            this.menuItemWindowCloseAll.Click += new System.EventHandler(this.menuItemWindowCloseAll_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpOnlineHelp,
            this.menuItemHelpProductManual,
            this.toolStripSeparatorHelpLinks,
            this.menuItemHelpPrinoRix,
            this.menuItemHelpRequestSupport,
            this.menuItemHelpCheckNewVersion,
            this.toolStripSeparatorAcademic,
            this.menuItemHelpAcadUse,
            this.toolStripSeparatorAbout,
            this.menuItemHelpAbout,
            this.menuItemHelpLicenseManager});
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size(44, 20);
            this.menuItemHelp.Text = "&Help";
            // 
            // menuItemHelpOnlineHelp
            // 
            this.menuItemHelpOnlineHelp.Name = "menuItemHelpOnlineHelp";
            this.menuItemHelpOnlineHelp.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpOnlineHelp.Text = "&Online Help";
            this.menuItemHelpOnlineHelp.Click += new System.EventHandler(this.menuItemHelpOnlineHelp_Click);
            // 
            // menuItemHelpProductManual
            // 
            this.menuItemHelpProductManual.Name = "menuItemHelpProductManual";
            this.menuItemHelpProductManual.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F1)));
            this.menuItemHelpProductManual.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpProductManual.Text = "&Product Manual (PDF)";
            this.menuItemHelpProductManual.Click += new System.EventHandler(this.menuItemHelpProductManual_Click);
            // 
            // toolStripSeparatorHelpLinks
            // 
            this.toolStripSeparatorHelpLinks.Name = "toolStripSeparatorHelpLinks";
            this.toolStripSeparatorHelpLinks.Size = new System.Drawing.Size(243, 6);
            // 
            // menuItemHelpPrinoRix
            // 
            this.menuItemHelpPrinoRix.Name = "menuItemHelpPrinoRix";
            this.menuItemHelpPrinoRix.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpPrinoRix.Text = "&Brightfield Research on the Web...";
            this.menuItemHelpPrinoRix.Click += new System.EventHandler(this.menuItemHelpPrinoRix_Click);
            // 
            // menuItemHelpRequestSupport
            // 
            this.menuItemHelpRequestSupport.Name = "menuItemHelpRequestSupport";
            this.menuItemHelpRequestSupport.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpRequestSupport.Text = "&Request Support via Email...";
            this.menuItemHelpRequestSupport.Click += new System.EventHandler(this.menuItemHelpRequestSupport_Click);
            // 
            // menuItemHelpCheckNewVersion
            // 
            this.menuItemHelpCheckNewVersion.Name = "menuItemHelpCheckNewVersion";
            this.menuItemHelpCheckNewVersion.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpCheckNewVersion.Text = "&Check for Newer Version...";
            this.menuItemHelpCheckNewVersion.Click += new System.EventHandler(this.menuItemHelpCheckNewVersion_Click);
            // 
            // toolStripSeparatorAcademic
            // 
            this.toolStripSeparatorAcademic.Name = "toolStripSeparatorAcademic";
            this.toolStripSeparatorAcademic.Size = new System.Drawing.Size(243, 6);
            // 
            // menuItemHelpAcadUse
            // 
            this.menuItemHelpAcadUse.Name = "menuItemHelpAcadUse";
            this.menuItemHelpAcadUse.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpAcadUse.Text = "Academic &Use Restriction...";
            this.menuItemHelpAcadUse.Click += new System.EventHandler(this.menuItemHelpAcadUse_Click);
            // 
            // toolStripSeparatorAbout
            // 
            this.toolStripSeparatorAbout.Name = "toolStripSeparatorAbout";
            this.toolStripSeparatorAbout.Size = new System.Drawing.Size(243, 6);
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Name = "menuItemHelpAbout";
            this.menuItemHelpAbout.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpAbout.Text = "&About CCEA / User ID...";
            this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
            // 
            // menuItemHelpLicenseManager
            // 
            this.menuItemHelpLicenseManager.Name = "menuItemHelpLicenseManager";
            this.menuItemHelpLicenseManager.Size = new System.Drawing.Size(246, 22);
            this.menuItemHelpLicenseManager.Text = "&License Information...";
            this.menuItemHelpLicenseManager.Click += new System.EventHandler(this.menuItemHelpLicenseManager_Click);
            // 
            // ApplicationForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.menuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "ApplicationForm";
            this.Text = "Brightfield Research CCEA";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ApplicationForm_FormClosed);
            this.Load += new System.EventHandler(this.ApplicationForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ApplicationForm_HelpRequested);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SSI.Application.MRUMenuManager oMRUManager = new SSI.Application.MRUMenuManager();
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuItemFile;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileOpen;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileOpenRecent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemFileExit;
        private System.Windows.Forms.ToolStripMenuItem menuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem menuItemEditPreferences;
        private System.Windows.Forms.ToolStripMenuItem menuItemAnalysis;
        private System.Windows.Forms.ToolStripMenuItem menuItemAnalysisBatchEstimation;
        private System.Windows.Forms.ToolStripMenuItem menuItemTools;
        private System.Windows.Forms.ToolStripMenuItem menuItemToolsFixData;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowCascade;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowTileHorizontally;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowTileVertically;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowArrangeIcons;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorWindow;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowMinimizeAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowRestoreAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemWindowCloseAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpOnlineHelp;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpProductManual;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorHelpLinks;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpPrinoRix;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpRequestSupport;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpCheckNewVersion;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorAcademic;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpAcadUse;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorAbout;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpAbout;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelpLicenseManager;

    }
}
