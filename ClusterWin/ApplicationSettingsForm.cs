#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

using SSI.Application;
using SSI.Forms;
using SSI;

#endregion

namespace ClusterWin
{
	/// <summary>
	/// Settings form for persistent application settings. 
	/// </summary>
	public partial class ApplicationSettingsForm : System.Windows.Forms.Form
	{
		#region Private Variables

		/// <summary>
		/// Manual size in MBytes. No control is bound to it; it is changed only through the Custom
		/// dialog and saved to AppSettings only on OK.
		/// </summary>
		int
			iFileSize;

		#endregion

		#region  Private Properties

		/// <summary>
		/// Gets/sets the default folder for new projects.
		/// </summary>
		private string ProjectFolder
		{
			get { return textBoxProjectFolder.Text.Trim(); }
			set { textBoxProjectFolder.Text = value.Trim(); }
		}

		/// <summary>
		/// Gets/sets the data file editor font.
		/// </summary>
		private Font DataEditorFont
		{
			get { return viewFontSelector.Font; }
			set { viewFontSelector.Font = value; }
		}

		/// <summary>
		/// Gets/sets the use of group mean estimates.
		/// </summary>
		private bool GROUP
		{
			get { return ckGROUP.Checked; }
			set { ckGROUP.Checked = value; }
		}

		/// <summary>
		/// Gets/sets the use of group membership file creation.
		/// </summary>
		private bool ID
		{
			get { return ckID.Checked; }
			set { ckID.Checked = value; }
		}

		/// <summary>
		/// Gets/sets the use of computation history file creation.
		/// </summary>
		private bool LOG
		{
			get { return ckLOG.Checked; }
			set { ckLOG.Checked = value; }
		}

		/// <summary>
		/// Gets/sets the use of ensemble solution file creation.
		/// </summary>
		private bool ENSEMBLE
		{
			get { return ckEnsemble.Checked; }
			set { ckEnsemble.Checked = value; }
		}

		/// <summary>
		/// Gets/sets whether sorted deviations should be shown.
		/// </summary>
		private bool ShowSortedDeviations
		{
			get { return ckShowSortedDeviations.Checked; }
			set { ckShowSortedDeviations.Checked = value; }
		}

		/// <summary>
		/// Gets/sets whether all solutions should be tabulated.
		/// </summary>
		private bool TabulateAllSolutions
		{
			get { return ckTabulateAllSolutions.Checked; }
			set { ckTabulateAllSolutions.Checked = value; }
		}

		/// <summary>
		/// Gets/sets the current memory management scheme.
		/// </summary>
		private MemoryManagementScheme MemScheme
		{
			get { return ckAutoMemManagement.Checked ? MemoryManagementScheme.Automatic : MemoryManagementScheme.Manual; }
			set
			{
				// CheckedChanged fires only when Checked actually changes. The designer starts the
				// box checked, so loading Automatic raises no event.
				ckAutoMemManagement.Checked = value == MemoryManagementScheme.Automatic;
				// Syncs the button here as well, so it is right even when the handler did not run.
				btManMemMangement.Enabled = !ckAutoMemManagement.Checked;
			}
		}

		/// <summary>
		/// Gets/sets the size (in MBytes) to use when operating in manual memory management mode.
		/// </summary>
		private int FileSize
		{
			get { return iFileSize; }
			set { iFileSize = value; }
		}

		/// <summary>
		/// Gets/sets the selected startup option.
		/// </summary>
		private StartupOption StartupOption
		{
			// Assumes an item is selected; a null SelectedValue cannot be unboxed to the enum.
			get { return (StartupOption)cbStartupOption.SelectedValue; }
			set { cbStartupOption.SelectedValue = value; }
		}
		
		/// <summary>
		/// Gets/sets the selected web update check option.
		/// </summary>
		private WebUpdateCheckOptions UpdateCheckOption
		{
			get { return viewUpdateCheckOption.Option; }
			set { viewUpdateCheckOption.Option = value; }
		}

		#endregion

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public ApplicationSettingsForm()
		{
			InitializeComponent();

			// The items are added here so that the StartupOption setter in Load has values to
			// select.
			ComboBoxHelper<StartupOption>.CreateHelpers(ref cbStartupOption, EnumerationExtensions.GetValues<StartupOption>());
		}

		/// <summary>
		/// Initializes the form when it is loaded.
		/// </summary>
		private void ApplicationSettingsForm_Load(object sender, System.EventArgs e)
		{
			this.ProjectFolder = ClusterApplication.AppSettings.ProjectFolder;
			this.DataEditorFont = ClusterApplication.AppSettings.DataEditorFont;

			// These keys must match the ones written in btOK_Click.
			this.GROUP = ClusterApplication.AppSettings.GetFileOption("GROUP");
			this.ID = ClusterApplication.AppSettings.GetFileOption("ID");
			this.LOG = ClusterApplication.AppSettings.GetFileOption("LOG");
			this.ENSEMBLE = ClusterApplication.AppSettings.GetFileOption("ENSEMBLE");

			this.pickLocale.CurrentCulture = ClusterApplication.AppSettings.CurrentCulture;
			this.ShowSortedDeviations = ClusterApplication.AppSettings.ShowSortedDeviations;
			this.TabulateAllSolutions = ClusterApplication.AppSettings.TabulateAllSolutions;

			this.MemScheme = ClusterApplication.AppSettings.MemoryScheme;
			// Only the first entry of the manual size list is used. btOK_Click writes it back as a
			// one-element array.
			FileSize = ClusterApplication.AppSettings.GetManualSizes(ClusterApplication.AppSettings.ManualSizeList)[0];

			this.StartupOption = ClusterApplication.AppSettings.StartupOption;
			this.UpdateCheckOption = ClusterApplication.AppSettings.UpdateCheckOption;
		}

		private void btBrowseProjectFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Stored as picked; ProjectFolder trims it when read.
				textBoxProjectFolder.Text = dlg.SelectedPath;
			}
		}

		private void ckAutoMemManagement_CheckedChanged(object sender, System.EventArgs e)
		{
			btManMemMangement.Enabled = !ckAutoMemManagement.Checked;
		}

		private void btManMemMangement_Click(object sender, System.EventArgs e)
		{
            FormMemoryThrottle dlg = new FormMemoryThrottle();
			// The dialog starts from the current size. On Cancel the previous size is kept.
			dlg.FileSize = iFileSize;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				iFileSize = dlg.FileSize;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// All values are written to AppSettings only here. Cancel leaves AppSettings untouched,
		/// including a size picked with Custom.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			ClusterApplication.AppSettings.ProjectFolder = this.ProjectFolder;
			ClusterApplication.AppSettings.DataEditorFont = this.DataEditorFont;

			ClusterApplication.AppSettings.SetFileOption("GROUP", this.GROUP);
			ClusterApplication.AppSettings.SetFileOption("ID", this.ID);
			ClusterApplication.AppSettings.SetFileOption("LOG", this.LOG);
			ClusterApplication.AppSettings.SetFileOption("ENSEMBLE", this.ENSEMBLE);

			ClusterApplication.AppSettings.CurrentCulture = this.pickLocale.CurrentCulture;
			ClusterApplication.AppSettings.ShowSortedDeviations = this.ShowSortedDeviations;
			ClusterApplication.AppSettings.TabulateAllSolutions = this.TabulateAllSolutions;

			ClusterApplication.AppSettings.MemoryScheme = this.MemScheme;
			ClusterApplication.AppSettings.SetManualSizes(ClusterApplication.AppSettings.ManualSizeList, new int[]{this.FileSize});

			ClusterApplication.AppSettings.StartupOption = this.StartupOption;
			ClusterApplication.AppSettings.UpdateCheckOption = this.UpdateCheckOption;

			// Setting DialogResult closes the modal form.
			this.DialogResult = DialogResult.OK;
		}

		private void btCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void ApplicationSettingsForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClusterApplication.ShowHelpTopic( this, "Introduction" );
		}
	}
}
