namespace ClusterWin
{
    partial class ApplicationSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components.Dispose();

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxReportOptions = new System.Windows.Forms.GroupBox();
            this.ckTabulateAllSolutions = new System.Windows.Forms.CheckBox();
            this.ckShowSortedDeviations = new System.Windows.Forms.CheckBox();
            this.btManMemMangement = new System.Windows.Forms.Button();
            this.ckAutoMemManagement = new System.Windows.Forms.CheckBox();
            this.groupBoxMemFileSize = new System.Windows.Forms.GroupBox();
            this.ckGROUP = new System.Windows.Forms.CheckBox();
            this.btOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupStartup = new System.Windows.Forms.GroupBox();
            this.viewUpdateCheckOption = new SSI.Forms.Controls.VersionUpdateOptionView();
            this.cbStartupOption = new System.Windows.Forms.ComboBox();
            this.ckEnsemble = new System.Windows.Forms.CheckBox();
            this.btBrowseProjectFolder = new System.Windows.Forms.Button();
            this.groupBoxOutputFiles = new System.Windows.Forms.GroupBox();
            this.ckID = new System.Windows.Forms.CheckBox();
            this.ckLOG = new System.Windows.Forms.CheckBox();
            this.lblOutputFiles = new System.Windows.Forms.Label();
            this.groupBoxProjectFolder = new System.Windows.Forms.GroupBox();
            this.textBoxProjectFolder = new System.Windows.Forms.TextBox();
            this.lblProjectFolder = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBoxTextEditor = new System.Windows.Forms.GroupBox();
            this.viewFontSelector = new SSI.Forms.Controls.FontSelectionView();
            this.groupLocale = new System.Windows.Forms.GroupBox();
            this.pickLocale = new SSI.Forms.Controls.CSVCulturePicker();
            this.lblCSVData = new System.Windows.Forms.Label();
            this.groupBoxReportOptions.SuspendLayout();
            this.groupBoxMemFileSize.SuspendLayout();
            this.groupStartup.SuspendLayout();
            this.groupBoxOutputFiles.SuspendLayout();
            this.groupBoxProjectFolder.SuspendLayout();
            this.groupBoxTextEditor.SuspendLayout();
            this.groupLocale.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxReportOptions
            // 
            this.groupBoxReportOptions.Controls.Add(this.ckTabulateAllSolutions);
            this.groupBoxReportOptions.Controls.Add(this.ckShowSortedDeviations);
            this.groupBoxReportOptions.Location = new System.Drawing.Point( 12, 385 );
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            this.groupBoxReportOptions.Size = new System.Drawing.Size( 470, 67 );
            this.groupBoxReportOptions.TabIndex = 3;
            this.groupBoxReportOptions.TabStop = false;
            this.groupBoxReportOptions.Text = "Report Options";
            // 
            // ckTabulateAllSolutions
            // 
            this.ckTabulateAllSolutions.Location = new System.Drawing.Point(8, 40);
            this.ckTabulateAllSolutions.Name = "ckTabulateAllSolutions";
            this.ckTabulateAllSolutions.Size = new System.Drawing.Size(428, 16);
            this.ckTabulateAllSolutions.TabIndex = 1;
            this.ckTabulateAllSolutions.Text = "Tabulate all pairs of solutions";
            // 
            // ckShowSortedDeviations
            // 
            this.ckShowSortedDeviations.Location = new System.Drawing.Point(8, 20);
            this.ckShowSortedDeviations.Name = "ckShowSortedDeviations";
            this.ckShowSortedDeviations.Size = new System.Drawing.Size(428, 16);
            this.ckShowSortedDeviations.TabIndex = 0;
            this.ckShowSortedDeviations.Text = "Show sorted deviations from grand means";
            // 
            // btManMemMangement
            // 
            this.btManMemMangement.Enabled = false;
            this.btManMemMangement.Location = new System.Drawing.Point(389, 16);
            this.btManMemMangement.Name = "btManMemMangement";
            this.btManMemMangement.Size = new System.Drawing.Size(75, 23);
            this.btManMemMangement.TabIndex = 1;
            this.btManMemMangement.Text = "Custom...";
            this.btManMemMangement.Click += new System.EventHandler(this.btManMemMangement_Click);
            // 
            // ckAutoMemManagement
            // 
            this.ckAutoMemManagement.Checked = true;
            this.ckAutoMemManagement.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckAutoMemManagement.Location = new System.Drawing.Point(8, 20);
            this.ckAutoMemManagement.Name = "ckAutoMemManagement";
            this.ckAutoMemManagement.Size = new System.Drawing.Size(344, 16);
            this.ckAutoMemManagement.TabIndex = 0;
            this.ckAutoMemManagement.Text = "Automatically determine memory usage (recommended)";
            this.ckAutoMemManagement.CheckedChanged += new System.EventHandler(this.ckAutoMemManagement_CheckedChanged);
            // 
            // groupBoxMemFileSize
            // 
            this.groupBoxMemFileSize.Controls.Add(this.btManMemMangement);
            this.groupBoxMemFileSize.Controls.Add(this.ckAutoMemManagement);
            this.groupBoxMemFileSize.Location = new System.Drawing.Point( 12, 458 );
            this.groupBoxMemFileSize.Name = "groupBoxMemFileSize";
            this.groupBoxMemFileSize.Size = new System.Drawing.Size(470, 48);
            this.groupBoxMemFileSize.TabIndex = 4;
            this.groupBoxMemFileSize.TabStop = false;
            this.groupBoxMemFileSize.Text = "Memory Usage (Advanced)";
            // 
            // ckGROUP
            // 
            this.ckGROUP.Location = new System.Drawing.Point(16, 40);
            this.ckGROUP.Name = "ckGROUP";
            this.ckGROUP.Size = new System.Drawing.Size(420, 16);
            this.ckGROUP.TabIndex = 1;
            this.ckGROUP.Text = "GROUP (Group mean estimates)";
            // 
            // btOK
            // 
            this.btOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btOK.Location = new System.Drawing.Point( 332, 599 );
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(72, 23);
            this.btOK.TabIndex = 6;
            this.btOK.Text = "OK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "When the software starts,";
            // 
            // groupStartup
            // 
            this.groupStartup.Controls.Add(this.viewUpdateCheckOption);
            this.groupStartup.Controls.Add(this.label1);
            this.groupStartup.Controls.Add(this.cbStartupOption);
            this.groupStartup.Location = new System.Drawing.Point( 12, 512 );
            this.groupStartup.Name = "groupStartup";
            this.groupStartup.Size = new System.Drawing.Size(470, 72);
            this.groupStartup.TabIndex = 5;
            this.groupStartup.TabStop = false;
            this.groupStartup.Text = "Startup Options";
            // 
            // viewUpdateCheckOption
            // 
            this.viewUpdateCheckOption.Location = new System.Drawing.Point(11, 40);
            this.viewUpdateCheckOption.Name = "viewUpdateCheckOption";
            this.viewUpdateCheckOption.Size = new System.Drawing.Size(281, 21);
            this.viewUpdateCheckOption.TabIndex = 0;
            // 
            // cbStartupOption
            // 
            this.cbStartupOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartupOption.FormattingEnabled = true;
            this.cbStartupOption.Location = new System.Drawing.Point(142, 13);
            this.cbStartupOption.Name = "cbStartupOption";
            this.cbStartupOption.Size = new System.Drawing.Size(247, 21);
            this.cbStartupOption.TabIndex = 1;
            // 
            // ckEnsemble
            // 
            this.ckEnsemble.Location = new System.Drawing.Point(16, 100);
            this.ckEnsemble.Name = "ckEnsemble";
            this.ckEnsemble.Size = new System.Drawing.Size(420, 16);
            this.ckEnsemble.TabIndex = 4;
            this.ckEnsemble.Text = "ENSEMBLE (Ensemble solutions)";
            // 
            // btBrowseProjectFolder
            // 
            this.btBrowseProjectFolder.Location = new System.Drawing.Point(392, 38);
            this.btBrowseProjectFolder.Name = "btBrowseProjectFolder";
            this.btBrowseProjectFolder.Size = new System.Drawing.Size(72, 23);
            this.btBrowseProjectFolder.TabIndex = 2;
            this.btBrowseProjectFolder.Text = "Browse...";
            this.btBrowseProjectFolder.Click += new System.EventHandler(this.btBrowseProjectFolder_Click);
            // 
            // groupBoxOutputFiles
            // 
            this.groupBoxOutputFiles.Controls.Add(this.ckEnsemble);
            this.groupBoxOutputFiles.Controls.Add(this.ckGROUP);
            this.groupBoxOutputFiles.Controls.Add(this.ckID);
            this.groupBoxOutputFiles.Controls.Add(this.ckLOG);
            this.groupBoxOutputFiles.Controls.Add(this.lblOutputFiles);
            this.groupBoxOutputFiles.Location = new System.Drawing.Point( 12, 148 );
            this.groupBoxOutputFiles.Name = "groupBoxOutputFiles";
            this.groupBoxOutputFiles.Size = new System.Drawing.Size(470, 125);
            this.groupBoxOutputFiles.TabIndex = 2;
            this.groupBoxOutputFiles.TabStop = false;
            this.groupBoxOutputFiles.Text = "Output Files";
            // 
            // ckID
            // 
            this.ckID.Location = new System.Drawing.Point(16, 60);
            this.ckID.Name = "ckID";
            this.ckID.Size = new System.Drawing.Size(420, 16);
            this.ckID.TabIndex = 2;
            this.ckID.Text = "ID (Case group memebership)";
            // 
            // ckLOG
            // 
            this.ckLOG.Location = new System.Drawing.Point(16, 80);
            this.ckLOG.Name = "ckLOG";
            this.ckLOG.Size = new System.Drawing.Size(420, 16);
            this.ckLOG.TabIndex = 3;
            this.ckLOG.Text = "LOG (Computation history)";
            // 
            // lblOutputFiles
            // 
            this.lblOutputFiles.Location = new System.Drawing.Point(8, 20);
            this.lblOutputFiles.Name = "lblOutputFiles";
            this.lblOutputFiles.Size = new System.Drawing.Size(428, 16);
            this.lblOutputFiles.TabIndex = 0;
            this.lblOutputFiles.Text = "In addition to the standard output, create the following files during/after estim" +
                "ation:";
            // 
            // groupBoxProjectFolder
            // 
            this.groupBoxProjectFolder.Controls.Add(this.btBrowseProjectFolder);
            this.groupBoxProjectFolder.Controls.Add(this.textBoxProjectFolder);
            this.groupBoxProjectFolder.Controls.Add(this.lblProjectFolder);
            this.groupBoxProjectFolder.Location = new System.Drawing.Point( 12, 12 );
            this.groupBoxProjectFolder.Name = "groupBoxProjectFolder";
            this.groupBoxProjectFolder.Size = new System.Drawing.Size(470, 72);
            this.groupBoxProjectFolder.TabIndex = 0;
            this.groupBoxProjectFolder.TabStop = false;
            this.groupBoxProjectFolder.Text = "Project Folder";
            // 
            // textBoxProjectFolder
            // 
            this.textBoxProjectFolder.Location = new System.Drawing.Point(8, 40);
            this.textBoxProjectFolder.Name = "textBoxProjectFolder";
            this.textBoxProjectFolder.Size = new System.Drawing.Size(378, 20);
            this.textBoxProjectFolder.TabIndex = 1;
            // 
            // lblProjectFolder
            // 
            this.lblProjectFolder.Location = new System.Drawing.Point(8, 16);
            this.lblProjectFolder.Name = "lblProjectFolder";
            this.lblProjectFolder.Size = new System.Drawing.Size(288, 16);
            this.lblProjectFolder.TabIndex = 0;
            this.lblProjectFolder.Text = "Use this folder as the default for new projects:";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point( 410, 599 );
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(72, 23);
            this.btCancel.TabIndex = 7;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // groupBoxTextEditor
            // 
            this.groupBoxTextEditor.Controls.Add(this.viewFontSelector);
            this.groupBoxTextEditor.Location = new System.Drawing.Point( 12, 88 );
            this.groupBoxTextEditor.Name = "groupBoxTextEditor";
            this.groupBoxTextEditor.Size = new System.Drawing.Size(470, 56);
            this.groupBoxTextEditor.TabIndex = 1;
            this.groupBoxTextEditor.TabStop = false;
            this.groupBoxTextEditor.Text = "Data File Editor";
            // 
            // viewFontSelector
            // 
            this.viewFontSelector.Location = new System.Drawing.Point(8, 19);
            this.viewFontSelector.Name = "viewFontSelector";
            this.viewFontSelector.Size = new System.Drawing.Size(456, 23);
            this.viewFontSelector.TabIndex = 0;
            // 
            // groupLocale
            // 
            this.groupLocale.Controls.Add(this.pickLocale);
            this.groupLocale.Controls.Add(this.lblCSVData);
            this.groupLocale.Location = new System.Drawing.Point( 12, 279 );
            this.groupLocale.Name = "groupLocale";
            this.groupLocale.Size = new System.Drawing.Size(470, 100);
            this.groupLocale.TabIndex = 8;
            this.groupLocale.TabStop = false;
            this.groupLocale.Text = "CSV Data Format";
            // 
            // pickLocale
            // 
            this.pickLocale.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.pickLocale.CurrentCulture = null;
            this.pickLocale.Location = new System.Drawing.Point(18, 32);
            this.pickLocale.Name = "pickLocale";
            this.pickLocale.Size = new System.Drawing.Size(446, 60);
            this.pickLocale.TabIndex = 3;
            // 
            // lblCSVData
            // 
            this.lblCSVData.AutoSize = true;
            this.lblCSVData.Location = new System.Drawing.Point(10, 16);
            this.lblCSVData.Name = "lblCSVData";
            this.lblCSVData.Size = new System.Drawing.Size(405, 13);
            this.lblCSVData.TabIndex = 2;
            this.lblCSVData.Text = "Read/write CSV data using this locale (See Windows Control Panel for regional inf" +
                "o):";
            // 
            // ApplicationSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 634);
            this.Controls.Add(this.groupLocale);
            this.Controls.Add(this.groupBoxReportOptions);
            this.Controls.Add(this.groupBoxMemFileSize);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.groupStartup);
            this.Controls.Add(this.groupBoxOutputFiles);
            this.Controls.Add(this.groupBoxProjectFolder);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.groupBoxTextEditor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ApplicationSettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.ApplicationSettingsForm_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ApplicationSettingsForm_HelpRequested);
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxMemFileSize.ResumeLayout(false);
            this.groupStartup.ResumeLayout(false);
            this.groupStartup.PerformLayout();
            this.groupBoxOutputFiles.ResumeLayout(false);
            this.groupBoxProjectFolder.ResumeLayout(false);
            this.groupBoxProjectFolder.PerformLayout();
            this.groupBoxTextEditor.ResumeLayout(false);
            this.groupLocale.ResumeLayout(false);
            this.groupLocale.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxReportOptions;
        private System.Windows.Forms.CheckBox ckTabulateAllSolutions;
        private System.Windows.Forms.CheckBox ckShowSortedDeviations;
        private System.Windows.Forms.Button btManMemMangement;
        private System.Windows.Forms.CheckBox ckAutoMemManagement;
        private System.Windows.Forms.GroupBox groupBoxMemFileSize;
        private System.Windows.Forms.CheckBox ckGROUP;
        private System.Windows.Forms.Button btOK;
        private SSI.Forms.Controls.VersionUpdateOptionView viewUpdateCheckOption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupStartup;
        private System.Windows.Forms.ComboBox cbStartupOption;
        private System.Windows.Forms.CheckBox ckEnsemble;
        private System.Windows.Forms.Button btBrowseProjectFolder;
        private System.Windows.Forms.GroupBox groupBoxOutputFiles;
        private System.Windows.Forms.CheckBox ckID;
        private System.Windows.Forms.CheckBox ckLOG;
        private System.Windows.Forms.Label lblOutputFiles;
        private System.Windows.Forms.GroupBox groupBoxProjectFolder;
        private System.Windows.Forms.TextBox textBoxProjectFolder;
        private System.Windows.Forms.Label lblProjectFolder;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.GroupBox groupBoxTextEditor;
        private SSI.Forms.Controls.FontSelectionView viewFontSelector;
        private System.Windows.Forms.GroupBox groupLocale;
        private SSI.Forms.Controls.CSVCulturePicker pickLocale;
        private System.Windows.Forms.Label lblCSVData;
    }
}
