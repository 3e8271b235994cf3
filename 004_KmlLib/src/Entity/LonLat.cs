namespace KmlLib.Entity
{
    /// <summary>
    /// 経緯度
    /// </summary>
    public class LonLat
    {
        /// <summary>
        /// 経度
        /// </summary>
        public double Lon { get; set; }

        /// <summary>
        /// 緯度
        /// </summary>
        public double Lat { get; set; }
    }
}
