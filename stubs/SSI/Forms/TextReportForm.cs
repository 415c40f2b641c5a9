// Stand-in for the maker's shared framework (SSI): a window that shows a text report.
using System.Drawing;
using System.Windows.Forms;

namespace SSI.Forms
{
    public class TextReportForm : Form
    {
        private readonly TextBox textReport = new TextBox();

        /// <summary>
        /// The report body; the caption is Title.
        /// </summary>
        public new string Text
        {
            get { return textReport.Text; }
            set { textReport.Text = value; }
        }

        public string Title
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        public Font ReportFont { set { textReport.Font = value; } }

        public TextReportForm()
        {
            textReport.Multiline = true;
            textReport.ReadOnly = true;
            textReport.ScrollBars = ScrollBars.Both;
            textReport.WordWrap = false;
            textReport.Dock = DockStyle.Fill;
            Controls.Add(textReport);
            ClientSize = new Size(640, 480);
        }
    }
}
