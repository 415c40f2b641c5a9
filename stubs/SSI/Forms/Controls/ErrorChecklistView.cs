// Stand-in for the maker's shared framework (SSI): lists the errors and warnings of a project check.
using System.Windows.Forms;
using SSI.Application;

namespace SSI.Forms.Controls
{
    public class ErrorChecklistView : ListView
    {
        public ErrorChecklistView()
        {
            Columns.Add("Type", 80);
            Columns.Add("Message", 600);
        }

        public ErrorQueryList ErrorList
        {
            set
            {
                BeginUpdate();
                Items.Clear();
                foreach (ErrorQuery error in value)
                {
                    ListViewItem item = new ListViewItem(error.Type.ToString());
                    item.SubItems.Add(error.Message);
                    item.ForeColor = error.Type == ErrorQueryType.Error ? System.Drawing.Color.DarkRed : System.Drawing.Color.DarkGoldenrod;
                    Items.Add(item);
                }
                Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                EndUpdate();
            }
        }
    }
}
