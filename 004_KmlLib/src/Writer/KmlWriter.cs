using KmlLib.Entity;
using KmlLib.Node;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace KmlLib.Writer
{
    /// <summary>
    /// KML 2.2ファイルの書き込み処理
    /// </summary>
    public class KmlWriter : IDisposable
    {
        /// <summary>
        /// KML 2.2の名前空間
        /// </summary>
        private static readonly XNamespace Ns = "http://www.opengis.net/kml/2.2";

        /// <summary>
        /// 書き込み先
        /// </summary>
        private readonly XmlWriter writer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">出力先のファイルパス(拡張子なし、".kml"を付けて出力する)</param>
        public KmlWriter(string path)
        {
            writer = XmlWriter.Create(path + ".kml", new XmlWriterSettings() { Indent = true, Encoding = new UTF8Encoding(false) });
        }

        /// <summary>
        /// ドキュメントの先頭(題名とスタイル)を書き込む
        /// </summary>
        /// <param name="title">題名</param>
        /// <param name="styles">スタイル</param>
        public void Create(string title, List<Style> styles)
        {
            // <kml> and <Document> stay open until Dispose, so placemarks can follow.
            writer.WriteStartDocument();
            writer.WriteStartElement("kml", Ns.NamespaceName);
            writer.WriteStartElement("Document", Ns.NamespaceName);
            new XElement(Ns + "name", title).WriteTo(writer);
            // The class names LineStyle/PolyStyle are the KML element names.
            foreach (var style in styles)
            {
                new XElement(Ns + "Style", new XAttribute("id", style.Id),
                    style.Styles.Select(s => new XElement(Ns + s.GetType().Name, new XElement(Ns + "color", ToColor(s))))).WriteTo(writer);
            }
        }

        /// <summary>
        /// プレースマークを書き込む
        /// </summary>
        /// <param name="placemarks">プレースマーク</param>
        public void WritePlacemarks(List<Placemark> placemarks)
        {
            // A placemark holds one geometry, so its polygons go into a MultiGeometry.
            foreach (var placemark in placemarks)
            {
                new XElement(Ns + "Placemark",
                    new XElement(Ns + "name", placemark.Name),
                    new XElement(Ns + "styleUrl", "#" + placemark.StyleUrl),
                    new XElement(Ns + "MultiGeometry", placemark.Polygons.Select(p =>
                        new XElement(Ns + "Polygon",
                            new XElement(Ns + "outerBoundaryIs",
                                new XElement(Ns + "LinearRing",
                                    new XElement(Ns + "coordinates", string.Join(" ", p.OuterBoundaryIs.Coodinates.Select(c =>
                                        c.Longitude.ToString("R", CultureInfo.InvariantCulture) + "," + c.Latitude.ToString("R", CultureInfo.InvariantCulture)))))))))).WriteTo(writer);
            }
        }

        /// <summary>
        /// ドキュメントを閉じてファイルを閉じる
        /// </summary>
        public void Dispose()
        {
            writer.WriteEndDocument();
            writer.Dispose();
        }

        /// <summary>
        /// 色をKMLの色(aabbggrr)に変換する
        /// </summary>
        private static string ToColor(StyleBase style)
        {
            return string.Format("{0:x2}{1:x2}{2:x2}{3:x2}", style.ColorAlpha, style.ColorBlue, style.ColorGreen, style.ColorRed);
        }
    }
}
