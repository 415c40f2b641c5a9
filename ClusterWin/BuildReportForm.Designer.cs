namespace ClusterWin
{
    public partial class BuildReportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btContinue;
        private System.Windows.Forms.RichTextBox richTextBoxBuild;
        private System.Windows.Forms.ErrorProvider errorProvider;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BuildReportForm ) );
            this.btCancel = new System.Windows.Forms.Button();
            this.btContinue = new System.Windows.Forms.Button();
            this.richTextBoxBuild = new System.Windows.Forms.RichTextBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point( 393, 531 );
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size( 144, 23 );
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Do not estimate now";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // btContinue
            // 
            this.btContinue.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.errorProvider.SetIconAlignment( this.btContinue, System.Windows.Forms.ErrorIconAlignment.MiddleLeft );
            this.errorProvider.SetIconPadding( this.btContinue, 4 );
            this.btContinue.Location = new System.Drawing.Point( 247, 531 );
            this.btContinue.Name = "btContinue";
            this.btContinue.Size = new System.Drawing.Size( 140, 23 );
            this.btContinue.TabIndex = 0;
            this.btContinue.Text = "Continue with estimation";
            this.btContinue.UseVisualStyleBackColor = true;
            // 
            // richTextBoxBuild
            // 
            this.richTextBoxBuild.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.richTextBoxBuild.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxBuild.Font = new System.Drawing.Font( "Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.richTextBoxBuild.Location = new System.Drawing.Point( 0, 0 );
            this.richTextBoxBuild.Name = "richTextBoxBuild";
            this.richTextBoxBuild.ReadOnly = true;
            this.richTextBoxBuild.Size = new System.Drawing.Size( 784, 525 );
            this.richTextBoxBuild.TabIndex = 2;
            this.richTextBoxBuild.Text = "";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            this.errorProvider.Icon = ( (System.Drawing.Icon)( resources.GetObject( "errorProvider.Icon" ) ) );
            // 
            // BuildReportForm
            // 
            this.AcceptButton = this.btContinue;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size( 784, 566 );
            this.Controls.Add( this.btCancel );
            this.Controls.Add( this.btContinue );
            this.Controls.Add( this.richTextBoxBuild );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "BuildReportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Build Report";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BuildReportForm_HelpRequested);
            ( (System.ComponentModel.ISupportInitialize)( this.errorProvider ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion
    }
}
