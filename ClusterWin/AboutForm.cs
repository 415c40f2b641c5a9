/*
 * A fixed-size dialog that shows the product name, three-part version and licence type taken from
 * ClusterApplication; its OK button closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ClusterWin
{
    /// <summary>
    /// Names the product, its version and the licence it runs under.
    /// </summary>
    public class AboutForm : Form
    {
        private Label lblProduct;
        private Label lblLicense;
        private Button btOK;

        public AboutForm()
        {
            InitializeComponent();
            // ToString(3) gives major.minor.build and leaves out the revision.
            lblProduct.Text = string.Format("{0}\nVersion {1}", ClusterApplication.ProductName,
                ClusterApplication.ProductVersion.ToString(3));
            lblLicense.Text = string.Format("Licence: {0}", ClusterApplication.LicenseInfo.LicenseType);
        }

        private void InitializeComponent()
        {
            this.lblProduct = new Label();
            this.lblLicense = new Label();
            this.btOK = new Button();
            this.lblProduct.Location = new Point(12, 12);
            this.lblProduct.Size = new Size(300, 40);
            this.lblLicense.Location = new Point(12, 56);
            this.lblLicense.Size = new Size(300, 20);
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(240, 84);
            this.btOK.Size = new Size(72, 23);
            this.btOK.Text = "OK";
            this.AcceptButton = this.btOK;
            this.ClientSize = new Size(324, 118);
            this.Controls.AddRange(new Control[] { this.lblProduct, this.lblLicense, this.btOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
        }
    }
}
