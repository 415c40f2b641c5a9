/*
 * Lets the user pick one clustering setup for an ensemble run: K-Means with one of three starting
 * strategies, or hierarchical with one of two linkages, plus a group count from 2 to 30. The
 * caller sets Method, StartStrategy, Linkage and NumGroups, and Load copies them into the
 * controls. Each radio and numeric handler then writes the user's choice straight back into the
 * same fields, so the caller reads the chosen values from the properties after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClusterWin
{
	/// <summary>
	/// Summary description for FormAddEnsembleRun.
	/// </summary>
	public class FormAddEnsembleRun : System.Windows.Forms.Form
	{
		/// <summary>
		/// Selects which radio group Load fills: KMeans reads enumStart, Hierarchical reads
		/// enumLinkage, and the field for the other method is left untouched.
		/// </summary>
		ClusterProject.ClusterMethod enumMethod;
		ClusterProject.StartingStrategy enumStart;
		/// <summary>
		/// Method and start strategy begin at their enum defaults; only the linkage is given one,
		/// so Linkage reads Average unless the caller sets it.
		/// </summary>
		ClusterProject.HierarchicalLinkageMethod enumLinkage = ClusterProject.HierarchicalLinkageMethod.Average;
		/// <summary>
		/// Must stay within numGroups' range of 2 to 30, because Load copies it into the control,
		/// which throws on a value outside that range.
		/// </summary>
		int iNumGroups = 2;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton rdKMeansDistance;
		private System.Windows.Forms.RadioButton rdHierarchicalAverage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numGroups;
		private System.Windows.Forms.RadioButton rdKMeansDensity;
		private System.Windows.Forms.RadioButton rdKMeansHierarchical;
		private System.Windows.Forms.RadioButton rdHierarchicalComplete;
		private System.Windows.Forms.Button btAdd;
		private System.Windows.Forms.Button btCancel;

		/// <summary>
		/// The setters only store values. The controls pick them up when Load runs, so values set
		/// after the dialog is shown do not reach the controls.
		/// </summary>
		public ClusterProject.ClusterMethod Method
		{
			get
			{
				return enumMethod;
			}
			set
			{
				enumMethod = value;
			}
		}
		public ClusterProject.StartingStrategy StartStrategy
		{
			get
			{
				return enumStart;
			}
			set
			{
				enumStart = value;
			}
		}
		public ClusterProject.HierarchicalLinkageMethod Linkage
		{
			get
			{
				return enumLinkage;
			}
			set
			{
				enumLinkage = value;
			}
		}

		public int NumGroups
		{
			get
			{
				return iNumGroups;
			}
			set
			{
				iNumGroups = value;
			}
		}

		/// <summary>
		/// Relabels the accept button only; whatever its text, the button still closes the dialog
		/// with DialogResult.OK.
		/// </summary>
		public string ButtonText
		{
			set
			{
				btAdd.Text = value;
			}
		}

		public FormAddEnsembleRun()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Checking a radio button here raises its CheckedChanged, which writes the same values
		/// back. A combination with no matching button leaves none checked and the fields as they
		/// were.
		/// </summary>
		private void FormAddEnsembleRun_Load(object sender, System.EventArgs e)
		{
			// This is set before the radio buttons. If the value differs from the control's
			// current one, ValueChanged fires and stores the same number back; for example, 5
			// moves the control from 2 to 5 and iNumGroups stays 5.
			numGroups.Value = iNumGroups;
			// For example, KMeans with Density checks rdKMeansDensity, whose handler rewrites
			// KMeans and Density, so the fields stay as the caller set them.
			if ( enumMethod == ClusterProject.ClusterMethod.KMeans )
			{
				if ( enumStart == ClusterProject.StartingStrategy.RandomPartition )
				{
					rdKMeansDistance.Checked = true;
				}
				else if ( enumStart == ClusterProject.StartingStrategy.Density )
				{
					rdKMeansDensity.Checked = true;
				}
				else if ( enumStart == ClusterProject.StartingStrategy.Hierarchical )
				{
					rdKMeansHierarchical.Checked = true;
				}
			}
			else if ( enumMethod == ClusterProject.ClusterMethod.Hierarchical )
			{
				if ( enumLinkage == ClusterProject.HierarchicalLinkageMethod.Average )
				{
					rdHierarchicalAverage.Checked = true;
				}
				else if ( enumLinkage == ClusterProject.HierarchicalLinkageMethod.Complete )
				{
					rdHierarchicalComplete.Checked = true;
				}
			}
		}

		/// <summary>
		/// The handlers ignore Checked, so each also runs when its own button is unchecked; the
		/// fields end up right only because the newly checked button's handler runs after the
		/// unchecked one's.
		/// </summary>
		private void rdKMeansDistance_CheckedChanged(object sender, System.EventArgs e)
		{
			enumMethod = ClusterProject.ClusterMethod.KMeans;
			enumStart = ClusterProject.StartingStrategy.RandomPartition;
		}

		private void rdKMeansDensity_CheckedChanged(object sender, System.EventArgs e)
		{
			enumMethod = ClusterProject.ClusterMethod.KMeans;
			enumStart = ClusterProject.StartingStrategy.Density;
		}

		private void rdKMeansHierarchical_CheckedChanged(object sender, System.EventArgs e)
		{
			enumMethod = ClusterProject.ClusterMethod.KMeans;
			enumStart = ClusterProject.StartingStrategy.Hierarchical;
		}

		private void rdHierarchicalAverage_CheckedChanged(object sender, System.EventArgs e)
		{
			enumMethod = ClusterProject.ClusterMethod.Hierarchical;
			enumLinkage = ClusterProject.HierarchicalLinkageMethod.Average;
		}

		private void rdHierarchicalComplete_CheckedChanged(object sender, System.EventArgs e)
		{
			enumMethod = ClusterProject.ClusterMethod.Hierarchical;
			enumLinkage = ClusterProject.HierarchicalLinkageMethod.Complete;
		}

		private void numGroups_ValueChanged(object sender, System.EventArgs e)
		{
			// The control keeps its value between 2 and 30, so the conversion to int always fits.
			iNumGroups = Convert.ToInt32(numGroups.Value);
		}

		/// <summary>
		/// KeyPreview is on, so F1 reaches the form even while a child control has focus.
		/// </summary>
		private void FormAddEnsembleRun_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.F1 )
			{
				ClusterApplication.ShowHelpTopic(this, "HID_BatchProcessing");
				// Marking the key handled keeps the focused control from also processing this F1
				// key-up.
				e.Handled = true;
			}
		}

		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Wires each radio button's CheckedChanged, numGroups' ValueChanged and the form's Load
		/// and KeyUp. It limits numGroups to 2 through 30, starting at 2, and makes Add and Cancel
		/// the accept and cancel buttons, so Enter and Escape close a modal dialog with OK and
		/// Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.rdKMeansDistance = new System.Windows.Forms.RadioButton();
			this.rdHierarchicalAverage = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.numGroups = new System.Windows.Forms.NumericUpDown();
			this.rdKMeansDensity = new System.Windows.Forms.RadioButton();
			this.rdKMeansHierarchical = new System.Windows.Forms.RadioButton();
			this.rdHierarchicalComplete = new System.Windows.Forms.RadioButton();
			this.btAdd = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numGroups)).BeginInit();
			this.SuspendLayout();
			// 
			// rdKMeansDistance
			// 
			this.rdKMeansDistance.AutoSize = true;
			this.rdKMeansDistance.Location = new System.Drawing.Point(12, 12);
			this.rdKMeansDistance.Name = "rdKMeansDistance";
			this.rdKMeansDistance.Size = new System.Drawing.Size(116, 17);
			this.rdKMeansDistance.TabIndex = 2;
			this.rdKMeansDistance.TabStop = true;
			this.rdKMeansDistance.Text = "K-Means (distance)";
			this.rdKMeansDistance.UseVisualStyleBackColor = true;
			this.rdKMeansDistance.CheckedChanged += new System.EventHandler(this.rdKMeansDistance_CheckedChanged);
			// 
			// rdHierarchicalAverage
			// 
			this.rdHierarchicalAverage.AutoSize = true;
			this.rdHierarchicalAverage.Location = new System.Drawing.Point(179, 12);
			this.rdHierarchicalAverage.Name = "rdHierarchicalAverage";
			this.rdHierarchicalAverage.Size = new System.Drawing.Size(129, 17);
			this.rdHierarchicalAverage.TabIndex = 5;
			this.rdHierarchicalAverage.TabStop = true;
			this.rdHierarchicalAverage.Text = "Hierarchical (average)";
			this.rdHierarchicalAverage.UseVisualStyleBackColor = true;
			this.rdHierarchicalAverage.CheckedChanged += new System.EventHandler(this.rdHierarchicalAverage_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(70, 98);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "Number of groups";
			// 
			// numGroups
			// 
			this.numGroups.Location = new System.Drawing.Point(167, 96);
			this.numGroups.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.numGroups.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numGroups.Name = "numGroups";
			this.numGroups.Size = new System.Drawing.Size(88, 20);
			this.numGroups.TabIndex = 8;
			this.numGroups.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numGroups.ValueChanged += new System.EventHandler(this.numGroups_ValueChanged);
			// 
			// rdKMeansDensity
			// 
			this.rdKMeansDensity.AutoSize = true;
			this.rdKMeansDensity.Location = new System.Drawing.Point(12, 35);
			this.rdKMeansDensity.Name = "rdKMeansDensity";
			this.rdKMeansDensity.Size = new System.Drawing.Size(109, 17);
			this.rdKMeansDensity.TabIndex = 3;
			this.rdKMeansDensity.TabStop = true;
			this.rdKMeansDensity.Text = "K-Means (density)";
			this.rdKMeansDensity.UseVisualStyleBackColor = true;
			this.rdKMeansDensity.CheckedChanged += new System.EventHandler(this.rdKMeansDensity_CheckedChanged);
			// 
			// rdKMeansHierarchical
			// 
			this.rdKMeansHierarchical.AutoSize = true;
			this.rdKMeansHierarchical.Location = new System.Drawing.Point(12, 58);
			this.rdKMeansHierarchical.Name = "rdKMeansHierarchical";
			this.rdKMeansHierarchical.Size = new System.Drawing.Size(130, 17);
			this.rdKMeansHierarchical.TabIndex = 4;
			this.rdKMeansHierarchical.TabStop = true;
			this.rdKMeansHierarchical.Text = "K-Means (hierarchical)";
			this.rdKMeansHierarchical.UseVisualStyleBackColor = true;
			this.rdKMeansHierarchical.CheckedChanged += new System.EventHandler(this.rdKMeansHierarchical_CheckedChanged);
			// 
			// rdHierarchicalComplete
			// 
			this.rdHierarchicalComplete.AutoSize = true;
			this.rdHierarchicalComplete.Location = new System.Drawing.Point(179, 35);
			this.rdHierarchicalComplete.Name = "rdHierarchicalComplete";
			this.rdHierarchicalComplete.Size = new System.Drawing.Size(133, 17);
			this.rdHierarchicalComplete.TabIndex = 6;
			this.rdHierarchicalComplete.TabStop = true;
			this.rdHierarchicalComplete.Text = "Hierarchical (complete)";
			this.rdHierarchicalComplete.UseVisualStyleBackColor = true;
			this.rdHierarchicalComplete.CheckedChanged += new System.EventHandler(this.rdHierarchicalComplete_CheckedChanged);
			// 
			// btAdd
			// 
			this.btAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btAdd.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btAdd.Location = new System.Drawing.Point(152, 139);
			this.btAdd.Name = "btAdd";
			this.btAdd.Size = new System.Drawing.Size(75, 20);
			this.btAdd.TabIndex = 0;
			this.btAdd.Text = "Add";
			this.btAdd.UseVisualStyleBackColor = true;
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(233, 139);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 20);
			this.btCancel.TabIndex = 1;
			this.btCancel.Text = "Cancel";
			this.btCancel.UseVisualStyleBackColor = true;
			// 
			// FormAddEnsembleRun
			// 
			this.AcceptButton = this.btAdd;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(324, 171);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btAdd);
			this.Controls.Add(this.rdHierarchicalComplete);
			this.Controls.Add(this.rdKMeansHierarchical);
			this.Controls.Add(this.rdKMeansDensity);
			this.Controls.Add(this.numGroups);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.rdHierarchicalAverage);
			this.Controls.Add(this.rdKMeansDistance);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAddEnsembleRun";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add/Edit Ensemble Run";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormAddEnsembleRun_KeyUp);
			this.Load += new System.EventHandler(this.FormAddEnsembleRun_Load);
			((System.ComponentModel.ISupportInitialize)(this.numGroups)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
