namespace KmlLib.Node
{
    /// <summary>
    /// KMLのPolygon
    /// </summary>
    public class Polygon
    {
        /// <summary>
        /// 外周
        /// </summary>
        public LinearRing OuterBoundaryIs { get; set; }
    }
}
