/*
 * Carries layer metadata from GDAL: the layer name, spatial reference text, geometry, feature
 * count and bounding box. It derives the center of the box from its two corners. The Layers
 * dictionary is kept out of XML serialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using HazardMapCore.Entity.Project;

namespace HazardMapCore.Entity.Gdal
{
    /// <summary>
    /// Gdalで取得する情報
    /// </summary>
    public class GdalInfoEntity : BaseEntity
    {
        /// <summary>
        /// レイヤ名
        /// </summary>
        public string LayerName { get; set; }

        /// <summary>
        /// LayerSrsWkt
        /// </summary>
        public string LayerSrsWkt { get; set; } = string.Empty;

        /// <summary>
        /// ジオメトリ
        /// </summary>
        public string Geometry { get; set; }

        /// <summary>
        /// 要素数
        /// </summary>
        public int FeatureCount { get; set; }

        /// <summary>
        /// 最大範囲
        /// </summary>
        public CoordinateEntity MaxCoordinate { get; set; }

        /// <summary>
        /// 最小範囲
        /// </summary>
        public CoordinateEntity MinCoordinate { get; set; }
        
        /// <summary>
        /// 中心範囲
        /// </summary>
        public CoordinateEntity CenterCoordinate
        {
            get
            {
                // The center is computed on every read as the midpoint of the two corners, so both
                // corners must be set. For example, Lon 140 and 130 give 135, and Lat 40 and 30
                // give 35. A new object is returned each time, so changing it leaves the bounds
                // untouched.
                return new CoordinateEntity()
                {
                    Lon = (this.MaxCoordinate.Lon + this.MinCoordinate.Lon) / 2.0,
                    Lat = (this.MaxCoordinate.Lat + this.MinCoordinate.Lat) / 2.0,
                };
            }
        }

        /// <summary>
        /// ファイルパスとレイヤ名のセット
        /// XmlSerializerは辞書を扱えないため、保存・読込の対象外とする
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> Layers { get; set; } = new Dictionary<string, string>();
    }
}
