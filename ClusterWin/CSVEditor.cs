using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SSI.Application;
using SSI.Data.IO;

namespace ClusterWin
{
	/// <summary>
	/// A window showing a CSV file in a grid, its first row as the column headers. The grid asks
	/// for its cells as they are drawn, so a long file shows at once.
	/// </summary>
	public class CSVEditor : System.Windows.Forms.Form
	{
		private string[][] aastrRows = new string[0][];

		private System.Windows.Forms.DataGridView gridData;

		public CSVEditor()
		{
			InitializeComponent();
			gridData.DefaultCellStyle.Font = ClusterApplication.AppSettings.DataEditorFont;
		}

		private void InitializeComponent()
		{
			this.gridData = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
			this.SuspendLayout();
			// 
			// gridData
			// 
			this.gridData.AllowUserToAddRows = false;
			this.gridData.AllowUserToDeleteRows = false;
			this.gridData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridData.Name = "gridData";
			this.gridData.ReadOnly = true;
			this.gridData.TabIndex = 0;
			this.gridData.VirtualMode = true;
			this.gridData.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.gridData_CellValueNeeded);
			// 
			// CSVEditor
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.gridData);
			this.Name = "CSVEditor";
			this.ShowIcon = false;
			this.Text = "Data File";
			((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Reads the file with the list separator of the culture; false when it holds no row.
		/// </summary>
		public bool LoadFile(string strFile, CultureInfo culture, IStatus status)
		{
			if (status != null)
				status.SetMessage("Reading '{0}'...", strFile);
			using (CSVFileReader reader = CSVFileReader.Open(strFile, culture))
				aastrRows = reader.ReadToEnd(status as IProgressMeter, "Reading data file...");
			if (status != null)
				status.RestoreDefaultMessage();
			if (aastrRows.Length == 0)
				return false;

			gridData.RowCount = 0;
			gridData.ColumnCount = aastrRows.Max(x => x.Length);
			for (int i = 0; i < gridData.ColumnCount; i++)
			{
				gridData.Columns[i].HeaderText = i < aastrRows[0].Length ? aastrRows[0][i] : string.Empty;
				gridData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			gridData.RowCount = aastrRows.Length - 1;
			Text = strFile;
			return true;
		}

		private void gridData_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			string[] astrRow = aastrRows[e.RowIndex + 1];
			e.Value = e.ColumnIndex < astrRow.Length ? astrRow[e.ColumnIndex] : string.Empty;
		}
	}
}
