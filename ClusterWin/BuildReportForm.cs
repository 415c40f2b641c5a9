#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ClusterWin
{
	/// <summary>
	/// Form displayed when users compile projects to show build report.
	/// </summary>
	public partial class BuildReportForm : System.Windows.Forms.Form
	{
		#region Constructor

		/// <summary>
		/// Standard constructor.
		/// </summary>
		public BuildReportForm()
		{
			InitializeComponent();
		}

		#endregion

		#region  Public Methods

		/// <summary>
		/// Initializes the form for display on the main application form loader.
		/// </summary>
		/// <param name="strText">Text to display in the rich text box.</param>
		/// <param name="font">Font to be used for the rich text box.</param>
		/// <param name="buttons">Button configuration for the forms message box.</param>
		/// <param name="icon">Icon to be used by the form.</param>
		public void Initialize( string strText, Font font, MessageBoxButtons buttons, MessageBoxIcon icon )
		{
			// Set the estimation button state.

			btContinue.Enabled = ( icon != MessageBoxIcon.Hand );

			// If the build has warning(s) show an error indicator.

			if ( icon == MessageBoxIcon.Exclamation )
			{
				// Warnings leave Continue enabled but mark it; a Hand icon disables it above,
				// leaving only the cancel button.
				errorProvider.SetError( btContinue, "The build report contains warnings that should be reviewed before continuing." );
			}

			// Display the build report.

			richTextBoxBuild.Text = strText.Trim();
			// The caller's font replaces the designer's Courier New default.
			richTextBoxBuild.Font = font;
		}

		#endregion

		private void BuildReportForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            ClusterApplication.ShowHelpTopic( this, "Introduction" );
		}
	}
}
