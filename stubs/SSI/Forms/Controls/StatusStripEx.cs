// Stand-in for the maker's shared framework (SSI): a status bar with a message and a progress bar.
using System.Windows.Forms;
using SSI.Application;

namespace SSI.Forms.Controls
{
    public class StatusStripEx : StatusStrip, IStatus, IProgressMeter
    {
        private readonly ToolStripStatusLabel labelMessage = new ToolStripStatusLabel();
        private readonly ToolStripProgressBar progressBar = new ToolStripProgressBar();
        private string strDefaultMessage = string.Empty;

        public StatusStripEx()
        {
            labelMessage.Spring = true;
            labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            progressBar.Visible = false;
            Items.Add(labelMessage);
            Items.Add(progressBar);
        }

        public string DefaultMessage
        {
            get { return strDefaultMessage; }
            set
            {
                strDefaultMessage = value;
                labelMessage.Text = value;
            }
        }

        public void SetStatusMessage(string bstrMsg) { SetMessage(bstrMsg); }
        public void SetDefaultMessage(string strMsg) { DefaultMessage = strMsg; }

        public void SetMessage(string strMsg)
        {
            labelMessage.Text = strMsg;
            Refresh();
        }

        public void SetMessage(string strFormat, params object[] oParams) { SetMessage(string.Format(strFormat, oParams)); }
        public string GetMessage() { return labelMessage.Text; }
        public void RestoreDefaultMessage() { SetMessage(strDefaultMessage); }

        public void Begin()
        {
            progressBar.Value = progressBar.Minimum;
            progressBar.Visible = true;
        }

        public void End() { progressBar.Visible = false; }
        public void EnableVisualProgress(bool bEnable) { progressBar.Visible = bEnable; }
        public bool EnableCancel(bool bEnable) { return false; }
        public void SetParameters(int iMin, int iMax) { SetParameters(iMin, iMax, 1); }

        public void SetParameters(int iMin, int iMax, int iIncrement)
        {
            progressBar.Minimum = iMin;
            progressBar.Maximum = iMax;
            progressBar.Step = iIncrement;
        }

        /// <summary>
        /// A position past the maximum raises the maximum, so a reader that does not know its
        /// length still shows movement.
        /// </summary>
        public void SetPosition(int iPosition)
        {
            if (iPosition > progressBar.Maximum)
                progressBar.Maximum = iPosition * 2;
            progressBar.Value = System.Math.Max(progressBar.Minimum, iPosition);
        }

        public void SetPosition(int iPosition, string strMsg)
        {
            SetPosition(iPosition);
            if (!string.IsNullOrEmpty(strMsg))
                labelMessage.Text = strMsg;
        }

        public void IncrementPosition() { SetPosition(progressBar.Value + progressBar.Step); }
        public void IncrementPosition(string strMsg) { SetPosition(progressBar.Value + progressBar.Step, strMsg); }
        public bool CheckForCancel() { return false; }
    }
}
