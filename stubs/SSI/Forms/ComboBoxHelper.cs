// Stand-in for the maker's shared framework (SSI): fills a combo box with enumeration values.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SSI.Forms
{
    public class ComboBoxHelper<T>
    {
        public T Value { get; private set; }
        public string Text { get; private set; }

        /// <summary>
        /// Lists the values by name, words split at capitals; SelectedValue is the value itself.
        /// </summary>
        public static void CreateHelpers(ref ComboBox comboBox, IEnumerable<T> values)
        {
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.DisplayMember = "Text";
            comboBox.ValueMember = "Value";
            comboBox.DataSource = values.Select(v => new ComboBoxHelper<T>
            {
                Value = v,
                Text = Regex.Replace(v.ToString(), "(?<=[a-z])(?=[A-Z])", " ")
            }).ToList();
        }
    }
}
