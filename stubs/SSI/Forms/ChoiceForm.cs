// Stand-in for the maker's shared framework (SSI): asks the user to pick one of several options.
using System.Drawing;
using System.Windows.Forms;

namespace SSI.Forms
{
    public class ChoiceForm : Form
    {
        private readonly Label lblDescription = new Label();
        private readonly FlowLayoutPanel panelOptions = new FlowLayoutPanel();

        /// <summary>
        /// The index of the option clicked, or -1 when the window was closed without one.
        /// </summary>
        public int Choice { get; private set; } = -1;

        public string Caption { set { Text = value; } }
        public string Description { set { lblDescription.Text = value; } }

        public string[] Options
        {
            set
            {
                panelOptions.Controls.Clear();
                for (int i = 0; i < value.Length; i++)
                {
                    int iChoice = i;
                    Button bt = new Button { Text = value[i], AutoSize = true };
                    bt.Click += (s, e) => { Choice = iChoice; DialogResult = DialogResult.OK; };
                    panelOptions.Controls.Add(bt);
                }
            }
        }

        public ChoiceForm()
        {
            lblDescription.Dock = DockStyle.Fill;
            lblDescription.Padding = new Padding(8);
            panelOptions.Dock = DockStyle.Bottom;
            panelOptions.FlowDirection = FlowDirection.RightToLeft;
            panelOptions.Height = 40;
            Controls.Add(lblDescription);
            Controls.Add(panelOptions);
            ClientSize = new Size(420, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
