using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace ShapeLib
{
    /// <summary>
    /// シェープファイルの概要(列名と範囲の中心)
    /// </summary>
    public class ShapeInfo
    {
        /// <summary>
        /// DBFの列名
        /// </summary>
        public List<string> Fields { get; private set; }

        /// <summary>
        /// 範囲の中心の経度
        /// </summary>
        public double CenterLon { get; private set; }

        /// <summary>
        /// 範囲の中心の緯度
        /// </summary>
        public double CenterLat { get; private set; }

        /// <summary>
        /// シェープファイルの概要を取得する
        /// </summary>
        /// <param name="shpPath">SHPファイルのパス</param>
        /// <param name="dbfEncoding">DBFの文字コード</param>
        /// <returns>概要</returns>
        public static ShapeInfo GetShapeInfo(string shpPath, Encoding dbfEncoding)
        {
            var info = new ShapeInfo();

            // The SHP header holds the bounding box as Xmin, Ymin, Xmax, Ymax from byte 36.
            using (var shp = new BinaryReader(File.OpenRead(shpPath)))
            {
                shp.BaseStream.Position = 36;
                double xMin = shp.ReadDouble(), yMin = shp.ReadDouble(), xMax = shp.ReadDouble(), yMax = shp.ReadDouble();
                info.CenterLon = (xMin + xMax) / 2;
                info.CenterLat = (yMin + yMax) / 2;
            }

            var basePath = Path.Combine(Path.GetDirectoryName(shpPath), Path.GetFileNameWithoutExtension(shpPath));
            using (var dbf = new BinaryReader(File.OpenRead(ShapeReader.FindFile(basePath, ".DBF"))))
            {
                info.Fields = ShapeReader.ReadDbfHead(dbf, dbfEncoding).FieldHed.Select(f => f.FieldName).ToList();
            }
            return info;
        }
    }
}
