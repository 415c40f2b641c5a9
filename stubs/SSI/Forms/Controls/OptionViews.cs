// Stand-in for the maker's shared framework (SSI): small views of the preferences dialog.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using SSI.Application;

namespace SSI.Forms.Controls
{
    /// <summary>
    /// Whether to look for a newer version when the program starts.
    /// </summary>
    public class VersionUpdateOptionView : UserControl
    {
        private readonly CheckBox ckCheck = new CheckBox();

        public VersionUpdateOptionView()
        {
            ckCheck.Text = "Check for a newer version at startup";
            ckCheck.Dock = DockStyle.Fill;
            ckCheck.Checked = true;
            Controls.Add(ckCheck);
        }

        public WebUpdateCheckOptions Option
        {
            get { return ckCheck.Checked ? WebUpdateCheckOptions.CheckIfDue : WebUpdateCheckOptions.Never; }
            set { ckCheck.Checked = value != WebUpdateCheckOptions.Never; }
        }
    }

    /// <summary>
    /// Shows a font and lets the user pick another in the font dialog.
    /// </summary>
    public class FontSelectionView : UserControl
    {
        private readonly Label lblFont = new Label();
        private readonly Button btChange = new Button();
        private Font fontSelected;

        public FontSelectionView()
        {
            btChange.Text = "Font...";
            btChange.Dock = DockStyle.Right;
            btChange.Click += (s, e) =>
            {
                using (FontDialog dlg = new FontDialog { Font = Font })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        Font = dlg.Font;
                }
            };
            lblFont.Dock = DockStyle.Fill;
            lblFont.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(lblFont);
            Controls.Add(btChange);
        }

        /// <summary>
        /// The chosen font; the view itself keeps the dialog's font.
        /// </summary>
        public override Font Font
        {
            get { return fontSelected ?? base.Font; }
            set
            {
                fontSelected = value;
                lblFont.Text = value == null ? string.Empty : string.Format("{0}, {1} pt", value.Name, value.SizeInPoints);
            }
        }
    }

    /// <summary>
    /// Picks the culture whose list separator and number format the data files use.
    /// </summary>
    public class CSVCulturePicker : UserControl
    {
        private class Item
        {
            public CultureInfo Culture;

            public override string ToString()
            {
                return string.Format("{0} (separator '{1}')", Culture.DisplayName, Culture.TextInfo.ListSeparator);
            }
        }

        private readonly ComboBox cbCulture = new ComboBox();

        public CSVCulturePicker()
        {
            cbCulture.DropDownStyle = ComboBoxStyle.DropDownList;
            cbCulture.Dock = DockStyle.Fill;
            cbCulture.Items.AddRange(CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .OrderBy(c => c.DisplayName).Select(c => new Item { Culture = c }).ToArray());
            Controls.Add(cbCulture);
        }

        /// <summary>
        /// The culture chosen, or null for none.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get
            {
                Item item = cbCulture.SelectedItem as Item;
                return item == null ? null : item.Culture;
            }
            set
            {
                Item item = value == null ? null : cbCulture.Items.Cast<Item>().FirstOrDefault(i => i.Culture.Name == value.Name);
                if (value != null && item == null)
                    cbCulture.Items.Insert(0, item = new Item { Culture = value });
                cbCulture.SelectedItem = item;
            }
        }
    }
}
