/*
 * A shapefile layer whose color is stored as separate red, green and blue bytes that XML
 * serialization can write, with Color as an unserialized view over those bytes.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// シェープファイルレイヤ情報クラス
    /// </summary>
    [Serializable]
    public class LayerShapeEntity : LayerFileSelectEntity
    {
        /// <summary>
        /// 色
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            // Alpha is fixed at 255, and the setter stores only R, G and B. A half-transparent
            // color therefore reads back fully opaque.
            get { return Color.FromArgb(255, this.Red, this.Green, this.Blue); }
            set
            {
                this.Red = value.R;
                this.Green = value.G;
                this.Blue = value.B;
            }
        }

        /// <summary>
        /// R
        /// </summary>
        public byte Red { get; set; }

        /// <summary>
        /// G
        /// </summary>
        public byte Green { get; set; }

        /// <summary>
        /// B
        /// </summary>
        public byte Blue { get; set; }
    }
}
