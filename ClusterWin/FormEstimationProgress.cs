/*
 * Acts as the status sink of a computation that runs on the UI thread. ShowProgress resets and
 * shows the window, AddMessage appends text and moves the bar, PumpCheckIsCanceled is polled for
 * the Cancel flag, HideProgress ends the run, and SetFinalReport replaces the text with a report
 * file. Each call pumps the message queue with DoEvents so the window stays responsive between
 * calls. bCanceled and bFinished link the button and the close event to that sequence.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace ClusterWin
{
	/// <summary>
	/// The window of a computation: its messages and progress while it runs, a Cancel button,
	/// then the report once the computation names it.
	/// </summary>
	public class FormEstimationProgress : Form, CoClusterEngineLib.IClusterStatus
	{
		private System.Windows.Forms.TextBox textBoxReport;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btCancel;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set by Cancel, read by PumpCheckIsCanceled, and reset by ShowProgress.
		/// </summary>
		private bool bCanceled;
		/// <summary>
		/// True once HideProgress has run: the button then closes the window.
		/// </summary>
		private bool bFinished = true;

		public FormEstimationProgress()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textBoxReport = new System.Windows.Forms.TextBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxReport
			// 
			this.textBoxReport.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.textBoxReport.Location = new System.Drawing.Point(8, 8);
			this.textBoxReport.Multiline = true;
			this.textBoxReport.Name = "textBoxReport";
			this.textBoxReport.ReadOnly = true;
			this.textBoxReport.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxReport.Size = new System.Drawing.Size(624, 380);
			this.textBoxReport.TabIndex = 0;
			this.textBoxReport.WordWrap = false;
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.progressBar.Location = new System.Drawing.Point(8, 398);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(536, 23);
			this.progressBar.TabIndex = 1;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btCancel.Location = new System.Drawing.Point(556, 398);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(76, 23);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// FormEstimationProgress
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(640, 430);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.textBoxReport);
			this.Name = "FormEstimationProgress";
			this.ShowIcon = false;
			this.Text = "Computation";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEstimationProgress_FormClosing);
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

		/// <summary>
		/// The font of the messages and the report.
		/// </summary>
		public Font DataFont
		{
			set { textBoxReport.Font = value; }
		}

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			// bFinished starts true, so before ShowProgress the button also just closes the
			// window.
			if (bFinished)
			{
				Close();
				return;
			}
			// Cancelling only raises the flag, which the computation sees at its next
			// PumpCheckIsCanceled. The disabled button blocks repeat clicks until HideProgress
			// enables it again.
			bCanceled = true;
			btCancel.Enabled = false;
		}

		/// <summary>
		/// Closing while the computation runs asks it to stop instead.
		/// </summary>
		private void FormEstimationProgress_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only UserClosing is turned into a cancel; other close reasons pass through.
			if (!bFinished && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				btCancel_Click(sender, e);
			}
		}

		#region Implementation of IClusterStatus
		public void SetParentWindow(int hWnd)
		{
			// hWnd is not used; the call only pumps messages.
			Application.DoEvents();
		}

		public void ShowProgress(string bstrTitle)
		{
			this.Text = bstrTitle;
			bCanceled = false;
			bFinished = false;
			textBoxReport.Clear();
			progressBar.Value = 0;
			progressBar.Visible = true;
			btCancel.Text = "Cancel";
			btCancel.Enabled = true;
			Show();
			Application.DoEvents();
		}

		public void AddMessage(string bstrText, double dProgress)
		{
			// "\r\n" is reduced first so the second Replace does not double it; "a\r\nb\nc"
			// becomes "a\nb\nc", and then each "\n" becomes Environment.NewLine.
			textBoxReport.AppendText(bstrText.Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
			// dProgress is a fraction scaled to a percent and clamped to 0..100; for example,
			// 0.456 gives 46, 1.2 gives 100, and -0.1 gives 0.
			progressBar.Value = Math.Max(0, Math.Min(100, (int)Math.Round(dProgress * 100.0)));
			Application.DoEvents();
		}

		public bool UserQuery(string bstrText)
		{
			return MessageBox.Show(this, bstrText, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public bool PumpCheckIsCanceled()
		{
			Application.DoEvents();
			return bCanceled;
		}

		public void PumpUntilClose()
		{
			// Returns once the window is closed or hidden; the 20 ms sleep stops the wait from
			// spinning the CPU.
			while (!IsDisposed && Visible)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// The computation has ended: the progress bar goes and Cancel becomes Close.
		/// </summary>
		public void HideProgress()
		{
			bFinished = true;
			progressBar.Visible = false;
			btCancel.Text = "Close";
			btCancel.Enabled = true;
			Application.DoEvents();
		}

		/// <summary>
		/// Shows the report file in place of the messages.
		/// </summary>
		public void SetFinalReport(string bstrReport)
		{
			// Any exception from ReadAllText reaches the caller.
			textBoxReport.Text = File.ReadAllText(bstrReport).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
			Application.DoEvents();
		}
		#endregion
	}
}
