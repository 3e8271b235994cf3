using System.IO;
using System.IO.Compression;

namespace KmlLib.Writer
{
    /// <summary>
    /// KMLからKMZを作成する
    /// </summary>
    public class Zip
    {
        /// <summary>
        /// KMLファイルのパス
        /// </summary>
        private readonly string kmlPath;

        /// <summary>
        /// KMZファイルのパス
        /// </summary>
        private readonly string kmzPath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="kmlPath">KMLファイルのパス</param>
        /// <param name="kmzPath">KMZファイルのパス</param>
        public Zip(string kmlPath, string kmzPath)
        {
            this.kmlPath = kmlPath;
            this.kmzPath = kmzPath;
        }

        /// <summary>
        /// KMZ(KMLをdoc.kmlとして格納したzip)を作成する。既存のKMZは上書きする。
        /// </summary>
        public void Compress()
        {
            using (var archive = new ZipArchive(File.Create(kmzPath), ZipArchiveMode.Create))
            {
                archive.CreateEntryFromFile(kmlPath, "doc.kml");
            }
        }
    }
}
