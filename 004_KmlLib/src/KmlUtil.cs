using KmlLib.Entity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace KmlLib
{
    /// <summary>
    /// KML、KMZの読み込み処理
    /// </summary>
    public static class KmlUtil
    {
        /// <summary>
        /// KMLのスタイル(id付きのStyle)を取得する
        /// </summary>
        /// <param name="kmlPath">KMLファイルのパス</param>
        /// <returns>スタイル(PolyStyleの色のみ)</returns>
        public static List<Style> GetStyles(string kmlPath)
        {
            // Elements are matched by local name, so KML 2.1/2.2 and unqualified files all work.
            var styles = new List<Style>();
            foreach (var element in XDocument.Load(kmlPath).Descendants().Where(e => e.Name.LocalName == "Style" && e.Attribute("id") != null))
            {
                var color = element.Elements().Where(e => e.Name.LocalName == "PolyStyle")
                    .Elements().FirstOrDefault(e => e.Name.LocalName == "color");

                // KML colours are aabbggrr; a missing colour is white, the KML default.
                var abgr = Convert.ToUInt32(color == null ? "ffffffff" : color.Value.Trim(), 16);
                var poly = new PolyStyle()
                {
                    ColorAlpha = (byte)(abgr >> 24),
                    ColorBlue = (byte)(abgr >> 16),
                    ColorGreen = (byte)(abgr >> 8),
                    ColorRed = (byte)abgr
                };
                styles.Add(new Style() { Id = element.Attribute("id").Value, Styles = new List<StyleBase>() { poly } });
            }
            return styles;
        }

        /// <summary>
        /// KMLの全座標の範囲を取得する
        /// </summary>
        /// <param name="kmlPath">KMLファイルのパス</param>
        /// <returns>範囲</returns>
        public static Boundary GetBoundary(string kmlPath)
        {
            // <coordinates> holds whitespace separated "lon,lat[,alt]" tuples.
            var points = XDocument.Load(kmlPath).Descendants().Where(e => e.Name.LocalName == "coordinates")
                .SelectMany(e => e.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                .Select(t => t.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray())
                .ToList();
            var center = new LonLat()
            {
                Lon = (points.Min(p => p[0]) + points.Max(p => p[0])) / 2,
                Lat = (points.Min(p => p[1]) + points.Max(p => p[1])) / 2
            };
            return new Boundary() { Center = center };
        }

        /// <summary>
        /// KMZに含まれるKMLをフォルダに展開する
        /// </summary>
        /// <param name="kmzPath">KMZファイルのパス</param>
        /// <param name="folder">展開先フォルダ(なければ作成する)</param>
        /// <returns>展開したKMLファイルのパス</returns>
        public static List<string> Extract(string kmzPath, string folder)
        {
            Directory.CreateDirectory(folder);
            var paths = new List<string>();
            using (var archive = ZipFile.OpenRead(kmzPath))
            {
                // Only the file name of each entry is kept, so a same-named file is overwritten.
                foreach (var entry in archive.Entries.Where(e => e.Name.EndsWith(".kml", StringComparison.OrdinalIgnoreCase)))
                {
                    var path = Path.Combine(folder, entry.Name);
                    entry.ExtractToFile(path, true);
                    paths.Add(path);
                }
            }
            return paths;
        }
    }
}
