/*
 * Holds a font name, size and text color. The color goes into XML as separate byte channels
 * because ForeColor itself is excluded.
 */
using System.Drawing;
using System.Xml.Serialization;

namespace HazardMapCore.Entity.Master
{
    public class FontEntity:BaseEntity
    {
        public string Name { get; set; }
        public int Size { get; set; }
        [XmlIgnore]
        public Color ForeColor
        {
            get { return Color.FromArgb(255, ForeColorRed, ForeColorGreen, ForeColorBlue); }
            set
            {
                this.ForeColorAlpha = 255;
                this.ForeColorRed = value.R;
                this.ForeColorGreen = value.G;
                this.ForeColorBlue = value.B;
            }
        }

        public byte ForeColorRed { get; set; }
        public byte ForeColorGreen { get; set; }
        public byte ForeColorBlue { get; set; }
        public byte ForeColorAlpha { get; set; }
    }
}
