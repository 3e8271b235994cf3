using System.Collections.Generic;
using System.Linq;

namespace KmlLib.Entity
{
    /// <summary>
    /// KMLのスタイル(Style)
    /// </summary>
    public class Style
    {
        /// <summary>
        /// スタイルID(placemarkのstyleUrlから参照される)
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// スタイル要素
        /// </summary>
        public List<StyleBase> Styles { get; set; }

        /// <summary>
        /// 多角形のスタイル(なければnull)
        /// </summary>
        public PolyStyle Poly
        {
            get { return Styles.OfType<PolyStyle>().FirstOrDefault(); }
        }
    }
}
