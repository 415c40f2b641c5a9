/*
 * A modal dialog that checks its inputs and then rewrites a data file through ClusterData. Read
 * loads the file, Transform applies the checked options, and Write stores the result. The output
 * name follows the data file until the user types another. The dialog closes with OK only after a
 * successful write; on an error it stays open and reports the message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ClusterWin.ClusterProject;

namespace ClusterWin
{
	/// <summary>
	/// Tools > Standardize / Center Data: writes a copy of a data file with its variables
	/// standardized and/or its cases centered, the header and case IDs kept.
	/// </summary>
	public class FormFixData : Form
	{
		private System.Windows.Forms.Label lblDataFile;
		private System.Windows.Forms.TextBox textBoxDataFile;
		private System.Windows.Forms.Button btBrowseDataFile;
		private System.Windows.Forms.Label lblOutputFile;
		private System.Windows.Forms.TextBox textBoxOutputFile;
		private System.Windows.Forms.Button btBrowseOutputFile;
		private System.Windows.Forms.CheckBox ckStandardize;
		private System.Windows.Forms.CheckBox ckCenter;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The output name last proposed; a data file change replaces the output only while it is this.
		/// </summary>
		private string strProposedOutput = string.Empty;

		public FormFixData()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblDataFile = new System.Windows.Forms.Label();
			this.textBoxDataFile = new System.Windows.Forms.TextBox();
			this.btBrowseDataFile = new System.Windows.Forms.Button();
			this.lblOutputFile = new System.Windows.Forms.Label();
			this.textBoxOutputFile = new System.Windows.Forms.TextBox();
			this.btBrowseOutputFile = new System.Windows.Forms.Button();
			this.ckStandardize = new System.Windows.Forms.CheckBox();
			this.ckCenter = new System.Windows.Forms.CheckBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDataFile
			// 
			this.lblDataFile.Location = new System.Drawing.Point(8, 12);
			this.lblDataFile.Name = "lblDataFile";
			this.lblDataFile.Size = new System.Drawing.Size(80, 20);
			this.lblDataFile.Text = "Data file:";
			// 
			// textBoxDataFile
			// 
			this.textBoxDataFile.Location = new System.Drawing.Point(92, 10);
			this.textBoxDataFile.Name = "textBoxDataFile";
			this.textBoxDataFile.Size = new System.Drawing.Size(330, 20);
			this.textBoxDataFile.TabIndex = 0;
			this.textBoxDataFile.TextChanged += new System.EventHandler(this.textBoxDataFile_TextChanged);
			// 
			// btBrowseDataFile
			// 
			this.btBrowseDataFile.Location = new System.Drawing.Point(428, 8);
			this.btBrowseDataFile.Name = "btBrowseDataFile";
			this.btBrowseDataFile.Size = new System.Drawing.Size(72, 23);
			this.btBrowseDataFile.TabIndex = 1;
			this.btBrowseDataFile.Text = "Browse...";
			this.btBrowseDataFile.Click += new System.EventHandler(this.btBrowseDataFile_Click);
			// 
			// lblOutputFile
			// 
			this.lblOutputFile.Location = new System.Drawing.Point(8, 44);
			this.lblOutputFile.Name = "lblOutputFile";
			this.lblOutputFile.Size = new System.Drawing.Size(80, 20);
			this.lblOutputFile.Text = "Output file:";
			// 
			// textBoxOutputFile
			// 
			this.textBoxOutputFile.Location = new System.Drawing.Point(92, 42);
			this.textBoxOutputFile.Name = "textBoxOutputFile";
			this.textBoxOutputFile.Size = new System.Drawing.Size(330, 20);
			this.textBoxOutputFile.TabIndex = 2;
			// 
			// btBrowseOutputFile
			// 
			this.btBrowseOutputFile.Location = new System.Drawing.Point(428, 40);
			this.btBrowseOutputFile.Name = "btBrowseOutputFile";
			this.btBrowseOutputFile.Size = new System.Drawing.Size(72, 23);
			this.btBrowseOutputFile.TabIndex = 3;
			this.btBrowseOutputFile.Text = "Browse...";
			this.btBrowseOutputFile.Click += new System.EventHandler(this.btBrowseOutputFile_Click);
			// 
			// ckStandardize
			// 
			this.ckStandardize.Checked = true;
			this.ckStandardize.Location = new System.Drawing.Point(92, 74);
			this.ckStandardize.Name = "ckStandardize";
			this.ckStandardize.Size = new System.Drawing.Size(400, 20);
			this.ckStandardize.TabIndex = 4;
			this.ckStandardize.Text = "Standardize variables (mean 0, standard deviation 1)";
			// 
			// ckCenter
			// 
			this.ckCenter.Location = new System.Drawing.Point(92, 98);
			this.ckCenter.Name = "ckCenter";
			this.ckCenter.Size = new System.Drawing.Size(400, 20);
			this.ckCenter.TabIndex = 5;
			this.ckCenter.Text = "Center cases (each case less its own mean)";
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(348, 132);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 23);
			this.btOK.TabIndex = 6;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(428, 132);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 23);
			this.btCancel.TabIndex = 7;
			this.btCancel.Text = "Cancel";
			// 
			// FormFixData
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(508, 164);
			this.Controls.Add(this.lblDataFile);
			this.Controls.Add(this.textBoxDataFile);
			this.Controls.Add(this.btBrowseDataFile);
			this.Controls.Add(this.lblOutputFile);
			this.Controls.Add(this.textBoxOutputFile);
			this.Controls.Add(this.btBrowseOutputFile);
			this.Controls.Add(this.ckStandardize);
			this.Controls.Add(this.ckCenter);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormFixData";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Standardize / Center Data";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public string DataFile
		{
			set { textBoxDataFile.Text = value; }
		}

		/// <summary>
		/// Proposes "name_transformed.csv" beside the data file, unless an output was typed.
		/// </summary>
		private void textBoxDataFile_TextChanged(object sender, System.EventArgs e)
		{
			if (textBoxOutputFile.Text != strProposedOutput)
				return;
			string strData = textBoxDataFile.Text.Trim();
			// An empty data name clears the proposal. For example, "data\survey.csv" proposes
			// "data\survey_transformed.csv"; a null directory, as for a root path, is treated as
			// empty.
			strProposedOutput = strData.Length == 0 ? string.Empty : Path.Combine(Path.GetDirectoryName(strData) ?? string.Empty,
				Path.GetFileNameWithoutExtension(strData) + "_transformed" + Path.GetExtension(strData));
			textBoxOutputFile.Text = strProposedOutput;
		}

		private void btBrowseDataFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog oFileDialog = new OpenFileDialog();
			oFileDialog.Filter = ClusterProjectInfo.DataFileFilter;
			oFileDialog.CheckFileExists = true;
			oFileDialog.Title = "Choose the data file";
			if (oFileDialog.ShowDialog(this) == DialogResult.OK)
				textBoxDataFile.Text = oFileDialog.FileName;
		}

		private void btBrowseOutputFile_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog oFileDialog = new SaveFileDialog();
			oFileDialog.Filter = ClusterProjectInfo.DataFileFilter;
			oFileDialog.DefaultExt = "csv";
			oFileDialog.Title = "Write the transformed data to";
			if (oFileDialog.ShowDialog(this) == DialogResult.OK)
				textBoxOutputFile.Text = oFileDialog.FileName;
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			string strData = textBoxDataFile.Text.Trim();
			string strOutput = textBoxOutputFile.Text.Trim();
			string strProblem = null;
			// The checks run in order and only the first failing one is shown.
			if (!File.Exists(strData))
				strProblem = string.Format("The data file '{0}' does not exist.", strData);
			else if (strOutput.Length == 0)
				strProblem = "Choose the output file.";
			else if (Path.GetFullPath(strOutput) == Path.GetFullPath(strData))
				strProblem = "The output file must not be the data file.";
			else if (!ckStandardize.Checked && !ckCenter.Checked)
				strProblem = "Choose a transformation.";
			if (strProblem != null)
			{
				MessageBox.Show(this, strProblem, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			// Answering No to the replace question returns and leaves the dialog open with its
			// inputs.
			if (File.Exists(strOutput) && MessageBox.Show(this, string.Format("'{0}' exists.  Do you want to replace it?", strOutput),
				this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			try
			{
				this.Cursor = Cursors.WaitCursor;
				ClusterData data = ClusterData.Read(strData, ClusterApplication.AppSettings.CurrentCulture, null);
				// Any left-out case aborts before the transform, so no partial output is written;
				// the message lists those cases.
				if (data.LeftOut.Count > 0)
					throw new Exception(string.Format("These cases have a missing or non-numeric value: {0}.",
						string.Join(", ", data.LeftOut)));
				data.Transform(ckStandardize.Checked, ckCenter.Checked);
				data.Write(strOutput);
				// Setting DialogResult closes the modal dialog; this is reached only when Write
				// succeeds.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Restores the cursor whether the write succeeded or failed.
				this.Cursor = Cursors.Default;
			}
		}
	}
}
