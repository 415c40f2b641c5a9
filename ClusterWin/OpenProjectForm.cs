/*
 * Collects whether to start a project from a data file or open a project file, the file's path and
 * a startup option, which the caller reads after the dialog closes. The constructor fills the
 * combo box, Load then selects the option the caller stored, and only after that are combo changes
 * copied back. OK is enabled only while the path names an existing file.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SSI;
using SSI.Application;
using SSI.Forms;
using ClusterWin.ClusterProject;

namespace ClusterWin
{
	/// <summary>
	/// Asks whether to create a project from a data file or to open an existing project, and for
	/// the file. For an existing project DataFile is the project file itself.
	/// </summary>
	public class OpenProjectForm : System.Windows.Forms.Form
	{
		public enum OpenTypes { OpenExisting, CreateNew }

		private StartupOption enumStartupOption;
		/// <summary>
		/// Stays false until Load has selected the stored option, so selection events raised while
		/// the list is filled cannot overwrite a StartupOption set before ShowDialog.
		/// </summary>
		private bool bLoaded;

		private System.Windows.Forms.RadioButton rdCreateNew;
		private System.Windows.Forms.RadioButton rdOpenExisting;
		private System.Windows.Forms.TextBox textBoxFile;
		private System.Windows.Forms.Button btBrowse;
		private System.Windows.Forms.Label lblStartupOption;
		private System.Windows.Forms.ComboBox cbStartupOption;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;

		/// <summary>
		/// Kept apart from the combo box, so it can be set before the dialog is shown and read
		/// after it is closed, also by Cancel.
		/// </summary>
		public StartupOption StartupOption
		{
			get { return enumStartupOption; }
			set { enumStartupOption = value; }
		}

		public string DataFile
		{
			// Trimmed, so spaces around a typed path do not stop File.Exists from finding it.
			get { return textBoxFile.Text.Trim(); }
		}

		public OpenTypes OpenType
		{
			get { return rdOpenExisting.Checked ? OpenTypes.OpenExisting : OpenTypes.CreateNew; }
		}

		public OpenProjectForm()
		{
			InitializeComponent();
			ComboBoxHelper<StartupOption>.CreateHelpers(ref cbStartupOption, EnumerationExtensions.GetValues<StartupOption>());
		}

		private void InitializeComponent()
		{
			this.rdCreateNew = new System.Windows.Forms.RadioButton();
			this.rdOpenExisting = new System.Windows.Forms.RadioButton();
			this.textBoxFile = new System.Windows.Forms.TextBox();
			this.btBrowse = new System.Windows.Forms.Button();
			this.lblStartupOption = new System.Windows.Forms.Label();
			this.cbStartupOption = new System.Windows.Forms.ComboBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rdCreateNew
			// 
			this.rdCreateNew.Checked = true;
			this.rdCreateNew.Location = new System.Drawing.Point(12, 12);
			this.rdCreateNew.Name = "rdCreateNew";
			this.rdCreateNew.Size = new System.Drawing.Size(460, 20);
			this.rdCreateNew.TabIndex = 0;
			this.rdCreateNew.TabStop = true;
			this.rdCreateNew.Text = "Create a new project from a data file (*.csv)";
			// 
			// rdOpenExisting
			// 
			this.rdOpenExisting.Location = new System.Drawing.Point(12, 36);
			this.rdOpenExisting.Name = "rdOpenExisting";
			this.rdOpenExisting.Size = new System.Drawing.Size(460, 20);
			this.rdOpenExisting.TabIndex = 1;
			this.rdOpenExisting.Text = "Open an existing project (*.ccea)";
			// 
			// textBoxFile
			// 
			this.textBoxFile.Location = new System.Drawing.Point(12, 66);
			this.textBoxFile.Name = "textBoxFile";
			this.textBoxFile.Size = new System.Drawing.Size(376, 20);
			this.textBoxFile.TabIndex = 2;
			this.textBoxFile.TextChanged += new System.EventHandler(this.textBoxFile_TextChanged);
			// 
			// btBrowse
			// 
			this.btBrowse.Location = new System.Drawing.Point(396, 65);
			this.btBrowse.Name = "btBrowse";
			this.btBrowse.Size = new System.Drawing.Size(80, 22);
			this.btBrowse.TabIndex = 3;
			this.btBrowse.Text = "Browse...";
			this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
			// 
			// lblStartupOption
			// 
			this.lblStartupOption.Location = new System.Drawing.Point(12, 102);
			this.lblStartupOption.Name = "lblStartupOption";
			this.lblStartupOption.Size = new System.Drawing.Size(120, 20);
			this.lblStartupOption.TabIndex = 4;
			this.lblStartupOption.Text = "At startup:";
			this.lblStartupOption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbStartupOption
			// 
			this.cbStartupOption.Location = new System.Drawing.Point(136, 102);
			this.cbStartupOption.Name = "cbStartupOption";
			this.cbStartupOption.Size = new System.Drawing.Size(252, 21);
			this.cbStartupOption.TabIndex = 5;
			this.cbStartupOption.SelectedIndexChanged += new System.EventHandler(this.cbStartupOption_SelectedIndexChanged);
			// 
			// btOK
			// 
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Enabled = false;
			this.btOK.Location = new System.Drawing.Point(316, 140);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 23);
			this.btOK.TabIndex = 6;
			this.btOK.Text = "OK";
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(404, 140);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 23);
			this.btCancel.TabIndex = 7;
			this.btCancel.Text = "Cancel";
			// 
			// OpenProjectForm
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(488, 176);
			this.Controls.Add(this.rdCreateNew);
			this.Controls.Add(this.rdOpenExisting);
			this.Controls.Add(this.textBoxFile);
			this.Controls.Add(this.btBrowse);
			this.Controls.Add(this.lblStartupOption);
			this.Controls.Add(this.cbStartupOption);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenProjectForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Open Project";
			this.Load += new System.EventHandler(this.OpenProjectForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void OpenProjectForm_Load(object sender, System.EventArgs e)
		{
			cbStartupOption.SelectedValue = enumStartupOption;
			bLoaded = true;
		}

		private void cbStartupOption_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also raised while the list is bound, before Load selects the stored option.
			if (bLoaded && cbStartupOption.SelectedValue is StartupOption)
				enumStartupOption = (StartupOption)cbStartupOption.SelectedValue;
		}

		private void textBoxFile_TextChanged(object sender, System.EventArgs e)
		{
			// Checks only that the file exists, whichever radio button is checked; the extension
			// is not checked.
			btOK.Enabled = File.Exists(DataFile);
		}

		private void btBrowse_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = rdOpenExisting.Checked ? ClusterProjectInfo.FileFilter : ClusterProjectInfo.DataFileFilter;
			dlg.InitialDirectory = ClusterApplication.AppSettings.ProjectFolder;
			dlg.RestoreDirectory = true;
			// Assigning Text raises TextChanged, which enables OK for an existing file; Cancel
			// leaves the path as it was.
			if (dlg.ShowDialog(this) == DialogResult.OK)
				textBoxFile.Text = dlg.FileName;
		}
	}
}
