/*
 * Runs a list of cluster project files through estimation one after another, on the UI thread, and
 * shows each file's state in a two-column list. Rows are added through a file dialog and removed
 * one at a time. Compute calls EstimateProject for each row, passing this form as both status and
 * progress sink. While a project runs, iCurrentRunningItem holds its row index, so status
 * callbacks write into that row's Status column. AddMessage collects text in strbLog, which
 * SetFinalReport appends to the report file. Most other callbacks only call Application.DoEvents
 * to keep the window responsive.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace ClusterWin
{
	/// <summary>
	/// Summary description for FormBatchEstimation.
	/// </summary>
	public class FormBatchEstimation : System.Windows.Forms.Form, CoClusterEngineLib.IClusterStatus, CoClusterEngineLib.IProgressWindow, SSI.Application.IStatus, SSI.Application.IProgressMeter
	{
		private System.Windows.Forms.Button btClose;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Button btRemove;
		private System.Windows.Forms.Button btExecute;
		private System.Windows.Forms.ListView listViewBatch;
		private System.Windows.Forms.ColumnHeader columnHeaderFile;
		private System.Windows.Forms.ColumnHeader columnHeaderStatus;
		private ApplicationSettings oAppSettings;
		/// <summary>
		/// Row index of the project being estimated, or -1 when idle; every callback that writes to
		/// the list checks for -1 first.
		/// </summary>
		private int iCurrentRunningItem = -1;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Collects AddMessage text from the project being run; SetFinalReport writes it to that
		/// project's report.
		/// </summary>
		private StringBuilder strbLog = new StringBuilder();

		/// <summary>
		/// The settings supply the initial folder for the file dialog and are passed on to each
		/// estimation.
		/// </summary>
		public FormBatchEstimation(ApplicationSettings oAppSettings)
		{
			InitializeComponent();
			this.oAppSettings = oAppSettings;
		}

		private void InitializeComponent()
		{
			this.btClose = new System.Windows.Forms.Button();
			this.btAdd = new System.Windows.Forms.Button();
			this.btRemove = new System.Windows.Forms.Button();
			this.btExecute = new System.Windows.Forms.Button();
			this.listViewBatch = new System.Windows.Forms.ListView();
			this.columnHeaderFile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// btClose
			// 
			this.btClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btClose.Location = new System.Drawing.Point(694, 532);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(72, 23);
			this.btClose.TabIndex = 0;
			this.btClose.Text = "Close";
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btAdd
			// 
			this.btAdd.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btAdd.Location = new System.Drawing.Point(8, 532);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(64, 23);
			this.btAdd.TabIndex = 1;
			this.btAdd.Text = "Add...";
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btRemove
			// 
			this.btRemove.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btRemove.Location = new System.Drawing.Point(80, 532);
			this.btRemove.Name = "btRemove";
			this.btRemove.Size = new System.Drawing.Size(64, 23);
			this.btRemove.TabIndex = 2;
			this.btRemove.Text = "Remove";
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// btExecute
			// 
			this.btExecute.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btExecute.Location = new System.Drawing.Point(152, 532);
			this.btExecute.Name = "btExecute";
			this.btExecute.Size = new System.Drawing.Size(64, 23);
			this.btExecute.TabIndex = 3;
			this.btExecute.Text = "Compute";
			this.btExecute.Click += new System.EventHandler(this.btExecute_Click);
			// 
			// listViewBatch
			// 
			this.listViewBatch.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.listViewBatch.AutoArrange = false;
			this.listViewBatch.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeaderFile,
																							this.columnHeaderStatus});
			this.listViewBatch.FullRowSelect = true;
			this.listViewBatch.LabelWrap = false;
			this.listViewBatch.Location = new System.Drawing.Point(8, 8);
			this.listViewBatch.MultiSelect = false;
			this.listViewBatch.Name = "listViewBatch";
			this.listViewBatch.Size = new System.Drawing.Size(766, 516);
			this.listViewBatch.TabIndex = 4;
			this.listViewBatch.UseCompatibleStateImageBehavior = false;
			this.listViewBatch.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderFile
			// 
			this.columnHeaderFile.Text = "Project";
			this.columnHeaderFile.Width = 500;
			// 
			// columnHeaderStatus
			// 
			this.columnHeaderStatus.Text = "Status";
			this.columnHeaderStatus.Width = 250;
			// 
			// FormBatchEstimation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(784, 564);
			this.Controls.Add(this.listViewBatch);
			this.Controls.Add(this.btExecute);
			this.Controls.Add(this.btRemove);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.btClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormBatchEstimation";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Batch Computation";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormBatchEstimation_HelpRequested);
			this.ResumeLayout(false);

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

		/// <summary>
		/// Each chosen file becomes a new row with status "Ready"; files already in the list are
		/// added again, not skipped.
		/// </summary>
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog	oOpenFileDialog = new OpenFileDialog();
			oOpenFileDialog.Filter = ClusterProject.ClusterProjectInfo.FileFilter;
			oOpenFileDialog.CheckFileExists= true;
			oOpenFileDialog.AddExtension = true;
			oOpenFileDialog.DefaultExt = "ccea";
			oOpenFileDialog.InitialDirectory = oAppSettings.ProjectFolder;
			oOpenFileDialog.RestoreDirectory = true;
			oOpenFileDialog.Title = "Browse to the location of the project(s)";
			oOpenFileDialog.Multiselect = true;

			if ( oOpenFileDialog.ShowDialog() == DialogResult.OK  )
			{
				foreach (string strFileName in oOpenFileDialog.FileNames)
				{
					ListViewItem	lstItem = new ListViewItem( new string[] {strFileName, "Ready"});

					listViewBatch.Items.Add(lstItem);
				}
			}
		}

		/// <summary>
		/// MultiSelect is off, so only the first selected index matters; with nothing selected the
		/// button just beeps.
		/// </summary>
		private void btRemove_Click(object sender, System.EventArgs e)
		{
			if (listViewBatch.SelectedIndices.Count > 0)
			{
				if ( MessageBox.Show("Are you sure you want to remove the selected Project from the list?", "Remove Project",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					listViewBatch.Items.RemoveAt(listViewBatch.SelectedIndices[0]);
				}
			}
			else
			{
				System.Media.SystemSounds.Beep.Play();
			}
		}

		/// <summary>
		/// Does nothing but beep on an empty list. Otherwise it disables all buttons because
		/// DoEvents pumps messages during estimation, and a click on Remove or Add would shift the
		/// rows that the loop indexes by i.
		/// </summary>
		private void btExecute_Click(object sender, System.EventArgs e)
		{
			if (listViewBatch.Items.Count > 0)
			{
				this.Cursor = Cursors.WaitCursor;
				btAdd.Enabled = false;
				btRemove.Enabled = false;
				btExecute.Enabled = false;
				btClose.Enabled = false;
				for (int i=0; i<listViewBatch.Items.Count; i++)
				{
					listViewBatch.Items[i].SubItems[1].Text = "Running";
					iCurrentRunningItem = i;
					// Clearing the log per project means each report receives only its own
					// project's messages.
					strbLog.Length = 0;
					this.Cursor = Cursors.WaitCursor;
					if (ClusterProject.ClusterProjectEstimation.EstimateProject(listViewBatch.Items[i].SubItems[0].Text, new ClusterProjectLock(), 
						ClusterApplication.LicenseInfo, ClusterApplication.AppSettings.ShowSortedDeviations,
						ClusterApplication.AppSettings.TabulateAllSolutions, this, this, oAppSettings))
						listViewBatch.Items[i].SubItems[1].Text = "Success";
					else
					{
						// The Status cell still holds the last message a callback wrote, so a last
						// status of X becomes "Failed (X)".
						listViewBatch.Items[i].SubItems[1].Text = string.Format("Failed ({0})", listViewBatch.Items[i].SubItems[1].Text);
					}
				}
				// Reset to -1 so callbacks made after the loop no longer write into a row.
				iCurrentRunningItem = -1;
				btAdd.Enabled = true;
				btRemove.Enabled = true;
				btExecute.Enabled = true;
				btClose.Enabled = true;
				this.Cursor = Cursors.Default;
			}
			else
			{
				System.Media.SystemSounds.Beep.Play();
			}

		}

		private void btClose_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the form when it is shown modally.
			this.DialogResult = DialogResult.OK;
		}

		#region Implementation of IClusterStatus
		public void SetParentWindow(int hWnd)
		{
			Application.DoEvents();
		}

		public void ShowProgress(string bstrTitle)
		{
			Application.DoEvents();
		}

		/// <summary>
		/// The progress value is ignored; only the text is kept, with no separator added between
		/// messages.
		/// </summary>
		public void AddMessage(string bstrText, double dProgress)
		{
			strbLog.Append(bstrText);
			Application.DoEvents();
		}

		/// <summary>
		/// Always answers yes, so any question asked during estimation is accepted without showing
		/// it to the user.
		/// </summary>
		public bool UserQuery(string bstrText)
		{
			Application.DoEvents();
			return true;
		}

		/// <summary>
		/// Always reports not cancelled, so a batch runs through every row once started.
		/// </summary>
		public bool PumpCheckIsCanceled()
		{
			Application.DoEvents();
			return false;
		}

		public void PumpUntilClose()
		{
			Application.DoEvents();
		}

		public void HideProgress()
		{
			Application.DoEvents();
		}

		/// <summary>
		/// Opens the report in append mode as UTF-8, converts each "\n" in the log to "\r\n", and
		/// ends with a dashed separator line.
		/// </summary>
		public void SetFinalReport(string bstrReport)
		{
			StreamWriter olog = new StreamWriter(bstrReport, true, Encoding.UTF8);
			olog.WriteLine(strbLog.ToString().Replace("\n", "\r\n"));
			olog.WriteLine("\r\n--------------------------------------------------------------------------------");
			olog.Close();
		}

		#endregion

		#region Implementation of IStatus
		/// <summary>
		/// The status text replaces the current row's Status cell, which is the text a later
		/// failure is wrapped in.
		/// </summary>
		public void SetStatusMessage(string bstrMsg)
		{
			if (iCurrentRunningItem != -1)
				listViewBatch.Items[iCurrentRunningItem].SubItems[1].Text = bstrMsg;
			Application.DoEvents();
		}
		public void SetDefaultMessage(string strMsg)
		{
			Application.DoEvents();
		}
		public void SetMessage(string strMsg)
		{
			if (iCurrentRunningItem != -1)
				listViewBatch.Items[iCurrentRunningItem].SubItems[1].Text = strMsg;
			Application.DoEvents();
		}
		/// <summary>
		/// Formats with string.Format, so a format string whose placeholders don't match the
		/// arguments throws here.
		/// </summary>
		public void SetMessage(string strFormat, params object[] oParams)
		{
			SetMessage(string.Format(strFormat, oParams));
		}
		/// <summary>
		/// Pumps messages first, then returns the current row's status, or an empty string when
		/// idle.
		/// </summary>
		public string GetMessage()
		{
			Application.DoEvents();
			if (iCurrentRunningItem != -1)
				return listViewBatch.Items[iCurrentRunningItem].SubItems[1].Text;
			else 
				return string.Empty;
		}
		public void RestoreDefaultMessage()
		{
			Application.DoEvents();
		}
		#endregion

		#region Implementation of IProgressMeter
		public void Begin()
		{
			Application.DoEvents();
		}
		public void End()
		{
			Application.DoEvents();
		}
		public void EnableVisualProgress(bool bEnable)
		{
			Application.DoEvents();
		}
		public bool EnableCancel(bool bEnable)
		{
			Application.DoEvents();
			return true;
		}
		public void SetParameters(int iMin, int iMax)
		{
			Application.DoEvents();
		}
		public void SetParameters(int iMin, int iMax, int iIncrement)
		{
			Application.DoEvents();
		}
		public void SetPosition(int iPosition)
		{
			Application.DoEvents();
		}
		/// <summary>
		/// The position is ignored; only the message reaches the Status column.
		/// </summary>
		public void SetPosition(int iPosition, string strMsg)
		{
			if (iCurrentRunningItem != -1)
				listViewBatch.Items[iCurrentRunningItem].SubItems[1].Text = strMsg;
			Application.DoEvents();
		}
		public void IncrementPosition()
		{
			Application.DoEvents();
		}
		public void IncrementPosition(string strMsg)
		{
			if (iCurrentRunningItem != -1)
				listViewBatch.Items[iCurrentRunningItem].SubItems[1].Text = strMsg;
			Application.DoEvents();
		}
		/// <summary>
		/// Unlike the other callbacks, this one pumps no messages and never reports a cancel.
		/// </summary>
		public bool CheckForCancel()
		{
			return false;
		}
		#endregion

		private void FormBatchEstimation_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClusterApplication.ShowHelpTopic(this, "HID_BatchProcessing");		
		}
	}
}
