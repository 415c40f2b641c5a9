/*
 * Shows the K-means options of an IClusterProject in a WinForms control and writes every edit
 * straight back to that project. Initialize hands over the project. The load handler, wired to
 * both Load and VisibleChanged, then pulls each value with its default, minimum and maximum
 * through ref getters and pushes them into the text boxes, check boxes, radio buttons and the
 * numeric extender. Setting those controls raises their change handlers, which read the control,
 * call the matching project setter, OR its bool result into bIsDirty and then raise DirtyChanged.
 * Restore Defaults reuses that path by feeding the stored defaults back into the controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ClusterWin.ClusterProject;
using SSI.Data;

namespace ClusterWin
{
    /// <summary>
    /// This class contains user controls for various settings associated with a KMeans cluster.
    /// </summary>
    public class KMeansSettingsView : UserControl
    {
        /// <summary>
        /// Null until Initialize runs. The change handlers call through it without a null check, so
        /// Initialize must come before any control raises TextChanged or CheckedChanged.
        /// </summary>
        private IClusterProject project;
        /// <summary>
        /// Holds the default for Restore Defaults. GetStartingStrategy overwrites it by ref during
        /// load, so MIXED applies only if load never reads a project.
        /// </summary>
        private StartingStrategy enumStartDefault = StartingStrategy.MIXED;
        /// <summary>
        /// Same role as enumStartDefault, but for the include-all-cases box. GetIncludeAllCases
        /// fills it by ref.
        /// </summary>
        private bool bIncludeAllCasesDefault = true;
        private bool bStandardizeDefault = true;
        private bool bCenterDefault = true;
        /// <summary>
        /// Cumulative dirty state reported by FireDirtyChanged. It is false until some project
        /// setter returns true.
        /// </summary>
        private bool bIsDirty;

        /// <summary>
        /// A handler for when the view has become dirty because of a change
        /// made in the project.
        /// </summary>
        public event SSI.Application.DirtyEventHandler DirtyChanged;

        /// <summary>
        /// Is the most basic and typical constructor for KMeansSettingsView.
        /// </summary>
        public KMeansSettingsView()
        {
            // InitializeComponent attaches KMeansSettingsView_Load to both Load and
            // VisibleChanged, so the controls are re-read from the project each time the control
            // is shown or hidden.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the contents of the dialog with the given project.
        /// </summary>
        /// <param name="project">The project that is being viewed through the dialog.</param>
        public void Initialize( IClusterProject project )
        {
            // The view keeps a reference to the project and writes each edit into it immediately,
            // rather than holding changes until a save.
            this.project = project;
        }

        /// <summary>
        /// Initializes the options and restricts to settable options. 
        /// Potential minimum, maximum, and default values must have already been set.
        /// </summary>
        /// <remarks>
        /// Recall that the dialog may have already been open and the project's settings changed, e.g.,
        /// through running the cluster estimation. Rather than set values in the control to 
        /// default values internally --- unrelated to the project --- it is done here in KmeansSettingsView_Load.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KMeansSettingsView_Load(object sender, EventArgs e)
        {
            // Initialize must run before the control loads. Without a project, every control keeps
            // its designer value.
            if ( project != null)
            {

                //Setup the text boxes and their numeric extender properties
                int iValue = 2;
                int iDefault = 2;
                int iMin = 1;
                int iMax = 2;

                // Each setting uses the same four ref variables, so the starting values only seed
                // the first call. Later calls start from whatever the previous getter left in
                // them.
                project.GetMinGroups(ref iValue, ref iDefault, ref iMin, ref iMax);
                // The text is assigned before Default, Min and Max are set. The assignment raises
                // TextChanged, which writes the value straight back to the project and may mark
                // the view dirty.
                SetTextBoxExtenderProperties(this.textBoxMinGroups, iValue, iDefault, iMin, iMax);

                // iValue, iDefault, iMin and iMax still hold the minimum-groups numbers here.
                // GetMaxGroups sees those as its incoming values.
                project.GetMaxGroups(ref iValue, ref iDefault, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(this.textBoxMaxGroups, iValue, iDefault, iMin, iMax);

                // The designer limits this box to 1 through 1000 with default 1. The project's
                // numbers replace those limits.
                project.GetNumReplications(ref iValue, ref iDefault, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(this.textBoxNumReplications, iValue, iDefault, iMin, iMax);

                // The designer range of 1 to 1000000 is likewise replaced by whatever
                // GetMinGroupSize returns.
                project.GetMinGroupSize(ref iValue, ref iDefault, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(this.textBoxMinGroupSize, iValue, iDefault, iMin, iMax);

                // Checkbox for include all cases
                bool bInclude = true;
                // The project fills in the check-box default here. Restore Defaults later reads it
                // from the field.
                project.GetIncludeAllCases(ref bInclude, ref bIncludeAllCasesDefault);
                // CheckedChanged fires only when the value differs from the current state. If the
                // box already matches, the outlier box keeps its current Enabled state.
                this.ckIncludeAllCases.Checked = bInclude;

                // Outlier distance
                double dOutlierDistance = 0.0;
                // These seed values apply only if the getter leaves them unchanged. The designer's
                // default of 3 is then overwritten by whatever ends up here.
                double dOutlierDistanceDefault = 0.0;
                double dOutlierDistanceMin = 0.0;
                double dOutlierDistanceMax = 10.0;
                project.GetOutlierDistance(ref dOutlierDistance, ref dOutlierDistanceDefault,
                                           ref dOutlierDistanceMin, ref dOutlierDistanceMax);
                // This is the only setting read as a double. Its box allows decimals, so
                // SetTextBoxString appends a separator and zero to a whole value.
                SetTextBoxExtenderProperties(this.textBoxOutlierDistance, dOutlierDistance, dOutlierDistanceDefault,
                                             dOutlierDistanceMin, dOutlierDistanceMax);

                // Checkbox for standardize variables
                project.GetStandardize( ref bInclude, ref bStandardizeDefault);
                // bInclude still holds the include-all-cases value from above. The box gets
                // whatever GetStandardize leaves in it.
                this.ckStandardize.Checked = bInclude;

                // Checkbox for center cases
                project.GetCenter(ref bInclude, ref bCenterDefault);
                // As with standardize, the check box takes the value left in the shared bInclude
                // after GetCenter.
                this.ckCenter.Checked = bInclude;

                // Radio boxes for the starting point
                StartingStrategy enumStart = project.GetStartingStrategy(ref enumStartDefault);
                // If the returned strategy's radio button is already checked, no CheckedChanged
                // fires. In that case the file group box keeps its current Enabled state.
                SetStartStrategy(enumStart);

                // Get and set the user-defined start file parameters
                this.textBoxUserStartFile.Text = project.GetUserStartFile();

                // The two user-start group counts reuse the shared int variables. The designer
                // range for each is 2 to 25.
                project.GetMinUserStartGroups(ref iValue, ref iDefault, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(this.textBoxMinUserCaseGroups, iValue, iDefault, iMin, iMax);

                project.GetMaxUserStartGroups(ref iValue, ref iDefault, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(this.textBoxMaxUserCaseGroups, iValue, iDefault, iMin, iMax);

                // The seed is held as an int, but the designer limits it to whole numbers from 0
                // to 10000.
                project.GetRandomSeed(ref iValue, ref iDefault, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(this.textBoxRandomSeed, iValue, iDefault, iMin, iMax);
            }
        }

        /// <summary>
        /// Sets all settings back to the default values after asking the user
        /// whether or not they really want to replace their current settings.
        /// </summary>
        private void btRestoreDefaults_Click(object sender, EventArgs e)
        {
            // The defaults are applied only after an explicit Yes. The No result returns with
            // nothing changed.
            DialogResult result = MessageBox.Show("Restoring the default settings will replace your current settings.  " +
                "Do you want to continue?", "Restore Defaults", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;
            // Defaults go through the text boxes and check boxes rather than straight to the
            // project. Their TextChanged and CheckedChanged handlers then store each value and
            // update the dirty flag.
            this.SetTextBoxString(this.textBoxMinGroups, this.numericTextBoxExtender[this.textBoxMinGroups].Default);
            this.SetTextBoxString(this.textBoxMaxGroups, this.numericTextBoxExtender[this.textBoxMaxGroups].Default);
            this.SetTextBoxString(this.textBoxNumReplications, this.numericTextBoxExtender[this.textBoxNumReplications].Default);
            this.SetTextBoxString(this.textBoxMinGroupSize, this.numericTextBoxExtender[this.textBoxMinGroupSize].Default);
            // The check boxes raise CheckedChanged only when the default differs from the current
            // state. An unchanged box writes nothing to the project.
            this.ckIncludeAllCases.Checked = this.bIncludeAllCasesDefault;
            // The outlier box allows decimals, so a default of 3 is written as "3.0" under a "."
            // separator.
            this.SetTextBoxString(this.textBoxOutlierDistance, this.numericTextBoxExtender[this.textBoxOutlierDistance].Default);
            this.ckStandardize.Checked = this.bStandardizeDefault;
            this.ckCenter.Checked = this.bCenterDefault;
            // This checks the default radio button. Its CheckedChanged handler stores the strategy
            // and sets the start-file group box's Enabled state.
            this.SetStartStrategy(this.enumStartDefault);
            // The user-start counts are reset even while their rows are disabled. TextChanged
            // still fires and writes them to the project.
            this.SetTextBoxString(this.textBoxMinUserCaseGroups, this.numericTextBoxExtender[this.textBoxMinUserCaseGroups].Default);
            this.SetTextBoxString(this.textBoxMaxUserCaseGroups, this.numericTextBoxExtender[this.textBoxMaxUserCaseGroups].Default);
            this.SetTextBoxString(this.textBoxRandomSeed, this.numericTextBoxExtender[this.textBoxRandomSeed].Default);
        }

        #region Project Settings
        /// <summary>
        /// Runs on every keystroke. Partial text, such as an empty box while the user retypes,
        /// still goes through SafeConvert and into SetMinGroups.
        /// </summary>
        private void textBoxMinGroups_TextChanged(object sender, EventArgs e)
        {
            // The flag is only ever OR'ed, so once any setter returns true it stays set. Nothing
            // in this class clears it.
            this.bIsDirty |= 
                this.project.SetMinGroups(SafeConvert.ToInt32(textBoxMinGroups.Text, 0));
            FireDirtyChanged();
        }

        /// <summary>
        /// Follows the minimum-groups pattern. Whether the value counts as a change is decided by
        /// the project setter's return value.
        /// </summary>
        private void textBoxMaxGroups_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetMaxGroups(SafeConvert.ToInt32(textBoxMaxGroups.Text, 0));
            FireDirtyChanged();
        }

        /// <summary>
        /// Same pattern for the replication count, one setter call per text change.
        /// </summary>
        private void textBoxNumReplications_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetNumReplications(SafeConvert.ToInt32(textBoxNumReplications.Text, 0));
            FireDirtyChanged();
        }

        /// <summary>
        /// Same pattern for the minimum group size.
        /// </summary>
        private void textBoxMinGroupSize_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetMinGroupSize(SafeConvert.ToInt32(textBoxMinGroupSize.Text, 0));
            FireDirtyChanged();
        }

        /// <summary>
        /// Runs on user clicks and also when load or Restore Defaults assigns Checked a different
        /// value.
        /// </summary>
        private void ckIncludeAllCases_CheckedChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetIncludeAllCases(ckIncludeAllCases.Checked);
            FireDirtyChanged();

            // An outlier distance only applies when some cases may be left out, so the box is
            // editable only while "include all cases" is unchecked.
            textBoxOutlierDistance.Enabled = !ckIncludeAllCases.Checked;
        }

        /// <summary>
        /// The only handler that parses a double. It also runs while the box is disabled, whenever
        /// load or Restore Defaults sets its text.
        /// </summary>
        private void textBoxOutlierDistance_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetOutlierDistance(SafeConvert.ToDouble(textBoxOutlierDistance.Text, 0));
            FireDirtyChanged();
        }

        /// <summary>
        /// Writes the standardize flag on each change of Checked, in either direction.
        /// </summary>
        private void ckStandardize_CheckedChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetStandardize(ckStandardize.Checked);
            FireDirtyChanged();
        }

        /// <summary>
        /// Writes the center flag on each change of Checked, in either direction.
        /// </summary>
        private void ckCenter_CheckedChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetCenter(ckCenter.Checked);
            FireDirtyChanged();

        }


        #endregion

        #region Starting Point Settings

        /// <summary>
        /// None of the strategy handlers tests Checked. Each one therefore also runs when its
        /// button is cleared because a sibling was selected.
        /// </summary>
        private void rdDistance_CheckedChanged(object sender, EventArgs e)
        {
            // Only the two user-supplied strategies read a start file, so its group box is
            // disabled here.
            this.groupBoxUserStartFile.Enabled = false;
            this.bIsDirty |=
                this.project.SetStartingStrategy(StartingStrategy.DISTANCE);
            FireDirtyChanged();
        }

        private void rdHierarchical_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBoxUserStartFile.Enabled = false;
            this.bIsDirty |=
                this.project.SetStartingStrategy(StartingStrategy.HIERARCHICAL);
            FireDirtyChanged();
        }

        private void rdDensity_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBoxUserStartFile.Enabled = false;
            this.bIsDirty |=
                this.project.SetStartingStrategy(StartingStrategy.DENSITY);
            FireDirtyChanged();
        }

        /// <summary>
        /// MIXED is the strategy used when the project supplies no other default.
        /// </summary>
        private void rdMixed_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBoxUserStartFile.Enabled = false;
            this.bIsDirty |=
                this.project.SetStartingStrategy(StartingStrategy.MIXED);
            FireDirtyChanged();
        }

        /// <summary>
        /// Group-membership starts need the file and the min/max group counts, so the whole group
        /// is enabled.
        /// </summary>
        private void rdUserGroups_CheckedChanged(object sender, EventArgs e)
        {
            // The two count rows are re-enabled explicitly because rdUserMeans may have disabled
            // them. Enabling the group box alone would leave them off.
            this.groupBoxUserStartFile.Enabled = true;
            this.lblMinUserCaseGroups.Enabled = true;
            this.textBoxMinUserCaseGroups.Enabled = true;
            this.lblMaxUserCaseGroups.Enabled = true;
            this.textBoxMaxUserCaseGroups.Enabled = true;
            this.bIsDirty |=
                this.project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_GROUPS);
            FireDirtyChanged();
        }

        /// <summary>
        /// Mean starts use the file but not the group-count range, so only those two rows are
        /// disabled.
        /// </summary>
        private void rdUserMeans_CheckedChanged(object sender, EventArgs e)
        {
            // The file path row stays usable through the group box. Only the group-count labels
            // and boxes are turned off.
            this.groupBoxUserStartFile.Enabled = true;
            this.lblMinUserCaseGroups.Enabled = false;
            this.textBoxMinUserCaseGroups.Enabled = false;
            this.lblMaxUserCaseGroups.Enabled = false;
            this.textBoxMaxUserCaseGroups.Enabled = false;
            this.bIsDirty |=
                this.project.SetStartingStrategy(StartingStrategy.USER_SUPPLIED_MEANS);
            FireDirtyChanged();
        }

        #endregion

        #region User-supplied Start File
        /// <summary>
        /// Every keystroke in the path box is written to the project. No check is made that the
        /// file exists.
        /// </summary>
        private void textBoxUserStartFile_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetUserStartFile(textBoxUserStartFile.Text);
            FireDirtyChanged();
        }

        /// <summary>
        /// Opens a file picker for the start file. Picking a file and pressing OK only replaces the
        /// text. Cancel leaves the path unchanged.
        /// </summary>
        private void btBrowseUserStart_Click(object sender, EventArgs e)
        {
            // A new dialog is created for each click and disposed once it closes.
            OpenFileDialog oFileDialog = new OpenFileDialog();
            // Restricts the dialog to the project's data file filter. The file name extender
            // separately flags any extension other than ".csv".
            oFileDialog.Filter = ClusterProjectInfo.DataFileFilter;
            // The browser starts in the project's folder, as returned by GetProjectPath.
            oFileDialog.InitialDirectory = this.project.GetProjectPath();
            // Restores the process's current directory after the dialog closes. The project path
            // is used only as the starting folder.
            oFileDialog.RestoreDirectory = true;
            // Setting the text raises TextChanged, which stores the chosen path in the project.
            if (oFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxUserStartFile.Text = oFileDialog.FileName;
            }
            oFileDialog.Dispose();
        }

        /// <summary>
        /// Uses the same text-to-setter pattern as the general settings, for the lower bound of
        /// groups in a user start file.
        /// </summary>
        private void textBoxMinUserCaseGroups_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetMinUserStartGroups(SafeConvert.ToInt32(textBoxMinUserCaseGroups.Text, 0));
            FireDirtyChanged();

        }

        /// <summary>
        /// Upper bound of groups in a user start file, stored on every text change.
        /// </summary>
        private void textBoxMaxUserCaseGroups_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetMaxUserStartGroups(SafeConvert.ToInt32(textBoxMaxUserCaseGroups.Text, 0));
            FireDirtyChanged();
        }

        /// <summary>
        /// The seed is parsed as an int and stored on every text change.
        /// </summary>
        private void textBoxRandomSeed_TextChanged(object sender, EventArgs e)
        {
            this.bIsDirty |=
                this.project.SetRandomSeed(SafeConvert.ToInt32(textBoxRandomSeed.Text, 0));
            FireDirtyChanged();
        }

        #endregion

        /// <summary>
        /// Let us know when this (sub)form has changed the Dirty
        /// status.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void SubForm_DirtyChanged(object sender, SSI.Application.DirtyEventArgs e)
        {
            // A clean report from a sub-form cannot clear dirtiness that has already been
            // recorded.
            this.bIsDirty |= e.IsDirty;
            // Re-raises the view's own event so that listeners above see the combined flag.
            this.FireDirtyChanged();
        }

        /// <summary>
        /// Sets text of text box with value, accounting for decimal separator if extender turns on allow decimal. 
        /// </summary>
        /// <param name="box">TextBox with extender set. </param>
        /// <param name="dValue">Value to set text box to. </param>
        private void SetTextBoxString(TextBox box, double dValue)
        {
            // ToString uses the current culture, matching the separator test below. For example,
            // 2.5 under a "," separator becomes "2,5", and 2 in an integer box stays "2".
            box.Text = dValue.ToString();
            // Keeps decimal fields showing a fraction. For example, 3 becomes "3.0" when the
            // separator is "." and 2.5 stays "2.5". Integer fields get no suffix.
            if (numericTextBoxExtender[box].AllowDecimal && box.Text.IndexOf(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) == -1)
                box.Text += System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + '0';
        }

        /// <summary>
        /// Copies the project's value and limits onto the extender so that Restore Defaults and
        /// range checks use the project's numbers rather than the designer's.
        /// </summary>
        private void SetTextBoxExtenderProperties(TextBox box, double dValue, double dDefault,
                                                  double dMin, double dMax)
        {
            SetTextBoxString(box, dValue);
            // The Default stored here is the value that Restore Defaults later reads back.
            numericTextBoxExtender[box].Default = dDefault;
            numericTextBoxExtender[box].Min = dMin;
            numericTextBoxExtender[box].Max = dMax;
        }

        /// <summary>
        /// Listeners receive the cumulative flag on every edit, not only when it flips. The event
        /// is skipped when nobody is subscribed.
        /// </summary>
        private void FireDirtyChanged()
        {
            // The event arguments are one of two static DirtyEventArgs members, chosen by the
            // current flag.
            if (this.DirtyChanged != null)
                this.DirtyChanged(this, bIsDirty ? SSI.Application.DirtyEventArgs.Dirty : SSI.Application.DirtyEventArgs.NotDirty);
        }

        /// <summary>
        /// Sets radio button selected to the starting strategy enum value given. 
        /// </summary>
        /// <param name="enumStart">Starting strategy to set as selected. </param>
        private void SetStartStrategy(StartingStrategy enumStart)
        {
            // Any value outside these six cases leaves the current radio selection unchanged.
            switch(enumStart)
            {
                // Setting Checked raises that radio button's CheckedChanged, which writes the
                // strategy to the project. A radio button that is already checked raises nothing.
                case StartingStrategy.DISTANCE:
                    this.rdDistance.Checked = true;
                    break;
                case StartingStrategy.HIERARCHICAL:
                    this.rdHierarchical.Checked = true;
                    break;
                case StartingStrategy.DENSITY:
                    this.rdDensity.Checked = true;
                    break;
                case StartingStrategy.MIXED:
                    this.rdMixed.Checked = true;
                    break;
                // Selecting either user-supplied strategy also enables the start-file group box
                // through its handler.
                case StartingStrategy.USER_SUPPLIED_GROUPS:
                    this.rdUserGroups.Checked = true;
                    break;
                case StartingStrategy.USER_SUPPLIED_MEANS:
                    this.rdUserMeans.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds both text box extenders.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the extenders registered in the designer container along with the other
            // components.
            if (disposing && (components != null)) 
                components.Dispose();
            // Control.Dispose also disposes the child controls added to Controls.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required by the Windows.Forms Designer.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxUserStartFile = new System.Windows.Forms.GroupBox();
            this.textBoxUserStartFile = new System.Windows.Forms.TextBox();
            this.textBoxMinUserCaseGroups = new System.Windows.Forms.TextBox();
            this.btBrowseUserStart = new System.Windows.Forms.Button();
            this.textBoxMaxUserCaseGroups = new System.Windows.Forms.TextBox();
            this.lblMinUserCaseGroups = new System.Windows.Forms.Label();
            this.lblMaxUserCaseGroups = new System.Windows.Forms.Label();
            this.groupBoxSolutionsSettings = new System.Windows.Forms.GroupBox();
            this.ckIncludeAllCases = new System.Windows.Forms.CheckBox();
            this.lblMinGroupSize = new System.Windows.Forms.Label();
            this.textBoxMinGroupSize = new System.Windows.Forms.TextBox();
            this.textBoxNumReplications = new System.Windows.Forms.TextBox();
            this.lblNumberReplications = new System.Windows.Forms.Label();
            this.lblOutlierDistance = new System.Windows.Forms.Label();
            this.lblMaxGroups = new System.Windows.Forms.Label();
            this.lblMinGroups = new System.Windows.Forms.Label();
            this.textBoxOutlierDistance = new System.Windows.Forms.TextBox();
            this.textBoxMaxGroups = new System.Windows.Forms.TextBox();
            this.textBoxMinGroups = new System.Windows.Forms.TextBox();
            this.rdUserMeans = new System.Windows.Forms.RadioButton();
            this.rdUserGroups = new System.Windows.Forms.RadioButton();
            this.groupBoxStartingPoint = new System.Windows.Forms.GroupBox();
            this.rdMixed = new System.Windows.Forms.RadioButton();
            this.rdDensity = new System.Windows.Forms.RadioButton();
            this.rdHierarchical = new System.Windows.Forms.RadioButton();
            this.rdDistance = new System.Windows.Forms.RadioButton();
            this.lblRandomSeed = new System.Windows.Forms.Label();
            this.textBoxRandomSeed = new System.Windows.Forms.TextBox();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.ckCenter = new System.Windows.Forms.CheckBox();
            this.ckStandardize = new System.Windows.Forms.CheckBox();
            this.groupBoxDefaults = new System.Windows.Forms.GroupBox();
            this.btRestoreDefaults = new System.Windows.Forms.Button();
            this.numericTextBoxExtender = new SSI.Forms.NumericTextBoxExtender(this.components);
            this.fileNameTextBoxExtender = new SSI.Forms.FileNameTextBoxExtender(this.components);
            this.groupBoxUserStartFile.SuspendLayout();
            this.groupBoxSolutionsSettings.SuspendLayout();
            this.groupBoxStartingPoint.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.groupBoxDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxUserStartFile
            // 
            this.groupBoxUserStartFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBoxUserStartFile.Controls.Add(this.textBoxUserStartFile);
            this.groupBoxUserStartFile.Controls.Add(this.textBoxMinUserCaseGroups);
            this.groupBoxUserStartFile.Controls.Add(this.btBrowseUserStart);
            this.groupBoxUserStartFile.Controls.Add(this.textBoxMaxUserCaseGroups);
            this.groupBoxUserStartFile.Controls.Add(this.lblMinUserCaseGroups);
            this.groupBoxUserStartFile.Controls.Add(this.lblMaxUserCaseGroups);
            this.groupBoxUserStartFile.Location = new System.Drawing.Point(6, 155);
            this.groupBoxUserStartFile.Name = "groupBoxUserStartFile";
            this.groupBoxUserStartFile.Size = new System.Drawing.Size(338, 100);
            this.groupBoxUserStartFile.TabIndex = 6;
            this.groupBoxUserStartFile.TabStop = false;
            this.groupBoxUserStartFile.Text = "User-defined start file";
            // 
            // textBoxUserStartFile
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxUserStartFile, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxUserStartFile, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxUserStartFile, 0D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxUserStartFile, true);
            this.numericTextBoxExtender.SetEnabled(this.textBoxUserStartFile, false);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxUserStartFile, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxUserStartFile, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxUserStartFile, ".csv");
            this.textBoxUserStartFile.Location = new System.Drawing.Point(6, 18);
            this.numericTextBoxExtender.SetMax(this.textBoxUserStartFile, 1.7976931348623157E+308D);
            this.numericTextBoxExtender.SetMin(this.textBoxUserStartFile, -1.7976931348623157E+308D);
            this.textBoxUserStartFile.Name = "textBoxUserStartFile";
            this.textBoxUserStartFile.Size = new System.Drawing.Size(291, 20);
            this.textBoxUserStartFile.TabIndex = 0;
            this.textBoxUserStartFile.TextChanged += new System.EventHandler(this.textBoxUserStartFile_TextChanged);
            // 
            // textBoxMinUserCaseGroups
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxMinUserCaseGroups, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxMinUserCaseGroups, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxMinUserCaseGroups, 2D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxMinUserCaseGroups, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMinUserCaseGroups, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMinUserCaseGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMinUserCaseGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxMinUserCaseGroups, "");
            this.textBoxMinUserCaseGroups.Location = new System.Drawing.Point(260, 46);
            this.numericTextBoxExtender.SetMax(this.textBoxMinUserCaseGroups, 25D);
            this.numericTextBoxExtender.SetMin(this.textBoxMinUserCaseGroups, 2D);
            this.textBoxMinUserCaseGroups.Name = "textBoxMinUserCaseGroups";
            this.textBoxMinUserCaseGroups.Size = new System.Drawing.Size(72, 20);
            this.textBoxMinUserCaseGroups.TabIndex = 3;
            this.textBoxMinUserCaseGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMinUserCaseGroups.TextChanged += new System.EventHandler(this.textBoxMinUserCaseGroups_TextChanged);
            // 
            // btBrowseUserStart
            // 
            this.btBrowseUserStart.Location = new System.Drawing.Point(303, 18);
            this.btBrowseUserStart.Name = "btBrowseUserStart";
            this.btBrowseUserStart.Size = new System.Drawing.Size(29, 23);
            this.btBrowseUserStart.TabIndex = 1;
            this.btBrowseUserStart.Text = "...";
            this.btBrowseUserStart.UseVisualStyleBackColor = true;
            this.btBrowseUserStart.Click += new System.EventHandler(this.btBrowseUserStart_Click);
            // 
            // textBoxMaxUserCaseGroups
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxMaxUserCaseGroups, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxMaxUserCaseGroups, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxMaxUserCaseGroups, 5D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxMaxUserCaseGroups, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMaxUserCaseGroups, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMaxUserCaseGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMaxUserCaseGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxMaxUserCaseGroups, "");
            this.textBoxMaxUserCaseGroups.Location = new System.Drawing.Point(260, 70);
            this.numericTextBoxExtender.SetMax(this.textBoxMaxUserCaseGroups, 25D);
            this.numericTextBoxExtender.SetMin(this.textBoxMaxUserCaseGroups, 2D);
            this.textBoxMaxUserCaseGroups.Name = "textBoxMaxUserCaseGroups";
            this.textBoxMaxUserCaseGroups.Size = new System.Drawing.Size(72, 20);
            this.textBoxMaxUserCaseGroups.TabIndex = 5;
            this.textBoxMaxUserCaseGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMaxUserCaseGroups.TextChanged += new System.EventHandler(this.textBoxMaxUserCaseGroups_TextChanged);
            // 
            // lblMinUserCaseGroups
            // 
            this.lblMinUserCaseGroups.Location = new System.Drawing.Point(33, 46);
            this.lblMinUserCaseGroups.Name = "lblMinUserCaseGroups";
            this.lblMinUserCaseGroups.Size = new System.Drawing.Size(219, 20);
            this.lblMinUserCaseGroups.TabIndex = 2;
            this.lblMinUserCaseGroups.Text = "Minimum number of groups in this file";
            this.lblMinUserCaseGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMaxUserCaseGroups
            // 
            this.lblMaxUserCaseGroups.Location = new System.Drawing.Point(33, 70);
            this.lblMaxUserCaseGroups.Name = "lblMaxUserCaseGroups";
            this.lblMaxUserCaseGroups.Size = new System.Drawing.Size(219, 20);
            this.lblMaxUserCaseGroups.TabIndex = 4;
            this.lblMaxUserCaseGroups.Text = "Maximum number of groups in this file";
            this.lblMaxUserCaseGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBoxSolutionsSettings
            // 
            this.groupBoxSolutionsSettings.Controls.Add(this.ckIncludeAllCases);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblMinGroupSize);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMinGroupSize);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxNumReplications);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblNumberReplications);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblOutlierDistance);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblMaxGroups);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblMinGroups);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxOutlierDistance);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMaxGroups);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMinGroups);
            this.groupBoxSolutionsSettings.Location = new System.Drawing.Point(0, 3);
            this.groupBoxSolutionsSettings.Name = "groupBoxSolutionsSettings";
            this.groupBoxSolutionsSettings.Size = new System.Drawing.Size(352, 193);
            this.groupBoxSolutionsSettings.TabIndex = 0;
            this.groupBoxSolutionsSettings.TabStop = false;
            this.groupBoxSolutionsSettings.Text = "General";
            // 
            // ckIncludeAllCases
            // 
            this.ckIncludeAllCases.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckIncludeAllCases.Location = new System.Drawing.Point(72, 138);
            this.ckIncludeAllCases.Name = "ckIncludeAllCases";
            this.ckIncludeAllCases.Size = new System.Drawing.Size(214, 19);
            this.ckIncludeAllCases.TabIndex = 8;
            this.ckIncludeAllCases.Text = "Include all cases (no outliers)";
            this.ckIncludeAllCases.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ckIncludeAllCases.UseVisualStyleBackColor = true;
            this.ckIncludeAllCases.CheckedChanged += new System.EventHandler(this.ckIncludeAllCases_CheckedChanged);
            // 
            // lblMinGroupSize
            // 
            this.lblMinGroupSize.Location = new System.Drawing.Point(8, 103);
            this.lblMinGroupSize.Name = "lblMinGroupSize";
            this.lblMinGroupSize.Size = new System.Drawing.Size(256, 20);
            this.lblMinGroupSize.TabIndex = 6;
            this.lblMinGroupSize.Text = "Minimum group size";
            this.lblMinGroupSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxMinGroupSize
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxMinGroupSize, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxMinGroupSize, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxMinGroupSize, 1D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxMinGroupSize, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMinGroupSize, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMinGroupSize, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMinGroupSize, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxMinGroupSize, "");
            this.textBoxMinGroupSize.Location = new System.Drawing.Point(272, 103);
            this.numericTextBoxExtender.SetMax(this.textBoxMinGroupSize, 1000000D);
            this.numericTextBoxExtender.SetMin(this.textBoxMinGroupSize, 1D);
            this.textBoxMinGroupSize.Name = "textBoxMinGroupSize";
            this.textBoxMinGroupSize.Size = new System.Drawing.Size(72, 20);
            this.textBoxMinGroupSize.TabIndex = 7;
            this.textBoxMinGroupSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMinGroupSize.TextChanged += new System.EventHandler(this.textBoxMinGroupSize_TextChanged);
            // 
            // textBoxNumReplications
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxNumReplications, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxNumReplications, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxNumReplications, 1D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxNumReplications, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxNumReplications, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxNumReplications, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxNumReplications, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxNumReplications, "");
            this.textBoxNumReplications.Location = new System.Drawing.Point(272, 64);
            this.numericTextBoxExtender.SetMax(this.textBoxNumReplications, 1000D);
            this.numericTextBoxExtender.SetMin(this.textBoxNumReplications, 1D);
            this.textBoxNumReplications.Name = "textBoxNumReplications";
            this.textBoxNumReplications.Size = new System.Drawing.Size(72, 20);
            this.textBoxNumReplications.TabIndex = 5;
            this.textBoxNumReplications.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxNumReplications.TextChanged += new System.EventHandler(this.textBoxNumReplications_TextChanged);
            // 
            // lblNumberReplications
            // 
            this.lblNumberReplications.Location = new System.Drawing.Point(8, 64);
            this.lblNumberReplications.Name = "lblNumberReplications";
            this.lblNumberReplications.Size = new System.Drawing.Size(256, 20);
            this.lblNumberReplications.TabIndex = 4;
            this.lblNumberReplications.Text = "Number of replications for each solution";
            this.lblNumberReplications.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblOutlierDistance
            // 
            this.lblOutlierDistance.Location = new System.Drawing.Point(8, 160);
            this.lblOutlierDistance.Name = "lblOutlierDistance";
            this.lblOutlierDistance.Size = new System.Drawing.Size(256, 20);
            this.lblOutlierDistance.TabIndex = 9;
            this.lblOutlierDistance.Text = "Outlier distance";
            this.lblOutlierDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            // textBoxOutlierDistance
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxOutlierDistance, true);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxOutlierDistance, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxOutlierDistance, 3D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxOutlierDistance, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxOutlierDistance, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxOutlierDistance, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxOutlierDistance, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxOutlierDistance, "");
            this.textBoxOutlierDistance.Location = new System.Drawing.Point(272, 160);
            this.numericTextBoxExtender.SetMax(this.textBoxOutlierDistance, 10D);
            this.numericTextBoxExtender.SetMin(this.textBoxOutlierDistance, 0D);
            this.textBoxOutlierDistance.Name = "textBoxOutlierDistance";
            this.textBoxOutlierDistance.Size = new System.Drawing.Size(72, 20);
            this.textBoxOutlierDistance.TabIndex = 10;
            this.textBoxOutlierDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxOutlierDistance.TextChanged += new System.EventHandler(this.textBoxOutlierDistance_TextChanged);
            // 
            // textBoxMaxGroups
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxMaxGroups, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxMaxGroups, false);
            this.numericTextBoxExtender.SetDefault(this.textBoxMaxGroups, 2D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxMaxGroups, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMaxGroups, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMaxGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMaxGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxMaxGroups, "");
            this.textBoxMaxGroups.Location = new System.Drawing.Point(272, 40);
            this.numericTextBoxExtender.SetMax(this.textBoxMaxGroups, 30D);
            this.numericTextBoxExtender.SetMin(this.textBoxMaxGroups, 1D);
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
            this.numericTextBoxExtender.SetDefault(this.textBoxMinGroups, 2D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxMinGroups, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMinGroups, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMinGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxMinGroups, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxMinGroups, "");
            this.textBoxMinGroups.Location = new System.Drawing.Point(272, 16);
            this.numericTextBoxExtender.SetMax(this.textBoxMinGroups, 30D);
            this.numericTextBoxExtender.SetMin(this.textBoxMinGroups, 1D);
            this.textBoxMinGroups.Name = "textBoxMinGroups";
            this.textBoxMinGroups.Size = new System.Drawing.Size(72, 20);
            this.textBoxMinGroups.TabIndex = 1;
            this.textBoxMinGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMinGroups.TextChanged += new System.EventHandler(this.textBoxMinGroups_TextChanged);
            // 
            // rdUserMeans
            // 
            this.rdUserMeans.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdUserMeans.AutoSize = true;
            this.rdUserMeans.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdUserMeans.Location = new System.Drawing.Point(164, 122);
            this.rdUserMeans.Name = "rdUserMeans";
            this.rdUserMeans.Size = new System.Drawing.Size(119, 17);
            this.rdUserMeans.TabIndex = 5;
            this.rdUserMeans.TabStop = true;
            this.rdUserMeans.Text = "User-defined means";
            this.rdUserMeans.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdUserMeans.UseVisualStyleBackColor = true;
            this.rdUserMeans.CheckedChanged += new System.EventHandler(this.rdUserMeans_CheckedChanged);
            // 
            // rdUserGroups
            // 
            this.rdUserGroups.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdUserGroups.AutoSize = true;
            this.rdUserGroups.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdUserGroups.Location = new System.Drawing.Point(109, 101);
            this.rdUserGroups.Name = "rdUserGroups";
            this.rdUserGroups.Size = new System.Drawing.Size(174, 17);
            this.rdUserGroups.TabIndex = 4;
            this.rdUserGroups.TabStop = true;
            this.rdUserGroups.Text = "User-defined group membership";
            this.rdUserGroups.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdUserGroups.UseVisualStyleBackColor = true;
            this.rdUserGroups.CheckedChanged += new System.EventHandler(this.rdUserGroups_CheckedChanged);
            // 
            // groupBoxStartingPoint
            // 
            this.groupBoxStartingPoint.Controls.Add(this.groupBoxUserStartFile);
            this.groupBoxStartingPoint.Controls.Add(this.rdUserMeans);
            this.groupBoxStartingPoint.Controls.Add(this.rdUserGroups);
            this.groupBoxStartingPoint.Controls.Add(this.rdMixed);
            this.groupBoxStartingPoint.Controls.Add(this.rdDensity);
            this.groupBoxStartingPoint.Controls.Add(this.rdHierarchical);
            this.groupBoxStartingPoint.Controls.Add(this.rdDistance);
            this.groupBoxStartingPoint.Controls.Add(this.lblRandomSeed);
            this.groupBoxStartingPoint.Controls.Add(this.textBoxRandomSeed);
            this.groupBoxStartingPoint.Location = new System.Drawing.Point(359, 3);
            this.groupBoxStartingPoint.Name = "groupBoxStartingPoint";
            this.groupBoxStartingPoint.Size = new System.Drawing.Size(351, 302);
            this.groupBoxStartingPoint.TabIndex = 2;
            this.groupBoxStartingPoint.TabStop = false;
            this.groupBoxStartingPoint.Text = "Starting Point";
            // 
            // rdMixed
            // 
            this.rdMixed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdMixed.AutoSize = true;
            this.rdMixed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdMixed.Location = new System.Drawing.Point(76, 79);
            this.rdMixed.Name = "rdMixed";
            this.rdMixed.Size = new System.Drawing.Size(207, 17);
            this.rdMixed.TabIndex = 3;
            this.rdMixed.TabStop = true;
            this.rdMixed.Text = "Mixed (Distance, Hierarchical, Density)";
            this.rdMixed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdMixed.UseVisualStyleBackColor = true;
            this.rdMixed.CheckedChanged += new System.EventHandler(this.rdMixed_CheckedChanged);
            // 
            // rdDensity
            // 
            this.rdDensity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdDensity.AutoSize = true;
            this.rdDensity.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDensity.Location = new System.Drawing.Point(191, 58);
            this.rdDensity.Name = "rdDensity";
            this.rdDensity.Size = new System.Drawing.Size(92, 17);
            this.rdDensity.TabIndex = 2;
            this.rdDensity.TabStop = true;
            this.rdDensity.Text = "Density-based";
            this.rdDensity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDensity.UseVisualStyleBackColor = true;
            this.rdDensity.CheckedChanged += new System.EventHandler(this.rdDensity_CheckedChanged);
            // 
            // rdHierarchical
            // 
            this.rdHierarchical.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdHierarchical.AutoSize = true;
            this.rdHierarchical.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdHierarchical.Location = new System.Drawing.Point(170, 37);
            this.rdHierarchical.Name = "rdHierarchical";
            this.rdHierarchical.Size = new System.Drawing.Size(113, 17);
            this.rdHierarchical.TabIndex = 1;
            this.rdHierarchical.TabStop = true;
            this.rdHierarchical.Text = "Hierarchical-based";
            this.rdHierarchical.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdHierarchical.UseVisualStyleBackColor = true;
            this.rdHierarchical.CheckedChanged += new System.EventHandler(this.rdHierarchical_CheckedChanged);
            // 
            // rdDistance
            // 
            this.rdDistance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.rdDistance.AutoSize = true;
            this.rdDistance.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDistance.Location = new System.Drawing.Point(184, 16);
            this.rdDistance.Name = "rdDistance";
            this.rdDistance.Size = new System.Drawing.Size(99, 17);
            this.rdDistance.TabIndex = 0;
            this.rdDistance.TabStop = true;
            this.rdDistance.Text = "Distance-based";
            this.rdDistance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdDistance.UseVisualStyleBackColor = true;
            this.rdDistance.CheckedChanged += new System.EventHandler(this.rdDistance_CheckedChanged);
            // 
            // lblRandomSeed
            // 
            this.lblRandomSeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRandomSeed.Location = new System.Drawing.Point(8, 276);
            this.lblRandomSeed.Name = "lblRandomSeed";
            this.lblRandomSeed.Size = new System.Drawing.Size(256, 20);
            this.lblRandomSeed.TabIndex = 7;
            this.lblRandomSeed.Text = "Random starting seed";
            this.lblRandomSeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxRandomSeed
            // 
            this.numericTextBoxExtender.SetAllowDecimal(this.textBoxRandomSeed, false);
            this.numericTextBoxExtender.SetAllowNegative(this.textBoxRandomSeed, false);
            this.textBoxRandomSeed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericTextBoxExtender.SetDefault(this.textBoxRandomSeed, 0D);
            this.fileNameTextBoxExtender.SetEnabled(this.textBoxRandomSeed, false);
            this.numericTextBoxExtender.SetEnabled(this.textBoxRandomSeed, true);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxRandomSeed, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetErrorColor(this.textBoxRandomSeed, System.Drawing.Color.Red);
            this.fileNameTextBoxExtender.SetExtensions(this.textBoxRandomSeed, "");
            this.textBoxRandomSeed.Location = new System.Drawing.Point(272, 276);
            this.numericTextBoxExtender.SetMax(this.textBoxRandomSeed, 10000D);
            this.numericTextBoxExtender.SetMin(this.textBoxRandomSeed, 0D);
            this.textBoxRandomSeed.Name = "textBoxRandomSeed";
            this.textBoxRandomSeed.Size = new System.Drawing.Size(72, 20);
            this.textBoxRandomSeed.TabIndex = 8;
            this.textBoxRandomSeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxRandomSeed.TextChanged += new System.EventHandler(this.textBoxRandomSeed_TextChanged);
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.ckCenter);
            this.groupBoxData.Controls.Add(this.ckStandardize);
            this.groupBoxData.Location = new System.Drawing.Point(0, 202);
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
            this.groupBoxDefaults.Location = new System.Drawing.Point(359, 311);
            this.groupBoxDefaults.Name = "groupBoxDefaults";
            this.groupBoxDefaults.Size = new System.Drawing.Size(351, 48);
            this.groupBoxDefaults.TabIndex = 3;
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
            // KMeansSettingsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBoxSolutionsSettings);
            this.Controls.Add(this.groupBoxStartingPoint);
            this.Controls.Add(this.groupBoxData);
            this.Controls.Add(this.groupBoxDefaults);
            this.Name = "KMeansSettingsView";
            this.Size = new System.Drawing.Size(710, 376);
            this.Load += new System.EventHandler(this.KMeansSettingsView_Load);
            this.VisibleChanged += new System.EventHandler(this.KMeansSettingsView_Load);
            this.groupBoxUserStartFile.ResumeLayout(false);
            this.groupBoxUserStartFile.PerformLayout();
            this.groupBoxSolutionsSettings.ResumeLayout(false);
            this.groupBoxSolutionsSettings.PerformLayout();
            this.groupBoxStartingPoint.ResumeLayout(false);
            this.groupBoxStartingPoint.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxDefaults.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Enabled only by the two user-supplied strategy handlers. Each of the other four strategy
        /// handlers disables it.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxUserStartFile;
        /// <summary>
        /// This is the only box with the file name extender turned on (".csv"). The numeric
        /// extender is off for it.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxUserStartFile;
        /// <summary>
        /// Indexed by TextBox to reach each box's Default, Min, Max and AllowDecimal. Load
        /// overwrites the designer values, and Restore Defaults reads Default.
        /// </summary>
        private SSI.Forms.NumericTextBoxExtender numericTextBoxExtender;
        /// <summary>
        /// Marks the start file box's text with its error color when the extension is not ".csv".
        /// It is disabled for every other box.
        /// </summary>
        private SSI.Forms.FileNameTextBoxExtender fileNameTextBoxExtender;
        private TextBox textBoxMinUserCaseGroups;
        private Button btBrowseUserStart;
        private TextBox textBoxMaxUserCaseGroups;
        private Label lblMinUserCaseGroups;
        private Label lblMaxUserCaseGroups;
        private GroupBox groupBoxSolutionsSettings;
        /// <summary>
        /// Its Checked state drives textBoxOutlierDistance.Enabled. The outlier box is editable
        /// only while this is unchecked.
        /// </summary>
        private CheckBox ckIncludeAllCases;
        private Label lblMinGroupSize;
        private TextBox textBoxMinGroupSize;
        private TextBox textBoxNumReplications;
        private Label lblNumberReplications;
        private Label lblOutlierDistance;
        private Label lblMaxGroups;
        private Label lblMinGroups;
        /// <summary>
        /// This is the only numeric box with decimals allowed. The designer gives it the range 0 to
        /// 10 and default 3.
        /// </summary>
        private TextBox textBoxOutlierDistance;
        private TextBox textBoxMaxGroups;
        private TextBox textBoxMinGroups;
        /// <summary>
        /// Enables the file path but disables the group-count rows.
        /// </summary>
        private RadioButton rdUserMeans;
        /// <summary>
        /// Enables the file path and both group-count rows.
        /// </summary>
        private RadioButton rdUserGroups;
        private GroupBox groupBoxStartingPoint;
        private RadioButton rdMixed;
        private RadioButton rdDensity;
        private RadioButton rdHierarchical;
        private RadioButton rdDistance;
        private Label lblRandomSeed;
        /// <summary>
        /// Whole numbers only. The designer range is 0 to 10000, later replaced by the project's
        /// limits.
        /// </summary>
        private TextBox textBoxRandomSeed;
        private GroupBox groupBoxData;
        private CheckBox ckCenter;
        private CheckBox ckStandardize;
        private GroupBox groupBoxDefaults;
        /// <summary>
        /// Asks for confirmation, then pushes every stored default back through the controls.
        /// </summary>
        private Button btRestoreDefaults;


        #endregion
    }
}
