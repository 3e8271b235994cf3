namespace KmlLib.Entity
{
    /// <summary>
    /// KMLのスタイル要素(LineStyle、PolyStyle)の基底クラス
    /// </summary>
    public abstract class StyleBase
    {
        /// <summary>
        /// 赤
        /// </summary>
        public byte ColorRed { get; set; }

        /// <summary>
        /// 緑
        /// </summary>
        public byte ColorGreen { get; set; }

        /// <summary>
        /// 青
        /// </summary>
        public byte ColorBlue { get; set; }

        /// <summary>
        /// 不透明度
        /// </summary>
        public byte ColorAlpha { get; set; }
    }
}
