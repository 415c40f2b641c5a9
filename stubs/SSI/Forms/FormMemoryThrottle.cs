// Stand-in for the maker's shared framework (SSI): the dialog that sets the manual memory size.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SSI.Forms
{
    /// <summary>
    /// Dialog whose FileSize reads and sets bytes through a box in whole MB, clamped to 1 to 2047
    /// MB on set; for example, 3,000,000 bytes shows as 2.
    /// </summary>
    public class FormMemoryThrottle : Form
    {
        private readonly NumericUpDown numSize = new NumericUpDown();

        /// <summary>
        /// The size in bytes; the dialog shows it in MB.
        /// </summary>
        public int FileSize
        {
            get { return (int)numSize.Value * 1024 * 1024; }
            set { numSize.Value = Math.Max(numSize.Minimum, Math.Min(numSize.Maximum, value / (1024 * 1024))); }
        }

        public FormMemoryThrottle()
        {
            Label lbl = new Label { Text = "Memory to use for data (MB):", Location = new Point(12, 16), AutoSize = true };
            numSize.Location = new Point(200, 12);
            numSize.Width = 90;
            numSize.Minimum = 1;
            numSize.Maximum = 2047;
            Button btOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(140, 50) };
            Button btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(222, 50) };
            Controls.AddRange(new Control[] { lbl, numSize, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
            Text = "Memory Usage";
            ClientSize = new Size(310, 86);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
