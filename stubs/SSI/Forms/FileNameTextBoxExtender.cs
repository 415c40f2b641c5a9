// Stand-in for the maker's shared framework (SSI): marks a text box whose path has another extension.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SSI.Forms
{
    public class FileNameTextBoxExtender : Component
    {
        private class Properties
        {
            public bool Enabled;
            public Color ErrorColor = Color.Red;
            public string Extensions = string.Empty;
            public Color BackColor;
        }

        private readonly Dictionary<TextBox, Properties> dicProperties = new Dictionary<TextBox, Properties>();

        public FileNameTextBoxExtender(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        private Properties Get(TextBox box)
        {
            Properties props;
            if (!dicProperties.TryGetValue(box, out props))
            {
                props = new Properties { BackColor = box.BackColor };
                dicProperties[box] = props;
                box.TextChanged += (s, e) => Check(box);
            }
            return props;
        }

        public void SetEnabled(TextBox box, bool bEnabled) { Get(box).Enabled = bEnabled; }
        public void SetErrorColor(TextBox box, Color color) { Get(box).ErrorColor = color; }

        /// <summary>
        /// The extensions the path may have, such as ".csv", separated by ';'. Empty allows any.
        /// </summary>
        public void SetExtensions(TextBox box, string strExtensions) { Get(box).Extensions = strExtensions ?? string.Empty; }

        /// <summary>
        /// Whether the box holds a path with one of its extensions; a box the extender does not
        /// check is always valid.
        /// </summary>
        public bool IsValid(TextBox box)
        {
            Properties props = Get(box);
            if (!props.Enabled)
                return true;
            string strText = box.Text.Trim();
            if (strText.Length == 0 || strText.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return false;
            string[] astrExtensions = props.Extensions.Split(new[] { ';', ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
            return astrExtensions.Length == 0 || astrExtensions.Any(x =>
                string.Equals(Path.GetExtension(strText), x.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        private void Check(TextBox box)
        {
            if (Get(box).Enabled)
                box.BackColor = IsValid(box) ? Get(box).BackColor : Get(box).ErrorColor;
        }
    }
}
