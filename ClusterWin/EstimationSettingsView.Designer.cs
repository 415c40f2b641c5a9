namespace ClusterWin {
    partial class EstimationSettingsView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxMethod = new System.Windows.Forms.GroupBox();
            this.rdKMeans = new System.Windows.Forms.RadioButton();
            this.rdEnsemble = new System.Windows.Forms.RadioButton();
            this.ctrlKMeansSettings = new ClusterWin.KMeansSettingsView();
            this.ctrlEnsembleSettings = new ClusterWin.CtrlEnsembleSettings();
            this.groupBoxMethod.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMethod
            // 
            this.groupBoxMethod.Controls.Add(this.rdKMeans);
            this.groupBoxMethod.Controls.Add(this.rdEnsemble);
            this.groupBoxMethod.Location = new System.Drawing.Point(0, 3);
            this.groupBoxMethod.Name = "groupBoxMethod";
            this.groupBoxMethod.Size = new System.Drawing.Size(710, 64);
            this.groupBoxMethod.TabIndex = 4;
            this.groupBoxMethod.TabStop = false;
            this.groupBoxMethod.Text = "Cluster Method";
            // 
            // rdKMeans
            // 
            this.rdKMeans.AutoSize = true;
            this.rdKMeans.Location = new System.Drawing.Point(13, 19);
            this.rdKMeans.Name = "rdKMeans";
            this.rdKMeans.Size = new System.Drawing.Size(217, 17);
            this.rdKMeans.TabIndex = 0;
            this.rdKMeans.TabStop = true;
            this.rdKMeans.Text = "K-Means, highest reproducibility replicate";
            this.rdKMeans.UseVisualStyleBackColor = true;
            this.rdKMeans.CheckedChanged += new System.EventHandler(this.rdKMeans_CheckedChanged);
            // 
            // rdEnsemble
            // 
            this.rdEnsemble.AutoSize = true;
            this.rdEnsemble.Location = new System.Drawing.Point(13, 38);
            this.rdEnsemble.Name = "rdEnsemble";
            this.rdEnsemble.Size = new System.Drawing.Size(167, 17);
            this.rdEnsemble.TabIndex = 2;
            this.rdEnsemble.TabStop = true;
            this.rdEnsemble.Text = "Ensemble, consensus solution";
            this.rdEnsemble.UseVisualStyleBackColor = true;
            this.rdEnsemble.CheckedChanged += new System.EventHandler(this.rdEnsemble_CheckedChanged);
            // 
            // ctrlKMeansSettings
            // 
            this.ctrlKMeansSettings.BackColor = System.Drawing.Color.Transparent;
            this.ctrlKMeansSettings.Location = new System.Drawing.Point(0, 73);
            this.ctrlKMeansSettings.Name = "ctrlKMeansSettings";
            this.ctrlKMeansSettings.Size = new System.Drawing.Size(710, 376);
            this.ctrlKMeansSettings.TabIndex = 5;
            this.ctrlKMeansSettings.DirtyChanged += new SSI.Application.DirtyEventHandler(this.SubForm_DirtyChanged); // 
            // ctrlEnsembleSettings
            // 
            this.ctrlEnsembleSettings.BackColor = System.Drawing.Color.Transparent;
            this.ctrlEnsembleSettings.Location = new System.Drawing.Point(0, 73);
            this.ctrlEnsembleSettings.Name = "ctrlEnsembleSettings";
            this.ctrlEnsembleSettings.Size = new System.Drawing.Size(710, 376);
            this.ctrlEnsembleSettings.TabIndex = 7;
            this.ctrlEnsembleSettings.DirtyChanged += new SSI.Application.DirtyEventHandler(this.SubForm_DirtyChanged); // 
            // EstimationSettingsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxMethod);
            this.Controls.Add(this.ctrlKMeansSettings);
            this.Controls.Add(this.ctrlEnsembleSettings);
            this.Name = "EstimationSettingsView";
            this.Size = new System.Drawing.Size(710, 500);
            this.Load += new System.EventHandler(this.EstimationSettingsView_Load);
            this.groupBoxMethod.ResumeLayout(false);
            this.groupBoxMethod.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.GroupBox groupBoxMethod;
        private System.Windows.Forms.RadioButton rdKMeans;
        private System.Windows.Forms.RadioButton rdEnsemble;
        private KMeansSettingsView ctrlKMeansSettings;
        private CtrlEnsembleSettings ctrlEnsembleSettings;
    }
}
