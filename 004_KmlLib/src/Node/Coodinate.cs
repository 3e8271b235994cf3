namespace KmlLib.Node
{
    /// <summary>
    /// KMLの座標
    /// </summary>
    public class Coodinate
    {
        /// <summary>
        /// 経度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double Latitude { get; set; }
    }
}
