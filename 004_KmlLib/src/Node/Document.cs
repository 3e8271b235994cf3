using System.Collections.Generic;

namespace KmlLib.Node
{
    /// <summary>
    /// KMLのDocument
    /// </summary>
    public class Document
    {
        /// <summary>
        /// プレースマーク
        /// </summary>
        public List<Placemark> Placemarks { get; set; }
    }
}
