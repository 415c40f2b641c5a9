/*
 * A WinForms user control that edits a cluster project's settings: the minimum and maximum number
 * of groups, the standardize and center flags, the random seed, and either a list of ensemble runs
 * or a custom ensemble file. Load reads each value from IClusterProject into the controls. Each
 * control's change handler writes its new value straight back through the matching Set call, ORs
 * that call's result into bIsDirty and raises DirtyChanged. Runs are added, edited and removed
 * through FormAddEnsembleRun and the project. PopulateEnsembleRuns then rebuilds the list view
 * from the project, so the list row index equals the project run index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SSI.Forms;
using SSI.Data;
using SSI.Application;
using ClusterWin.ClusterProject;

namespace ClusterWin
{
	/// <summary>
	/// This control gets displayed on the project explorer settings tab.  It is used to control the number
	/// of clusters that will be estimated in a project.
	/// </summary>
	public class CtrlEnsembleSettings : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised after every edit, carrying Dirty or NotDirty according to bIsDirty; the host uses
		/// it to track unsaved changes.
		/// </summary>
		public event DirtyEventHandler DirtyChanged;

		private System.Windows.Forms.Label lblRandomSeed;
		private System.Windows.Forms.TextBox textBoxRandomSeed;

		private System.ComponentModel.IContainer components;
		private CtrlListViewEx lvEnsemble;
		private System.Windows.Forms.ColumnHeader columnHeaderMethod;
		private System.Windows.Forms.ColumnHeader columnHeaderNumGroups;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Button btRemove;
		private System.Windows.Forms.GroupBox groupBoxData;
		private System.Windows.Forms.CheckBox ckCenter;
		private System.Windows.Forms.CheckBox ckStandardize;
		private System.Windows.Forms.GroupBox groupBoxDefaults;
		private System.Windows.Forms.Button btRestoreDefaults;
		private System.Windows.Forms.GroupBox groupBoxEnsemble;
		private System.Windows.Forms.CheckBox ckCustomEnsemble;
		private System.Windows.Forms.GroupBox groupBoxSolutionsSettings;
		private System.Windows.Forms.Label lblMaxGroups;
		private System.Windows.Forms.Label lblMinGroups;
		private System.Windows.Forms.TextBox textBoxMaxGroups;
		private System.Windows.Forms.TextBox textBoxMinGroups;
		private System.Windows.Forms.Button btBrowseCustomEnsemble;
		private System.Windows.Forms.TextBox txtCustomEnsemble;
		/// <summary>
		/// The extenders attach per-textbox properties (Default, Min, Max, AllowDecimal and so on),
		/// read and written through the indexer with the textbox as key.
		/// </summary>
		private SSI.Forms.FileNameTextBoxExtender fileNameTextBoxExtender;
		private SSI.Forms.NumericTextBoxExtender numericTextBoxExtender;

		/// <summary>
		/// Every handler dereferences this without a check, so Project must be assigned before the
		/// control loads or any control value changes.
		/// </summary>
		private IClusterProject IProject = null;
		public IClusterProject Project { set { IProject = value; } }
		/// <summary>
		/// Only ever ORed with Set results and never cleared in this class, so once any Set call
		/// returns true the control reports Dirty from then on.
		/// </summary>
		private bool bIsDirty = false;
		/// <summary>
		/// These four hold the last values confirmed in the Add or Edit dialog and seed the next
		/// Add dialog; the initial values apply until the first OK.
		/// </summary>
		private int    iRunNumGroups = 2;			// Default value
		private ClusterMethod enumRunMethod = ClusterMethod.KMeans;			// Default value
		private StartingStrategy enumRunStart = StartingStrategy.KMeansDistance;	// Default value
		private HierarchicalLinkageMethod enumRunLinkage = HierarchicalLinkageMethod.Average;	// Default value

		// these are the default values
		private bool bStandardizeDefault = true;
		/// <summary>
		/// These three defaults receive the project's defaults through the ref arguments in Load,
		/// and Restore defaults reads them back.
		/// </summary>
		private bool bCenterDefault = true;
		private bool bUseCustomEnsembleFileDefault = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public CtrlEnsembleSettings()
		{            
			// InitializeComponent wires both Load and VisibleChanged to CtrlEnsembleSettings_Load,
			// so every value is reread from the project each time visibility changes.
			InitializeComponent();
		}

		/// <summary>
		/// When the control loads, initialize all values based on the current project settings
		/// </summary>
		private void CtrlEnsembleSettings_Load(object sender, System.EventArgs e)
		{
			// Without a project, nothing is loaded and the controls keep their designer state.
			if (IProject != null)
			{
				// These locals are reused by each Get call through ref, for min groups, max groups
				// and the random seed.
				int iValue = 0, iDefault = 0, iMin = 0, iMax = 0;
				IProject.GetMinGroups(ref iValue, ref iDefault, ref iMin, ref iMax);
				// Setting the text raises textBoxMinGroups_TextChanged, so the value is written
				// back to the project before the extender's Default, Min and Max are assigned.
				SetTextBoxExtenderProperties(textBoxMinGroups, iValue, iDefault, iMin, iMax);

				IProject.GetMaxGroups(ref iValue, ref iDefault, ref iMin, ref iMax);
				SetTextBoxExtenderProperties(textBoxMaxGroups, iValue, iDefault, iMin, iMax);

				bool bValue = true;
				// bStandardizeDefault is refreshed here, which is where Restore defaults gets its
				// value.
				IProject.GetStandardize(ref bValue, ref bStandardizeDefault);
				ckStandardize.Checked = bValue;

				IProject.GetCenter(ref bValue, ref bCenterDefault);
				ckCenter.Checked = bValue;

				IProject.GetUseCustomEnsembleFile(ref bValue, ref bUseCustomEnsembleFileDefault);
				ckCustomEnsemble.Checked = bValue;
				// The enable states are set here as well, because assigning Checked its current
				// value raises no CheckedChanged, so the handler's toggling would not run.
				txtCustomEnsemble.Enabled = ckCustomEnsemble.Checked;
				btBrowseCustomEnsemble.Enabled = ckCustomEnsemble.Checked;
				lvEnsemble.Enabled = !ckCustomEnsemble.Checked;
				btAdd.Enabled = !ckCustomEnsemble.Checked;
				btRemove.Enabled = !ckCustomEnsemble.Checked;

				// Assigning the text raises txtCustomEnsemble_TextChanged, which passes the same
				// path back to SetCustomEnsembleFile.
				txtCustomEnsemble.Text = IProject.GetCustomEnsembleFile();

				PopulateEnsembleRuns();

				// set up the textbox extender control for the random seed
				IProject.GetRandomSeed(ref iValue, ref iDefault, ref iMin, ref iMax);
				SetTextBoxExtenderProperties(textBoxRandomSeed, iValue, iDefault, iMin, iMax);
			}
		}

		/// <summary>
		/// If the user presses 'restore defaults' set all of the settings back to the default values
		/// </summary>
		private void btRestoreDefaults_Click(object sender, System.EventArgs e)
		{
			// Answering No returns with every setting untouched.
			if (MessageBox.Show("Restoring the default settings will replace your current settings.  Do you want to continue?",
				"Restore Defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			// The extender's Default was set in Load from the project; if Load never ran, it is
			// the designer value of 2 (5 for the maximum). Changing the text goes through the
			// TextChanged handlers, which update the project.
			SetTextBoxString(textBoxMinGroups, numericTextBoxExtender[textBoxMinGroups].Default);
			SetTextBoxString(textBoxMaxGroups, numericTextBoxExtender[textBoxMaxGroups].Default);
			ckStandardize.Checked = bStandardizeDefault;
			ckCenter.Checked = bCenterDefault;
			// This raises ckCustomEnsemble_CheckedChanged when the state changes, which also
			// toggles the controls. The file path and the ensemble runs are not reset here.
			ckCustomEnsemble.Checked = bUseCustomEnsembleFileDefault;
			SetTextBoxString(textBoxRandomSeed, numericTextBoxExtender[textBoxRandomSeed].Default);
		}

		#region CtrlEnsembleSettings TextBox Events
		/// <summary>
		/// Minimum number of clusters
		/// </summary>
		private void textBoxMinGroups_TextChanged(object sender, System.EventArgs e)
		{
            // Every text change, including each keystroke, converts the text with a fallback of 0
            // and sends it to the project at once.
            bIsDirty |= IProject.SetMinGroups(SafeConvert.ToInt32(textBoxMinGroups.Text, 0));
			FireDirtyChanged();
		}

		/// <summary>
		/// Maximum number of clusters
		/// </summary>
		private void textBoxMaxGroups_TextChanged(object sender, System.EventArgs e)
		{
			bIsDirty |= IProject.SetMaxGroups(SafeConvert.ToInt32(textBoxMaxGroups.Text, 0));
			FireDirtyChanged();
		}

		/// <summary>
		/// Standardize the variables when clustering
		/// </summary>
		private void ckStandardize_CheckedChanged(object sender, EventArgs e)
		{
			bIsDirty |= IProject.SetStandardize(ckStandardize.Checked);
			FireDirtyChanged();
		}

		/// <summary>
		/// Center the cases when clustering
		/// </summary>
		private void ckCenter_CheckedChanged(object sender, EventArgs e)
		{
			bIsDirty |= IProject.SetCenter(ckCenter.Checked);
			FireDirtyChanged();
		}

		/// <summary>
		/// Use custom ensemble
		/// </summary>
		private void ckCustomEnsemble_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enabling the custom file disables the run list and its buttons, and disabling it
			// does the reverse, so only one source of runs is editable at a time.
			bIsDirty |= IProject.SetUseCustomEnsembleFile(ckCustomEnsemble.Checked);
			txtCustomEnsemble.Enabled = ckCustomEnsemble.Checked;
			btBrowseCustomEnsemble.Enabled = ckCustomEnsemble.Checked;
			lvEnsemble.Enabled = !ckCustomEnsemble.Checked;
			btAdd.Enabled = !ckCustomEnsemble.Checked;
			btRemove.Enabled = !ckCustomEnsemble.Checked;
			FireDirtyChanged();
		}

		private void txtCustomEnsemble_TextChanged(object sender, EventArgs e)
		{
			// The path is stored on every keystroke as well as when Browse fills it in.
			bIsDirty |= IProject.SetCustomEnsembleFile(txtCustomEnsemble.Text);
			FireDirtyChanged();
		}

		/// <summary>
		/// Custom ensemble file button
		/// </summary>
		private void btBrowseCustomEnsemble_Click(object sender, EventArgs e)
		{
			// The dialog opens in the project folder. RestoreDirectory puts the process's current
			// directory back afterwards, and a chosen file reaches the project through the
			// TextChanged handler.
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = ClusterProjectInfo.DataFileFilter;
			dlg.InitialDirectory = IProject.GetProjectPath();
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK)
				txtCustomEnsemble.Text = dlg.FileName;
		}
		#endregion

		#region CtrlEnsembleSettings Ensemble runs

		//
		//	The following procedures implement the management of the ensemble runs
		//	There are three types of parameters:
		//		-- iRunNumGroups = last number of groups specified at which an ensemble member run should be done
		//		-- enumRunMethod = last clustering method specified for an ensemble member run
		//		-- enumRunStart  = last starting strategy specified for an ensemble member run
		//
		//	These parameters are set as follows:
		//		-- when a new ensemble run is added by pressing the Add button
		//			-- iRunNumGroups, enumRunMethod and enumRunStart are passed to the FormAddEnsembleRun dialog
		//			-- if the dialog OK button is pressed, the new values of the iRunNumGroups, enumRunMethod and
		//					enumRunStart are retrieved from the dialog and inserted in the current ensemble.
		//			-- the values of iRunNumGroups, enumRunMethod and enumRunStart are retained for future reference
		//		-- when an ensemble run is edited by double-clicking it
		//			-- current run parameter values for number of groups, method and start strategy are retrieved
		//			-- these are, respectively, passed to FormAddEnsembleRun control and displayed in the dialog box
		//			-- if OK dialog button is pressed, the new values of the iRunNumGroups, enumRunMethod and
		//					enumRunStart are retrieved from the dialog and inserted in the current ensemble.
		//			-- the values of iRunNumGroups, enumRunMethod and enumRunStart are retained for future reference
		//			-- (note: while the Ensemble run in a dialog appears changed, until the OK button is pressed,
		//				the original run does not reflect any change)
		//
		/// <summary>
		/// Ensemble selection changed event
		/// </summary>
		private void lvEnsemble_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Remove is enabled by any selection. ckCustomEnsemble_CheckedChanged also enables it
			// regardless of selection, so btRemove_Click checks the selection again.
			btRemove.Enabled = lvEnsemble.SelectedIndices.Count >= 1;
		}

		/// <summary>
		/// Double click to edit run settings
		/// </summary>
		private void lvEnsemble_DoubleClick(object sender, System.EventArgs e)
		{
			// Editing needs exactly one selected row; a double-click with several rows selected
			// does nothing.
			if (lvEnsemble.SelectedIndices.Count == 1)
			{
				int iRun = lvEnsemble.SelectedIndices[0];

				// get the details of the current run clustering method
                ClusterMethod enumMethod = IProject.GetEnsembleRunMethod(iRun);
				
				// if the run clustering method is K-Means, retrieve its specific settings relative to number of groups and starting strategy
				int iNumGroups = 0;
                // Both start and linkage are filled with defaults so the dialog gets valid values
                // for whichever kind the run is not. A method that is neither K-Means nor
                // Hierarchical leaves the group count at 0.
                StartingStrategy enumStart = StartingStrategy.KMeansDistance;

				// if the run clustering method is Hierarchical, retrieve its specific settings relative to number of groups and linkage method
                HierarchicalLinkageMethod enumLinkage = HierarchicalLinkageMethod.Average;
                if (enumMethod == ClusterMethod.KMeans)
                    IProject.GetEnsembleRunInfo(iRun, ref iNumGroups, ref enumStart);
                else if (enumMethod == ClusterMethod.Hierarchical)
                    IProject.GetEnsembleRunInfo(iRun, ref iNumGroups, ref enumLinkage);

				// bring up the dialog that allows the user to modify the clustering parameters
				FormAddEnsembleRun dlg = new FormAddEnsembleRun();
				dlg.ButtonText = "Edit";
				dlg.NumGroups = iNumGroups;
				dlg.Method = enumMethod;
				dlg.StartStrategy = enumStart;
				dlg.Linkage = enumLinkage;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
                    // The overload chosen follows the dialog's method, not the original one; a
                    // K-Means run changed to Hierarchical is stored through the linkage overload
                    // at the same index. Any other method stores nothing.
                    if (dlg.Method == ClusterMethod.KMeans)
						bIsDirty |= IProject.SetEnsembleRunInfo(iRun, dlg.NumGroups, dlg.StartStrategy);
                    else if (dlg.Method == ClusterMethod.Hierarchical)
						bIsDirty |= IProject.SetEnsembleRunInfo(iRun, dlg.NumGroups, dlg.Linkage);
                    // The edited values become the starting point of the next Add dialog, just as
                    // after an Add.
                    iRunNumGroups = dlg.NumGroups;
					enumRunMethod = dlg.Method;
					enumRunStart = dlg.StartStrategy;
					enumRunLinkage = dlg.Linkage;

					FireDirtyChanged();
					// The row is rebuilt from the project rather than patched, so the list shows
					// what the project actually stored.
					PopulateEnsembleRuns();
				}
				// Disposed explicitly because a dialog shown with ShowDialog is hidden, not
				// disposed, when it closes.
				dlg.Dispose();
			}
		}

		/// <summary>
		/// Add run button; bring up the dialog and fill the appropriate values
		/// </summary>
		private void btAdd_Click(object sender, System.EventArgs e)
		{
			// bring up the dialog and block new ensemble run selection until terminated
			// the dialog is initialized with the most current run selection that was made
			// by adding or editing a member of the ensemble
			FormAddEnsembleRun dlg = new FormAddEnsembleRun();
			dlg.ButtonText = "Add";
			// On the first Add the dialog shows 2 groups, K-Means, distance start and average
			// linkage; after that it shows the last confirmed values.
			dlg.NumGroups = iRunNumGroups;
			dlg.Method = enumRunMethod;
			dlg.StartStrategy = enumRunStart;
			dlg.Linkage = enumRunLinkage;
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				// get the new values of clustering settings that were set by the user in the dialog
                if (dlg.Method == ClusterMethod.KMeans)
                    bIsDirty |= IProject.AddEnsembleRun(dlg.NumGroups, dlg.StartStrategy);
                else if (dlg.Method == ClusterMethod.Hierarchical)
                    bIsDirty |= IProject.AddEnsembleRun(dlg.NumGroups, dlg.Linkage);
				// this will be the default should the user want to add another new member to the ensemble
                iRunNumGroups = dlg.NumGroups;
				enumRunMethod = dlg.Method;
				enumRunStart = dlg.StartStrategy;
				enumRunLinkage = dlg.Linkage;

				FireDirtyChanged();
				PopulateEnsembleRuns();
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Remove ensemble run
		/// </summary>
		private void btRemove_Click(object sender, System.EventArgs e)
		{
			if (lvEnsemble.SelectedIndices.Count >= 1)
			{
				if (MessageBox.Show("Are you sure you want to remove the selected run(s)?",
					"Remove Ensemble Run", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					return;

				// Going from the highest selected index down keeps the lower indices valid. For
				// example, with rows 1 and 3 selected, row 3 is removed first, so row 1 is still
				// at index 1 for both the project and the list.
				for (int i=lvEnsemble.SelectedIndices.Count - 1; i>=0; i--)
				{
					// The project removal runs first because removing the list item also drops it
					// from SelectedIndices.
					bIsDirty |= IProject.RemoveEnsembleRun(lvEnsemble.SelectedIndices[i]);
					lvEnsemble.Items.RemoveAt(lvEnsemble.SelectedIndices[i]);
				}

				FireDirtyChanged();
				// The list is rebuilt from the project, so any difference left by the item-by-item
				// removal is replaced.
				PopulateEnsembleRuns();
			}
		}
		#endregion

		#region CtrlEnsembleSettings Random Seed

		/// <summary>
		/// Set the random seed whenever it is changed
		/// </summary>
		private void textBoxRandomSeed_TextChanged(object sender, System.EventArgs e)
		{
            // As with the group counts, each change is converted with a fallback of 0 and stored
            // immediately.
            bIsDirty |= IProject.SetRandomSeed(SafeConvert.ToInt32(textBoxRandomSeed.Text, 0));
			FireDirtyChanged();
		}
		#endregion


		#region CtrlEnsembleSettings Utility Methods
		/// <summary>
		/// Set the property of a textbox to a double
		/// </summary>
		private void SetTextBoxString(System.Windows.Forms.TextBox box, double dValue)
		{
			// With AllowDecimal on and a "." separator, 5 becomes "5" and then "5.0". Every box in
			// this control has AllowDecimal off, so they show plain integers.
			box.Text = dValue.ToString();
			if (numericTextBoxExtender[box].AllowDecimal)
				if (box.Text.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) == -1)
			        box.Text += System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + "0";
		}

		/// <summary>
		/// Set the special properties that NumericTextBoxExtender also uses (Default, Min and Max)
		/// </summary>
		private void SetTextBoxExtenderProperties(System.Windows.Forms.TextBox box, double dValue, double dDefault,
			double dMin, double dMax)
		{
			// The text is assigned before Min and Max, so its TextChanged handler runs before the
			// new range is in place.
			SetTextBoxString(box, dValue);
			numericTextBoxExtender[box].Default = dDefault;
			numericTextBoxExtender[box].Min = dMin;
			numericTextBoxExtender[box].Max = dMax;
		}

		/// <summary>
		/// Fire the DirtyChanged event
		/// </summary>
		private void FireDirtyChanged()
		{
			// With no subscribers the call does nothing, and bIsDirty is left unchanged.
			if (DirtyChanged != null)
				DirtyChanged(this, bIsDirty ? DirtyEventArgs.Dirty : DirtyEventArgs.NotDirty);
		}

		/// <summary>
		/// Populate the ensemble runs in the list view
		/// </summary>
		private void PopulateEnsembleRuns()
		{
			// The list is cleared and refilled in project order, so row i shows run i for the edit
			// and remove handlers.
			lvEnsemble.Items.Clear();

			int iNumRuns = IProject.GetNumEnsembleRuns();
			for (int iRun=0; iRun<iNumRuns; iRun++)
			{
                // This local has the same name as the enumRunMethod field and hides it, so filling
                // the list leaves the remembered Add value unchanged.
                ClusterMethod enumRunMethod = IProject.GetEnsembleRunMethod(iRun);
                if (enumRunMethod == ClusterMethod.KMeans)
				{
                    int iNumGroups = 0;
                    StartingStrategy enumStart = StartingStrategy.KMeansDistance;
                    IProject.GetEnsembleRunInfo(iRun, ref iNumGroups, ref enumStart);
					string sStrategy = string.Empty;
					// An unknown start strategy throws, leaving the list with only the rows added
					// before it.
					switch (enumStart)
					{
						case StartingStrategy.KMeansDistance:       sStrategy = "K-Means (distance)"; break;
						case StartingStrategy.KMeansDensity:    sStrategy = "K-Means (density)"; break;
						case StartingStrategy.Hierarchical:   sStrategy = "K-Means (hierarchical)"; break;
						default: throw new Exception("The ensemble has a run with an invalid start strategy.");
					}
					// The first column gets the method label and the second the group count,
					// matching the Method and Groups headers.
					ListViewItem item = new ListViewItem(sStrategy);
					item.SubItems.Add(iNumGroups.ToString());
					lvEnsemble.Items.Add(item);
				}
                else if (enumRunMethod == ClusterMethod.Hierarchical)
				{
					int iNumGroups = 0;
                    HierarchicalLinkageMethod enumLinkage = HierarchicalLinkageMethod.Average;
					IProject.GetEnsembleRunInfo(iRun, ref iNumGroups, ref enumLinkage);
					string sMethod = string.Empty;
					// An unknown linkage throws the same way, partway through the refill.
					switch (enumLinkage)
					{
                        case HierarchicalLinkageMethod.Single:   sMethod = "Hierarchical (single)"; break;
                        case HierarchicalLinkageMethod.Average:  sMethod = "Hierarchical (average)"; break;
                        case HierarchicalLinkageMethod.Complete: sMethod = "Hierarchical (complete)"; break;
						default: throw new Exception("The ensemble has a run with an invalid linkage method.");
					}
					ListViewItem item = new ListViewItem(sMethod);
					item.SubItems.Add(iNumGroups.ToString());
					lvEnsemble.Items.Add(item);
				}
			}
		}
		#endregion

		#region CtrlEnsembleSettings Auto-Generated Code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container also disposes both extenders, which InitializeComponent
			// created with this.components.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs whether or not disposing is true, so the UserControl's own
			// cleanup always happens.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lvEnsemble = new CtrlListViewEx();
			this.columnHeaderMethod = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNumGroups = new System.Windows.Forms.ColumnHeader();
			this.btAdd = new System.Windows.Forms.Button();
			this.btRemove = new System.Windows.Forms.Button();
			this.groupBoxData = new System.Windows.Forms.GroupBox();
			this.ckCenter = new System.Windows.Forms.CheckBox();
			this.ckStandardize = new System.Windows.Forms.CheckBox();
			this.groupBoxDefaults = new System.Windows.Forms.GroupBox();
			this.btRestoreDefaults = new System.Windows.Forms.Button();
			this.groupBoxEnsemble = new System.Windows.Forms.GroupBox();
			this.lblRandomSeed = new System.Windows.Forms.Label();
			this.textBoxRandomSeed = new System.Windows.Forms.TextBox();
			this.btBrowseCustomEnsemble = new System.Windows.Forms.Button();
			this.txtCustomEnsemble = new System.Windows.Forms.TextBox();
			this.ckCustomEnsemble = new System.Windows.Forms.CheckBox();
			this.groupBoxSolutionsSettings = new System.Windows.Forms.GroupBox();
			this.lblMaxGroups = new System.Windows.Forms.Label();
			this.lblMinGroups = new System.Windows.Forms.Label();
			this.textBoxMaxGroups = new System.Windows.Forms.TextBox();
			this.textBoxMinGroups = new System.Windows.Forms.TextBox();
			this.fileNameTextBoxExtender = new SSI.Forms.FileNameTextBoxExtender(this.components);
			this.numericTextBoxExtender = new SSI.Forms.NumericTextBoxExtender(this.components);
			this.groupBoxData.SuspendLayout();
			this.groupBoxDefaults.SuspendLayout();
			this.groupBoxEnsemble.SuspendLayout();
			this.groupBoxSolutionsSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvEnsemble
			// 
			this.lvEnsemble.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lvEnsemble.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeaderMethod,
																						 this.columnHeaderNumGroups});
			this.lvEnsemble.HideSelection = false;
			this.lvEnsemble.Location = new System.Drawing.Point(8, 19);
			this.lvEnsemble.Name = "lvEnsemble";
			this.lvEnsemble.Size = new System.Drawing.Size(336, 216);
			this.lvEnsemble.TabIndex = 0;
			this.lvEnsemble.UseCompatibleStateImageBehavior = false;
			this.lvEnsemble.View = System.Windows.Forms.View.Details;
			this.lvEnsemble.SelectedIndexChanged += new System.EventHandler(this.lvEnsemble_SelectedIndexChanged);
			this.lvEnsemble.DoubleClick += new System.EventHandler(this.lvEnsemble_DoubleClick);
			// 
			// columnHeaderMethod
			// 
			this.columnHeaderMethod.Text = "Method";
			this.columnHeaderMethod.Width = 250;
			// 
			// columnHeaderNumGroups
			// 
			this.columnHeaderNumGroups.Text = "Groups";
			this.columnHeaderNumGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderNumGroups.Width = 50;
			// 
			// btAdd
			// 
			this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btAdd.Location = new System.Drawing.Point(182, 241);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(75, 23);
			this.btAdd.TabIndex = 1;
			this.btAdd.Text = "Add...";
			this.btAdd.UseVisualStyleBackColor = true;
			this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
			// 
			// btRemove
			// 
			this.btRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btRemove.Location = new System.Drawing.Point(263, 241);
			this.btRemove.Name = "btRemove";
			this.btRemove.Size = new System.Drawing.Size(75, 23);
			this.btRemove.TabIndex = 2;
			this.btRemove.Text = "Remove";
			this.btRemove.UseVisualStyleBackColor = true;
			this.btRemove.Click += new System.EventHandler(this.btRemove_Click);
			// 
			// groupBoxData
			// 
			this.groupBoxData.Controls.Add(this.ckCenter);
			this.groupBoxData.Controls.Add(this.ckStandardize);
			this.groupBoxData.Location = new System.Drawing.Point(0, 75);
			this.groupBoxData.Name = "groupBoxData";
			this.groupBoxData.Size = new System.Drawing.Size(352, 69);
			this.groupBoxData.TabIndex = 1;
			this.groupBoxData.TabStop = false;
			this.groupBoxData.Text = "Data";
			// 
			// ckCenter
			// 
			this.ckCenter.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ckCenter.Location = new System.Drawing.Point(72, 39);
			this.ckCenter.Name = "ckCenter";
			this.ckCenter.Size = new System.Drawing.Size(214, 19);
			this.ckCenter.TabIndex = 1;
			this.ckCenter.Text = "Center cases";
			this.ckCenter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ckCenter.UseVisualStyleBackColor = true;
			this.ckCenter.CheckedChanged += new System.EventHandler(this.ckCenter_CheckedChanged);
			// 
			// ckStandardize
			// 
			this.ckStandardize.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ckStandardize.Location = new System.Drawing.Point(72, 17);
			this.ckStandardize.Name = "ckStandardize";
			this.ckStandardize.Size = new System.Drawing.Size(214, 19);
			this.ckStandardize.TabIndex = 0;
			this.ckStandardize.Text = "Standardize variables";
			this.ckStandardize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.ckStandardize.UseVisualStyleBackColor = true;
			this.ckStandardize.CheckedChanged += new System.EventHandler(this.ckStandardize_CheckedChanged);
			// 
			// groupBoxDefaults
			// 
			this.groupBoxDefaults.Controls.Add(this.btRestoreDefaults);
			this.groupBoxDefaults.Location = new System.Drawing.Point(0, 150);
			this.groupBoxDefaults.Name = "groupBoxDefaults";
			this.groupBoxDefaults.Size = new System.Drawing.Size(351, 48);
			this.groupBoxDefaults.TabIndex = 2;
			this.groupBoxDefaults.TabStop = false;
			this.groupBoxDefaults.Text = "Restore Defaults";
			// 
			// btRestoreDefaults
			// 
			this.btRestoreDefaults.Location = new System.Drawing.Point(8, 16);
			this.btRestoreDefaults.Name = "btRestoreDefaults";
			this.btRestoreDefaults.Size = new System.Drawing.Size(336, 23);
			this.btRestoreDefaults.TabIndex = 0;
			this.btRestoreDefaults.Text = "Restore defaults";
			this.btRestoreDefaults.Click += new System.EventHandler(this.btRestoreDefaults_Click);
			// 
			// groupBoxEnsemble
			// 
			this.groupBoxEnsemble.Controls.Add(this.lblRandomSeed);
			this.groupBoxEnsemble.Controls.Add(this.textBoxRandomSeed);
			this.groupBoxEnsemble.Controls.Add(this.btBrowseCustomEnsemble);
			this.groupBoxEnsemble.Controls.Add(this.txtCustomEnsemble);
			this.groupBoxEnsemble.Controls.Add(this.ckCustomEnsemble);
			this.groupBoxEnsemble.Controls.Add(this.lvEnsemble);
			this.groupBoxEnsemble.Controls.Add(this.btRemove);
			this.groupBoxEnsemble.Controls.Add(this.btAdd);
			this.groupBoxEnsemble.Location = new System.Drawing.Point(358, 0);
			this.groupBoxEnsemble.Name = "groupBoxEnsemble";
			this.groupBoxEnsemble.Size = new System.Drawing.Size(352, 376);
			this.groupBoxEnsemble.TabIndex = 3;
			this.groupBoxEnsemble.TabStop = false;
			this.groupBoxEnsemble.Text = "Ensemble";
			// 
			// lblRandomSeed
			// 
			this.lblRandomSeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblRandomSeed.Location = new System.Drawing.Point(8, 345);
			this.lblRandomSeed.Name = "lblRandomSeed";
			this.lblRandomSeed.Size = new System.Drawing.Size(256, 20);
			this.lblRandomSeed.TabIndex = 6;
			this.lblRandomSeed.Text = "Random starting seed";
			this.lblRandomSeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxRandomSeed
			// 
			this.numericTextBoxExtender.SetAllowDecimal(this.textBoxRandomSeed, false);
			this.numericTextBoxExtender.SetAllowNegative(this.textBoxRandomSeed, false);
			this.textBoxRandomSeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numericTextBoxExtender.SetDefault(this.textBoxRandomSeed, 0);
			this.fileNameTextBoxExtender.SetEnabled(this.textBoxRandomSeed, false);
			this.numericTextBoxExtender.SetEnabled(this.textBoxRandomSeed, true);
			this.numericTextBoxExtender.SetErrorColor(this.textBoxRandomSeed, System.Drawing.Color.Red);
			this.fileNameTextBoxExtender.SetErrorColor(this.textBoxRandomSeed, System.Drawing.Color.Red);
			this.fileNameTextBoxExtender.SetExtensions(this.textBoxRandomSeed, "");
			this.textBoxRandomSeed.Location = new System.Drawing.Point(272, 345);
			this.numericTextBoxExtender.SetMax(this.textBoxRandomSeed, 10000);
			this.numericTextBoxExtender.SetMin(this.textBoxRandomSeed, 0);
			this.textBoxRandomSeed.Name = "textBoxRandomSeed";
			this.textBoxRandomSeed.Size = new System.Drawing.Size(72, 20);
			this.textBoxRandomSeed.TabIndex = 7;
			this.textBoxRandomSeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxRandomSeed.TextChanged += new System.EventHandler(this.textBoxRandomSeed_TextChanged);
			// 
			// btBrowseCustomEnsemble
			// 
			this.btBrowseCustomEnsemble.Location = new System.Drawing.Point(284, 299);
			this.btBrowseCustomEnsemble.Name = "btBrowseCustomEnsemble";
			this.btBrowseCustomEnsemble.Size = new System.Drawing.Size(60, 23);
			this.btBrowseCustomEnsemble.TabIndex = 5;
			this.btBrowseCustomEnsemble.Text = "Browse...";
			this.btBrowseCustomEnsemble.UseVisualStyleBackColor = true;
			this.btBrowseCustomEnsemble.Click += new System.EventHandler(this.btBrowseCustomEnsemble_Click);
			// 
			// txtCustomEnsemble
			// 
			this.numericTextBoxExtender.SetAllowDecimal(this.txtCustomEnsemble, false);
			this.numericTextBoxExtender.SetAllowNegative(this.txtCustomEnsemble, false);
			this.numericTextBoxExtender.SetDefault(this.txtCustomEnsemble, 0);
			this.fileNameTextBoxExtender.SetEnabled(this.txtCustomEnsemble, true);
			this.numericTextBoxExtender.SetEnabled(this.txtCustomEnsemble, false);
			this.fileNameTextBoxExtender.SetErrorColor(this.txtCustomEnsemble, System.Drawing.Color.Red);
			this.numericTextBoxExtender.SetErrorColor(this.txtCustomEnsemble, System.Drawing.Color.Red);
			this.fileNameTextBoxExtender.SetExtensions(this.txtCustomEnsemble, ".csv");
			this.txtCustomEnsemble.Location = new System.Drawing.Point(28, 299);
			this.numericTextBoxExtender.SetMax(this.txtCustomEnsemble, 1.7976931348623157E+308);
			this.numericTextBoxExtender.SetMin(this.txtCustomEnsemble, -1.7976931348623157E+308);
			this.txtCustomEnsemble.Name = "txtCustomEnsemble";
			this.txtCustomEnsemble.Size = new System.Drawing.Size(250, 20);
			this.txtCustomEnsemble.TabIndex = 4;
			this.txtCustomEnsemble.TextChanged += new System.EventHandler(this.txtCustomEnsemble_TextChanged);
			// 
			// ckCustomEnsemble
			// 
			this.ckCustomEnsemble.AutoSize = true;
			this.ckCustomEnsemble.Location = new System.Drawing.Point(8, 276);
			this.ckCustomEnsemble.Name = "ckCustomEnsemble";
			this.ckCustomEnsemble.Size = new System.Drawing.Size(146, 17);
			this.ckCustomEnsemble.TabIndex = 3;
			this.ckCustomEnsemble.Text = "Use custom ensemble file";
			this.ckCustomEnsemble.UseVisualStyleBackColor = true;
			this.ckCustomEnsemble.CheckedChanged += new System.EventHandler(this.ckCustomEnsemble_CheckedChanged);
			// 
			// groupBoxSolutionsSettings
			// 
			this.groupBoxSolutionsSettings.Controls.Add(this.lblMaxGroups);
			this.groupBoxSolutionsSettings.Controls.Add(this.lblMinGroups);
			this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMaxGroups);
			this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMinGroups);
			this.groupBoxSolutionsSettings.Location = new System.Drawing.Point(0, 0);
			this.groupBoxSolutionsSettings.Name = "groupBoxSolutionsSettings";
			this.groupBoxSolutionsSettings.Size = new System.Drawing.Size(352, 69);
			this.groupBoxSolutionsSettings.TabIndex = 0;
			this.groupBoxSolutionsSettings.TabStop = false;
			this.groupBoxSolutionsSettings.Text = "General";
			// 
			// lblMaxGroups
			// 
			this.lblMaxGroups.Location = new System.Drawing.Point(8, 40);
			this.lblMaxGroups.Name = "lblMaxGroups";
			this.lblMaxGroups.Size = new System.Drawing.Size(256, 20);
			this.lblMaxGroups.TabIndex = 2;
			this.lblMaxGroups.Text = "Maximum number of groups";
			this.lblMaxGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMinGroups
			// 
			this.lblMinGroups.Location = new System.Drawing.Point(8, 16);
			this.lblMinGroups.Name = "lblMinGroups";
			this.lblMinGroups.Size = new System.Drawing.Size(256, 20);
			this.lblMinGroups.TabIndex = 0;
			this.lblMinGroups.Text = "Minimum number of groups";
			this.lblMinGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxMaxGroups
			// 
			this.numericTextBoxExtender.SetAllowDecimal(this.textBoxMaxGroups, false);
			this.numericTextBoxExtender.SetAllowNegative(this.textBoxMaxGroups, false);
			this.numericTextBoxExtender.SetDefault(this.textBoxMaxGroups, 5);
			this.fileNameTextBoxExtender.SetEnabled(this.textBoxMaxGroups, false);
			this.numericTextBoxExtender.SetEnabled(this.textBoxMaxGroups, true);
			this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMaxGroups, System.Drawing.Color.Red);
			this.numericTextBoxExtender.SetErrorColor(this.textBoxMaxGroups, System.Drawing.Color.Red);
			this.fileNameTextBoxExtender.SetExtensions(this.textBoxMaxGroups, "");
			this.textBoxMaxGroups.Location = new System.Drawing.Point(272, 40);
			this.numericTextBoxExtender.SetMax(this.textBoxMaxGroups, 30);
			this.numericTextBoxExtender.SetMin(this.textBoxMaxGroups, 2);
			this.textBoxMaxGroups.Name = "textBoxMaxGroups";
			this.textBoxMaxGroups.Size = new System.Drawing.Size(72, 20);
			this.textBoxMaxGroups.TabIndex = 3;
			this.textBoxMaxGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxMaxGroups.TextChanged += new System.EventHandler(this.textBoxMaxGroups_TextChanged);
			// 
			// textBoxMinGroups
			// 
			this.numericTextBoxExtender.SetAllowDecimal(this.textBoxMinGroups, false);
			this.numericTextBoxExtender.SetAllowNegative(this.textBoxMinGroups, false);
			this.numericTextBoxExtender.SetDefault(this.textBoxMinGroups, 2);
			this.fileNameTextBoxExtender.SetEnabled(this.textBoxMinGroups, false);
			this.numericTextBoxExtender.SetEnabled(this.textBoxMinGroups, true);
			this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMinGroups, System.Drawing.Color.Red);
			this.numericTextBoxExtender.SetErrorColor(this.textBoxMinGroups, System.Drawing.Color.Red);
			this.fileNameTextBoxExtender.SetExtensions(this.textBoxMinGroups, "");
			this.textBoxMinGroups.Location = new System.Drawing.Point(272, 16);
			this.numericTextBoxExtender.SetMax(this.textBoxMinGroups, 30);
			this.numericTextBoxExtender.SetMin(this.textBoxMinGroups, 2);
			this.textBoxMinGroups.Name = "textBoxMinGroups";
			this.textBoxMinGroups.Size = new System.Drawing.Size(72, 20);
			this.textBoxMinGroups.TabIndex = 1;
			this.textBoxMinGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxMinGroups.TextChanged += new System.EventHandler(this.textBoxMinGroups_TextChanged);
			// 
			// CtrlEnsembleSettings
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.groupBoxSolutionsSettings);
			this.Controls.Add(this.groupBoxEnsemble);
			this.Controls.Add(this.groupBoxDefaults);
			this.Controls.Add(this.groupBoxData);
			this.Name = "CtrlEnsembleSettings";
			this.Size = new System.Drawing.Size(710, 376);
			this.Load += new System.EventHandler(this.CtrlEnsembleSettings_Load);
			this.VisibleChanged += new System.EventHandler(this.CtrlEnsembleSettings_Load);
			this.groupBoxData.ResumeLayout(false);
			this.groupBoxDefaults.ResumeLayout(false);
			this.groupBoxEnsemble.ResumeLayout(false);
			this.groupBoxEnsemble.PerformLayout();
			this.groupBoxSolutionsSettings.ResumeLayout(false);
			this.groupBoxSolutionsSettings.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
