using System.Collections.Generic;

namespace KmlLib.Node
{
    /// <summary>
    /// KMLのLinearRing
    /// </summary>
    public class LinearRing
    {
        /// <summary>
        /// 座標
        /// </summary>
        public List<Coodinate> Coodinates { get; set; }
    }
}
