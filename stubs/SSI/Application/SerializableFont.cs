// Stand-in for the maker's shared framework (SSI): a font that XmlSerializer can write and read.
using System.Drawing;

namespace SSI.Application
{
    public class SerializableFont
    {
        public string FontFamily = "Courier New";
        public float Size = 8;
        public FontStyle Style = FontStyle.Regular;

        public SerializableFont() { }

        public static implicit operator SerializableFont(Font font)
        {
            if (font == null)
                return null;
            return new SerializableFont { FontFamily = font.FontFamily.Name, Size = font.Size, Style = font.Style };
        }

        public static implicit operator Font(SerializableFont font)
        {
            if (font == null)
                return null;
            return new Font(font.FontFamily, font.Size, font.Style);
        }
    }
}
