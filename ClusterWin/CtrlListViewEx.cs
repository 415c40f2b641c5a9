/*
 * Greys out every subitem while the list view is disabled and restores default colors when it is
 * enabled again. The constructor subscribes to EnabledChanged. Only items already in the list are
 * recolored at each change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClusterWin
{
    public class CtrlListViewEx : ListView
    {
        #region Methods

        public CtrlListViewEx()
        {
            this.EnabledChanged += new EventHandler(CtrlListViewEx_EnabledChanged);
        }

        #endregion

        #region Event Hadlers

        private void CtrlListViewEx_EnabledChanged(object sender, EventArgs e)
        {
            // ResetStyle returns each subitem's back color, fore color and font to the defaults,
            // so any custom colors set on subitems before disabling are lost when the control is
            // enabled again.
            if (this.Enabled)
            {
                foreach (ListViewItem item in Items)
                {
                    foreach (ListViewItem.ListViewSubItem subitem in item.SubItems)
                    {
                        subitem.ResetStyle();
                    }
                }
            }
            else
            {
                foreach (ListViewItem item in Items)
                {
                    foreach (ListViewItem.ListViewSubItem subitem in item.SubItems)
                    {
                        subitem.BackColor = SystemColors.Control;
                        subitem.ForeColor = SystemColors.InactiveCaptionText;
                    }
                }
            }
        }

        #endregion
    }
}
