/*
 * A user control that splits a list of entries between an "available" and a "selected" list box
 * and lets the user move them across with four buttons or by double-clicking. The Items setter
 * fills both lists and prefixes each entry's text with its 1-based position in the array. Each
 * time an entry moves, OnItemSelected parses that prefix back into a zero-based index and raises
 * ItemSelected with the entry's new state. The panel's Resize handler keeps the buttons stacked
 * around the panel's vertical middle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ClusterWin
{
    public class DoublePaneSelectView : UserControl
    {
        #region Public Properties

        public string AvailableListLabel
        {
            get { return lblAvailable.Text; }
            set { lblAvailable.Text = value; }
        }

        public string SelectedListLabel
        {
            get { return lblSelected.Text; }
            set { lblSelected.Text = value; }
        }
        /// <summary>
        /// Write-only. Clears both lists, so a null array leaves them empty. Index 2 labelled
        /// "Node" becomes "   3.  Node". Right-aligning the number to width 4 keeps the sorted
        /// lists in numeric order up to 9999 entries, because the leading spaces sort before
        /// digits.
        /// </summary>
        public DoublePaneSelectItem[] Items
        {
            set
            {
                listBoxSelected.Items.Clear();
                listBoxUnselected.Items.Clear();
                if (value == null) return;

                for (int i = 0; i < value.Length; ++i)
                {
                    DoublePaneSelectItem item = value[i];
                    if (item.Selected)
                    {
                        listBoxSelected.Items.Add(string.Format("{0,4}.  {1}", i + 1, item.Label));
                    }
                    else
                    {
                        listBoxUnselected.Items.Add(string.Format("{0,4}.  {1}", i + 1, item.Label));
                    }
                }
            }
        }

        #endregion

        #region Public Struct

        /// <summary>
        /// One entry passed to Items: the text to show and which list it starts in.
        /// </summary>
        public struct DoublePaneSelectItem
        {
            public string Label;
            public bool Selected;

            public DoublePaneSelectItem(string strLabel, bool bSelected)
            {
                Label = strLabel;
                Selected = bSelected;
            }
        }

        #endregion

        #region Public Delegate

        /// <summary>
        /// iItem is the zero-based position in the array last given to Items; bSelected is the
        /// entry's new state.
        /// </summary>
        public delegate void DoublePaneItemSelected(int iItem, bool bSelected);

        #endregion

        #region Public Event

        public event DoublePaneItemSelected ItemSelected;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Spacing is based on btSelect's height for all four buttons. With a panel height of 381
        /// the middle is 190, so btSelectAll goes to 134, btSelect to 163, btUnselect to 192 and
        /// btUnselectAll to 221.
        /// </summary>
        private void panelSelButtons_Resize(object sender, EventArgs e)
        {                  
            btSelect.Top = panelSelButtons.Height / 2 - btSelect.Height - 2;
            btSelectAll.Top = panelSelButtons.Height / 2 - btSelect.Height * 2 - 6;
            btUnselect.Top = panelSelButtons.Height / 2 + 2;
            btUnselectAll.Top = panelSelButtons.Height / 2 + 6 + btSelect.Height;
        }

        private void btSelect_Click(object sender, EventArgs e)
        {
            if (listBoxUnselected.SelectedItems.Count <= 0)
                return;

            // Walks backwards because removing an entry shrinks SelectedItems, and the lower
            // indices still to be visited stay valid. The event fires before the entry moves.
            for (int i = listBoxUnselected.SelectedItems.Count - 1; i >= 0; --i)
            {
                object item = listBoxUnselected.SelectedItems[i];

                OnItemSelected(item, true);

                listBoxSelected.Items.Add(item);
                listBoxUnselected.Items.Remove(item);
            }
        }

        /// <summary>
        /// Reuses the button path, so every highlighted entry moves, not only the one that was
        /// clicked.
        /// </summary>
        private void listBoxUnselected_DoubleClick(object sender, EventArgs e)
        {
            btSelect_Click(sender, e);
        }

        private void btUnselect_Click(object sender, EventArgs e)
        {
            if (listBoxSelected.SelectedItems.Count <= 0)
                return;

            for (int i = listBoxSelected.SelectedItems.Count - 1; i >= 0; --i)
            {
                object item = listBoxSelected.SelectedItems[i];

                OnItemSelected(item, false);

                listBoxUnselected.Items.Add(item);
                listBoxSelected.Items.Remove(item);
            }
        }

        private void listBoxSelected_DoubleClick(object sender, EventArgs e)
        {
            btUnselect_Click(sender, e);
        }

        /// <summary>
        /// Moves every entry whether or not it is highlighted, walking from the end so that
        /// removals don't shift entries not yet visited.
        /// </summary>
        private void btSelectAll_Click(object sender, EventArgs e)
        {
            if (listBoxUnselected.Items.Count <= 0)
                return;

            for (int i = listBoxUnselected.Items.Count - 1; i >= 0; --i)
            {
                object item = listBoxUnselected.Items[i];

                OnItemSelected(item, true);

                listBoxSelected.Items.Add(item);
                listBoxUnselected.Items.Remove(item);
            }
        }

        private void btUnselectAll_Click(object sender, EventArgs e)
        {
            if (listBoxSelected.Items.Count <= 0)
                return;

            for (int i = listBoxSelected.Items.Count - 1; i >= 0; --i)
            {
                object item = listBoxSelected.Items[i];

                OnItemSelected(item, false);

                listBoxUnselected.Items.Add(item);
                listBoxSelected.Items.Remove(item);
            }
        }
        #endregion

        #region Methods

        public DoublePaneSelectView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the text before the first '.', which is the number the Items setter wrote.
        /// Convert.ToInt32 accepts the leading padding, so "  12.  Node" gives 12 and index 11.
        /// Labels that contain dots still work, because the first dot always follows the number.
        /// </summary>
        private void OnItemSelected(object obj, bool bSelected)
        {
            string strItem = obj as string;
            string strNum = strItem.Substring(0, strItem.IndexOf('.'));

            if (ItemSelected != null)
                ItemSelected(Convert.ToInt32(strNum) - 1, bSelected);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The tooltip was created on components, so disposing components also releases it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.listBoxUnselected = new System.Windows.Forms.ListBox();
            this.listBoxSelected = new System.Windows.Forms.ListBox();
            this.panelSelButtons = new System.Windows.Forms.Panel();
            this.btUnselectAll = new System.Windows.Forms.Button();
            this.btSelectAll = new System.Windows.Forms.Button();
            this.btUnselect = new System.Windows.Forms.Button();
            this.btSelect = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lblSelected = new System.Windows.Forms.Label();
            this.tableLayoutPanel.SuspendLayout();
            this.panelSelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 3;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel.Controls.Add(this.listBoxUnselected, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.listBoxSelected, 2, 1);
            this.tableLayoutPanel.Controls.Add(this.panelSelButtons, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.lblAvailable, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.lblSelected, 2, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(600, 400);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // listBoxUnselected
            // 
            this.listBoxUnselected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxUnselected.FormattingEnabled = true;
            this.listBoxUnselected.IntegralHeight = false;
            this.listBoxUnselected.Location = new System.Drawing.Point(3, 16);
            this.listBoxUnselected.Name = "listBoxUnselected";
            this.listBoxUnselected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxUnselected.Size = new System.Drawing.Size(269, 381);
            this.listBoxUnselected.Sorted = true;
            this.listBoxUnselected.TabIndex = 0;
            this.toolTip.SetToolTip(this.listBoxUnselected, "Double-click an item or select and use the '>' button to select an item");
            this.listBoxUnselected.DoubleClick += new System.EventHandler(this.listBoxUnselected_DoubleClick);
            // 
            // listBoxSelected
            // 
            this.listBoxSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxSelected.FormattingEnabled = true;
            this.listBoxSelected.IntegralHeight = false;
            this.listBoxSelected.Location = new System.Drawing.Point(328, 16);
            this.listBoxSelected.Name = "listBoxSelected";
            this.listBoxSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxSelected.Size = new System.Drawing.Size(269, 381);
            this.listBoxSelected.Sorted = true;
            this.listBoxSelected.TabIndex = 1;
            this.toolTip.SetToolTip(this.listBoxSelected, "Double-click an item or select and use the '<' button to unselect an item");
            this.listBoxSelected.DoubleClick += new System.EventHandler(this.listBoxSelected_DoubleClick);
            // 
            // panelSelButtons
            // 
            this.panelSelButtons.Controls.Add(this.btUnselectAll);
            this.panelSelButtons.Controls.Add(this.btSelectAll);
            this.panelSelButtons.Controls.Add(this.btUnselect);
            this.panelSelButtons.Controls.Add(this.btSelect);
            this.panelSelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSelButtons.Location = new System.Drawing.Point(278, 16);
            this.panelSelButtons.Name = "panelSelButtons";
            this.panelSelButtons.Size = new System.Drawing.Size(44, 381);
            this.panelSelButtons.TabIndex = 2;
            this.panelSelButtons.Resize += new System.EventHandler(this.panelSelButtons_Resize);
            // 
            // btUnselectAll
            // 
            this.btUnselectAll.Location = new System.Drawing.Point(3, 231);
            this.btUnselectAll.Name = "btUnselectAll";
            this.btUnselectAll.Size = new System.Drawing.Size(38, 25);
            this.btUnselectAll.TabIndex = 3;
            this.btUnselectAll.Text = "<<";
            this.toolTip.SetToolTip(this.btUnselectAll, "Unselect all item(s)");
            this.btUnselectAll.UseVisualStyleBackColor = true;
            this.btUnselectAll.Click += new System.EventHandler(this.btUnselectAll_Click);
            // 
            // btSelectAll
            // 
            this.btSelectAll.Location = new System.Drawing.Point(3, 138);
            this.btSelectAll.Name = "btSelectAll";
            this.btSelectAll.Size = new System.Drawing.Size(38, 25);
            this.btSelectAll.TabIndex = 0;
            this.btSelectAll.Text = ">>";
            this.toolTip.SetToolTip(this.btSelectAll, "Select all item(s)");
            this.btSelectAll.UseVisualStyleBackColor = true;
            this.btSelectAll.Click += new System.EventHandler(this.btSelectAll_Click);
            // 
            // btUnselect
            // 
            this.btUnselect.Location = new System.Drawing.Point(3, 200);
            this.btUnselect.Name = "btUnselect";
            this.btUnselect.Size = new System.Drawing.Size(38, 25);
            this.btUnselect.TabIndex = 2;
            this.btUnselect.Text = "<";
            this.toolTip.SetToolTip(this.btUnselect, "Unselect the item(s)");
            this.btUnselect.UseVisualStyleBackColor = true;
            this.btUnselect.Click += new System.EventHandler(this.btUnselect_Click);
            // 
            // btSelect
            // 
            this.btSelect.Location = new System.Drawing.Point(3, 169);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(38, 25);
            this.btSelect.TabIndex = 1;
            this.btSelect.Text = ">";
            this.toolTip.SetToolTip(this.btSelect, "Select the item(s)");
            this.btSelect.UseVisualStyleBackColor = true;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(3, 0);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(78, 13);
            this.lblAvailable.TabIndex = 3;
            this.lblAvailable.Text = "Available Items";
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(328, 0);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(77, 13);
            this.lblSelected.TabIndex = 4;
            this.lblSelected.Text = "Selected Items";
            // 
            // DoublePaneSelectView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "DoublePaneSelectView";
            this.Size = new System.Drawing.Size(600, 400);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panelSelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Private Fields

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private ListBox listBoxUnselected;
        private ListBox listBoxSelected;
        private Panel panelSelButtons;
        private Button btSelect;
        private Button btUnselect;
        private ToolTip toolTip;
        private Button btSelectAll;
        private Button btUnselectAll;
        private Label lblAvailable;
        private Label lblSelected;
        #endregion
    }
}
