using System.Collections.Generic;

namespace KmlLib.Node
{
    /// <summary>
    /// KMLのPlacemark
    /// </summary>
    public class Placemark
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 参照するスタイルのID("#"は付けない)
        /// </summary>
        public string StyleUrl { get; set; }

        /// <summary>
        /// 多角形
        /// </summary>
        public List<Polygon> Polygons { get; set; }
    }
}
