/*
 * Hosts a settings panel for each of two cluster methods and radio buttons that choose which panel
 * is shown. Initialize must run before Load, because Load reads the saved method from the project
 * and checks the matching button. That button's CheckedChanged handler then shows its panel and
 * writes the method back to the project. Dirty state from method changes and from both panels is
 * combined with OR and re-raised through DirtyChanged.
 */
using System;
using System.Windows.Forms;
using SSI.Application;
using SSI.Data;
using SSI.Forms;

using ClusterWin.ClusterProject;

namespace ClusterWin
{
    public partial class EstimationSettingsView : UserControl
    {
        // Parent cluster project.
        private IClusterProject project = null;

        // Control form dirty or not
        private bool bIsDirty = false;

        /// <summary>
        /// Filled by reference from project.GetClusterMethod during Load.
        /// </summary>
        private ClusterMethod enumClusterDefault;

        // object raises an event this time
        public event DirtyEventHandler DirtyChanged;

        public ClusterMethod ClusterMethod
        {
            get 
            {
                if (this.rdKMeans.Checked)
                {
                    return ClusterMethod.KMeans;
                }
                else if (this.rdEnsemble.Checked)
                {
                    return ClusterMethod.Ensemble;
                }
                // Reached when neither button is checked, such as before Load runs or after
                // loading a method other than KMeans or Ensemble.
                return ClusterMethod.KMeans_MillerBlock;
            }
        }

        public EstimationSettingsView()
        {
            InitializeComponent();
        }

        public void Initialize(IClusterProject project)
        {
            this.project = project;

            this.ctrlKMeansSettings.Initialize(this.project);
            this.ctrlEnsembleSettings.Project = this.project;
        }

        private void EstimationSettingsView_Load(object sender, EventArgs e)
        {
            this.ctrlKMeansSettings.DirtyChanged += SubForm_DirtyChanged;
            this.ctrlEnsembleSettings.DirtyChanged += SubForm_DirtyChanged;

            if (this.project != null)
            {
                ClusterMethod clusterMethod = this.project.GetClusterMethod(ref enumClusterDefault);
                // Any other method leaves both buttons unchecked.
                switch (clusterMethod)
                {
                    case ClusterMethod.KMeans :
                        this.rdKMeans.Checked = true;
                        break;
                    case ClusterMethod.Ensemble :
                        this.rdEnsemble.Checked = true;
                        break;
                }
            }
        }

        private void rdKMeans_CheckedChanged(object sender, EventArgs e)
        {
            // Both handlers run on every switch, once for the unchecked button and once for the
            // checked one, but only the checked one writes to the project. The project must
            // already be set by Initialize.
            this.ctrlKMeansSettings.Visible = this.rdKMeans.Checked;
            this.ctrlEnsembleSettings.Visible = this.rdEnsemble.Checked;
            if (this.rdKMeans.Checked)
            {
                this.bIsDirty = this.bIsDirty | this.project.SetClusterMethod(ClusterMethod.KMeans);
                FireDirtyChanged();
            }
        }

        private void rdEnsemble_CheckedChanged(object sender, EventArgs e)
        {
            this.ctrlKMeansSettings.Visible = this.rdKMeans.Checked;
            this.ctrlEnsembleSettings.Visible = this.rdEnsemble.Checked;
            if (this.rdEnsemble.Checked)
            {
                bool bIsDirty = this.project.SetClusterMethod(ClusterMethod.Ensemble);
                this.bIsDirty = this.bIsDirty || bIsDirty; 
                FireDirtyChanged();
            }
        }

        private void SubForm_DirtyChanged(object sender, DirtyEventArgs e)
        {
            // The flag only ever gets ORed, so a not-dirty event cannot clear it once set.
            this.bIsDirty = this.bIsDirty | e.IsDirty;
            FireDirtyChanged();
        }

        private void FireDirtyChanged()
        {
            if (this.DirtyChanged != null)
            {
                // Sends the accumulated state, not just the latest change.
                this.DirtyChanged(this, (this.bIsDirty ? DirtyEventArgs.Dirty : DirtyEventArgs.NotDirty));
            }
        }


    }
}
