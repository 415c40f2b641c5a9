/*
 * Keeps a settings page and a cluster project in step for the group-count range, the linkage
 * method and the standardize and center flags. On Load and on every VisibleChanged, the load
 * handler pulls each current value, default and bound from the project into the controls. Each
 * control's change handler then writes its value back through a project setter. The setters'
 * results are OR-ed into one dirty flag, which goes to DirtyChanged subscribers after every edit.
 * Restore Defaults pushes the defaults kept from the last load through the same controls, so those
 * writes take the same handler path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using ClusterWin.ClusterProject;
using SSI.Application;
using SSI.Forms;
using SSI.Data;

namespace ClusterWin
{
    /// <summary>
    /// Settings page that reads its values from the project on load and writes each edit straight
    /// back to it. Project must be set before the control loads or is edited.
    /// </summary>
    public class CtrlHierarchicalSettings : UserControl
    {
        public CtrlHierarchicalSettings()
        {
            // Builds the controls and wires every change handler. It also wires the load handler
            // to both Load and VisibleChanged.
            InitializeComponent();
        }

        #region Public Methods

        /// <summary>
        /// Write-only. Setting it does not refresh the controls; the new project's values appear on
        /// the next Load or VisibleChanged.
        /// </summary>
        public IClusterProject Project
        {
            set { IProject = value; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Also wired to VisibleChanged, so the values are re-read from the project each time the
        /// control is shown or hidden.
        /// </summary>
        private void CtrlHierarchicalSettings_Load(object sender, EventArgs e)
        {
            // With no project, the controls keep their designer state: empty boxes, nothing
            // checked.
            if (IProject != null)
            {
                // These zeros are only placeholders, since the Get calls overwrite all four.
                int iMin = 0;
                int iCur = 0;
                int iDef = 0;
                int iMax = 0;
                // The four values are passed by ref and reused for the max-groups call below.
                IProject.GetMinGroups(ref iCur, ref iDef, ref iMin, ref iMax);
                // Setting the text raises textBoxMinGroups_TextChanged, which writes the value
                // back to the project and can mark the page dirty.
                SetTextBoxExtenderProperties(textBoxMinGroups,
                    iCur, iDef, iMin, iMax);

                // Same ref order as the min call: current, default, min, max.
                IProject.GetMaxGroups(ref iCur, ref iDef, ref iMin, ref iMax);
                SetTextBoxExtenderProperties(textBoxMaxGroups,
                    iCur, iDef, iMin, iMax);

                // The project fills in the linkage default. The field initializer is used only if
                // the project leaves it unchanged.
                HierarchicalLinkageMethod enumRet = IProject.GetLinkageMethod(ref enumLinkDefault);
                // A method other than these two leaves both radio buttons as they were.
                if (enumRet == HierarchicalLinkageMethod.AverageLinkage)
                    rdAverageLinkage.Checked = true;
                else if (enumRet == HierarchicalLinkageMethod.CompleteLinkage)
                    rdCompleteLinkage.Checked = true;

                // Reused for both the standardize and center calls, each of which overwrites it.
                bool bCurrent = true;
                // bStandardizeDefault goes by ref, so the project stores its default in the field
                // that Restore Defaults reads later.
                IProject.GetStandardize(ref bCurrent, ref bStandardizeDefault);
                ckStandardize.Checked = bCurrent;

                IProject.GetCenter(ref bCurrent, ref bCenterDefault);
                ckCenter.Checked = bCurrent;
            }
        }

        /// <summary>
        /// The box text is converted to an int and handed to the project. The setter's bool result
        /// is taken as "this changed something".
        /// </summary>
        private void textBoxMinGroups_TextChanged(object sender, EventArgs e)
        {
            // Dirty is only ever OR-ed in, so once any setter reports a change the page stays
            // dirty.
            bIsDirty |= IProject.SetMinGroups(SafeConvert.ToInt32(textBoxMinGroups.Text, 0));
            // Runs on every TextChanged, including the ones raised by the load handler and by
            // Restore Defaults.
            FireDirtyChanged();
        }

        private void textBoxMaxGroups_TextChanged(object sender, EventArgs e)
        {
            bIsDirty |= IProject.SetMaxGroups(SafeConvert.ToInt32(textBoxMaxGroups.Text, 0));
            FireDirtyChanged();
        }

        private void rdAverageLinkage_CheckedChanged(object sender, EventArgs e)
        {
            bIsDirty |= IProject.SetLinkageMethod(HierarchicalLinkageMethod.AverageLinkage);
            FireDirtyChanged();
        }

        private void rdCompleteLinkage_CheckedChanged(object sender, EventArgs e)
        {
            bIsDirty |= IProject.SetLinkageMethod(HierarchicalLinkageMethod.CompleteLinkage);
            FireDirtyChanged();
        }

        private void ckStandardize_CheckedChanged(object sender, EventArgs e)
        {
            bIsDirty |= IProject.SetStandardize(ckStandardize.Checked);
            FireDirtyChanged();
        }

        private void ckCenter_CheckedChanged(object sender, EventArgs e)
        {
            bIsDirty |= IProject.SetCenter(ckCenter.Checked);
            FireDirtyChanged();
        }

        private void btRestoreDefaults_Click(object sender, EventArgs e)
        {
            DialogResult eRet = MessageBox.Show(
                "Restoring the default settings will replace your current settings.  Do you want to continue?",
                "Restore Defaults",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // YesNo offers only two answers, so anything but No goes on to restore.
            if (eRet == DialogResult.No)
                return;

            // Each assignment below raises the matching change handler, which writes the default
            // to the project. A checkbox already at its default raises nothing.
            SetTextBoxString(textBoxMinGroups, numericTextBoxExtender[textBoxMinGroups].Default);
            // The Default read here is whatever the last load stored, or the designer's 0 if no
            // load with a project has run.
            SetTextBoxString(textBoxMaxGroups, numericTextBoxExtender[textBoxMaxGroups].Default);

            // enumLinkDefault is the project's default from the last load, or AverageLinkage if no
            // load has filled it.
            if (enumLinkDefault == HierarchicalLinkageMethod.AverageLinkage)
                rdAverageLinkage.Checked = true;
            else if (enumLinkDefault == HierarchicalLinkageMethod.CompleteLinkage)
                rdCompleteLinkage.Checked = true;

            ckStandardize.Checked = bStandardizeDefault;
            ckCenter.Checked = bCenterDefault;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Subscribers receive the running dirty state after each edit.
        /// </summary>
        public event DirtyEventHandler DirtyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// With AllowDecimal, a whole number gets a decimal part in the current culture, e.g. 5
        /// becomes "5.0" or "5,0". The group boxes disallow decimals, so they show "5".
        /// </summary>
        private void SetTextBoxString(TextBox box, double dValue)
        {
            box.Text = dValue.ToString();
            if (this.numericTextBoxExtender[box].AllowDecimal &&
                (box.Text.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) == -1))
            {
                // A second assignment to Text, so TextChanged runs twice here. Example:
                // AllowDecimal on, value 3 in an en-US culture gives "3" and then "3.0". A value
                // of 2.5 already holds the separator and stays "2.5".
                box.Text = box.Text + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + "0";
            }
        }

        /// <summary>
        /// The int values from the project are widened to double to match the extender's
        /// properties.
        /// </summary>
        private void SetTextBoxExtenderProperties(TextBox box,
            double dValue, double dDefault, double dMin, double dMax)
        {
            // The text is set before the bounds, so the TextChanged it raises runs while the
            // previous Default, Min and Max are still in place.
            SetTextBoxString(box, dValue);
            this.numericTextBoxExtender[box].Default = dDefault;
            this.numericTextBoxExtender[box].Min = dMin;
            this.numericTextBoxExtender[box].Max = dMax;
        }

        /// <summary>
        /// With no subscribers, nothing is sent, but bIsDirty still keeps its value.
        /// </summary>
        private void FireDirtyChanged()
        {
            // Sends the running flag even when this edit changed nothing.
            if (DirtyChanged != null)
                DirtyChanged(this, bIsDirty ? DirtyEventArgs.Dirty : DirtyEventArgs.NotDirty);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns numericTextBoxExtender, so disposing it releases the extender too.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxSolutionsSettings = new System.Windows.Forms.GroupBox();
            this.rdCompleteLinkage = new System.Windows.Forms.RadioButton();
            this.rdAverageLinkage = new System.Windows.Forms.RadioButton();
            this.lblMaxGroups = new System.Windows.Forms.Label();
            this.lblMinGroups = new System.Windows.Forms.Label();
            this.textBoxMaxGroups = new System.Windows.Forms.TextBox();
            this.textBoxMinGroups = new System.Windows.Forms.TextBox();
            this.groupBoxData = new System.Windows.Forms.GroupBox();
            this.ckCenter = new System.Windows.Forms.CheckBox();
            this.ckStandardize = new System.Windows.Forms.CheckBox();
            this.groupBoxDefaults = new System.Windows.Forms.GroupBox();
            this.btRestoreDefaults = new System.Windows.Forms.Button();
            this.numericTextBoxExtender = new SSI.Forms.NumericTextBoxExtender(this.components);
            this.groupBoxSolutionsSettings.SuspendLayout();
            this.groupBoxData.SuspendLayout();
            this.groupBoxDefaults.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSolutionsSettings
            // 
            this.groupBoxSolutionsSettings.Controls.Add(this.rdCompleteLinkage);
            this.groupBoxSolutionsSettings.Controls.Add(this.rdAverageLinkage);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblMaxGroups);
            this.groupBoxSolutionsSettings.Controls.Add(this.lblMinGroups);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMaxGroups);
            this.groupBoxSolutionsSettings.Controls.Add(this.textBoxMinGroups);
            this.groupBoxSolutionsSettings.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSolutionsSettings.Name = "groupBoxSolutionsSettings";
            this.groupBoxSolutionsSettings.Size = new System.Drawing.Size(352, 132);
            this.groupBoxSolutionsSettings.TabIndex = 0;
            this.groupBoxSolutionsSettings.TabStop = false;
            this.groupBoxSolutionsSettings.Text = "General";
            // 
            // rdCompleteLinkage
            // 
            this.rdCompleteLinkage.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdCompleteLinkage.Location = new System.Drawing.Point(151, 98);
            this.rdCompleteLinkage.Name = "rdCompleteLinkage";
            this.rdCompleteLinkage.Size = new System.Drawing.Size(135, 24);
            this.rdCompleteLinkage.TabIndex = 5;
            this.rdCompleteLinkage.TabStop = true;
            this.rdCompleteLinkage.Text = "Complete Linkage";
            this.rdCompleteLinkage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdCompleteLinkage.UseVisualStyleBackColor = true;
            this.rdCompleteLinkage.CheckedChanged += new System.EventHandler(this.rdCompleteLinkage_CheckedChanged);
            // 
            // rdAverageLinkage
            // 
            this.rdAverageLinkage.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdAverageLinkage.Location = new System.Drawing.Point(151, 77);
            this.rdAverageLinkage.Name = "rdAverageLinkage";
            this.rdAverageLinkage.Size = new System.Drawing.Size(135, 24);
            this.rdAverageLinkage.TabIndex = 4;
            this.rdAverageLinkage.TabStop = true;
            this.rdAverageLinkage.Text = "Average Linkage";
            this.rdAverageLinkage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rdAverageLinkage.UseVisualStyleBackColor = true;
            this.rdAverageLinkage.CheckedChanged += new System.EventHandler(this.rdAverageLinkage_CheckedChanged);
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
            this.numericTextBoxExtender.SetDefault(this.textBoxMaxGroups, 0);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMaxGroups, false);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMaxGroups, System.Drawing.Color.Red);
            this.textBoxMaxGroups.Location = new System.Drawing.Point(272, 40);
            this.numericTextBoxExtender.SetMax(this.textBoxMaxGroups, 1.7976931348623157E+308);
            this.numericTextBoxExtender.SetMin(this.textBoxMaxGroups, -1.7976931348623157E+308);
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
            this.numericTextBoxExtender.SetDefault(this.textBoxMinGroups, 0);
            this.numericTextBoxExtender.SetEnabled(this.textBoxMinGroups, false);
            this.numericTextBoxExtender.SetErrorColor(this.textBoxMinGroups, System.Drawing.Color.Red);
            this.textBoxMinGroups.Location = new System.Drawing.Point(272, 16);
            this.numericTextBoxExtender.SetMax(this.textBoxMinGroups, 1.7976931348623157E+308);
            this.numericTextBoxExtender.SetMin(this.textBoxMinGroups, -1.7976931348623157E+308);
            this.textBoxMinGroups.Name = "textBoxMinGroups";
            this.textBoxMinGroups.Size = new System.Drawing.Size(72, 20);
            this.textBoxMinGroups.TabIndex = 1;
            this.textBoxMinGroups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMinGroups.TextChanged += new System.EventHandler(this.textBoxMinGroups_TextChanged);
            // 
            // groupBoxData
            // 
            this.groupBoxData.Controls.Add(this.ckCenter);
            this.groupBoxData.Controls.Add(this.ckStandardize);
            this.groupBoxData.Location = new System.Drawing.Point(0, 138);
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
            this.groupBoxDefaults.Location = new System.Drawing.Point(0, 213);
            this.groupBoxDefaults.Name = "groupBoxDefaults";
            this.groupBoxDefaults.Size = new System.Drawing.Size(352, 48);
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
            // CtrlHierarchicalSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBoxDefaults);
            this.Controls.Add(this.groupBoxData);
            this.Controls.Add(this.groupBoxSolutionsSettings);
            this.Name = "CtrlHierarchicalSettings";
            this.Size = new System.Drawing.Size(400, 300);
            this.VisibleChanged += new System.EventHandler(this.CtrlHierarchicalSettings_Load);
            this.Load += new System.EventHandler(this.CtrlHierarchicalSettings_Load);
            this.groupBoxSolutionsSettings.ResumeLayout(false);
            this.groupBoxSolutionsSettings.PerformLayout();
            this.groupBoxData.ResumeLayout(false);
            this.groupBoxDefaults.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Null until Project is set. The change handlers use it without a null check.
        /// </summary>
        private IClusterProject IProject;
        /// <summary>
        /// Nothing shown here ever clears it, so once set it stays true for this control's
        /// lifetime.
        /// </summary>
        private bool bIsDirty;
        /// <summary>
        /// Filled by GetLinkageMethod on each load and read only by Restore Defaults.
        /// </summary>
        private HierarchicalLinkageMethod enumLinkDefault = HierarchicalLinkageMethod.AverageLinkage;
        /// <summary>
        /// Overwritten by GetStandardize on each load. The initializer matters only before the
        /// first load.
        /// </summary>
        private bool bStandardizeDefault = true;
        /// <summary>
        /// Overwritten by GetCenter on each load, like bStandardizeDefault.
        /// </summary>
        private bool bCenterDefault = true;

        private IContainer components;
        private GroupBox groupBoxSolutionsSettings;
        private Label lblMaxGroups;
        private Label lblMinGroups;
        private TextBox textBoxMaxGroups;
        private TextBox textBoxMinGroups;
        private GroupBox groupBoxData;
        private CheckBox ckCenter;
        private CheckBox ckStandardize;
        private GroupBox groupBoxDefaults;
        private Button btRestoreDefaults;
        private RadioButton rdCompleteLinkage;
        private RadioButton rdAverageLinkage;
        /// <summary>
        /// Holds per-box Default, Min, Max and AllowDecimal settings, read through its indexer
        /// keyed by TextBox.
        /// </summary>
        private NumericTextBoxExtender numericTextBoxExtender;
        #endregion
    }
}
