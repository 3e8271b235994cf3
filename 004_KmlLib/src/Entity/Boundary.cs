namespace KmlLib.Entity
{
    /// <summary>
    /// KMLの座標の範囲
    /// </summary>
    public class Boundary
    {
        /// <summary>
        /// 全座標を囲む矩形の中心
        /// </summary>
        public LonLat Center { get; set; }
    }
}
