// Stand-in for the maker's shared framework (SSI): marks a text box whose text is not a number in range.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SSI.Forms
{
    /// <summary>
    /// Keeps one NumericTextBoxProperties per text box, made on the first indexer lookup together
    /// with the box's starting back color and a TextChanged hook. Each text change repaints the box
    /// in that color or, when IsValid fails on an enabled box, in ErrorColor.
    /// </summary>
    public class NumericTextBoxProperties
    {
        public double Default { get; set; }
        public double Min { get; set; } = double.MinValue;
        public double Max { get; set; } = double.MaxValue;
        public bool AllowDecimal { get; set; }
        public bool AllowNegative { get; set; }
        public bool Enabled { get; set; }
        public Color ErrorColor { get; set; } = Color.Red;
    }

    public class NumericTextBoxExtender : Component
    {
        private readonly Dictionary<TextBox, NumericTextBoxProperties> dicProperties =
            new Dictionary<TextBox, NumericTextBoxProperties>();
        private readonly Dictionary<TextBox, Color> dicBackColors = new Dictionary<TextBox, Color>();

        public NumericTextBoxExtender(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public NumericTextBoxProperties this[TextBox box]
        {
            get
            {
                NumericTextBoxProperties props;
                if (!dicProperties.TryGetValue(box, out props))
                {
                    props = new NumericTextBoxProperties();
                    dicProperties[box] = props;
                    dicBackColors[box] = box.BackColor;
                    box.TextChanged += (s, e) => Check(box);
                }
                return props;
            }
        }

        public void SetAllowDecimal(TextBox box, bool bAllow) { this[box].AllowDecimal = bAllow; }
        public void SetAllowNegative(TextBox box, bool bAllow) { this[box].AllowNegative = bAllow; }
        public void SetDefault(TextBox box, double dDefault) { this[box].Default = dDefault; }
        public void SetEnabled(TextBox box, bool bEnabled) { this[box].Enabled = bEnabled; }
        public void SetErrorColor(TextBox box, Color color) { this[box].ErrorColor = color; }
        public void SetMax(TextBox box, double dMax) { this[box].Max = dMax; }
        public void SetMin(TextBox box, double dMin) { this[box].Min = dMin; }

        /// <summary>
        /// Whether the box holds a number its settings allow; a box the extender does not check
        /// is always valid.
        /// </summary>
        public bool IsValid(TextBox box)
        {
            NumericTextBoxProperties props = this[box];
            if (!props.Enabled)
                return true;
            double dValue;
            NumberStyles styles = props.AllowDecimal ? NumberStyles.Float : NumberStyles.Integer;
            if (!double.TryParse(box.Text, styles, CultureInfo.CurrentCulture, out dValue))
                return false;
            if (!props.AllowNegative && dValue < 0)
                return false;
            return dValue >= props.Min && dValue <= props.Max;
        }

        private void Check(TextBox box)
        {
            box.BackColor = IsValid(box) ? dicBackColors[box] : this[box].ErrorColor;
        }
    }
}
