using ShapeLib.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ShapeLib
{
    /// <summary>
    /// シェープファイル(.SHP/.DBF)を先頭から1レコードずつ読み込む
    /// </summary>
    public class ShapeReader : IDisposable
    {
        private readonly BinaryReader shp;
        private readonly BinaryReader dbf;

        /// <summary>
        /// DBFのヘッダー情報
        /// </summary>
        public DbfHead DbfHead { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">シェープファイルのパス(拡張子なし)</param>
        public ShapeReader(string path)
        {
            this.shp = new BinaryReader(File.OpenRead(FindFile(path, ".SHP")));
            this.dbf = new BinaryReader(File.OpenRead(FindFile(path, ".DBF")));
            this.shp.BaseStream.Position = 100;
            this.DbfHead = ReadDbfHead(this.dbf, DbfSetting.DbfEncoding);
        }

        /// <summary>
        /// 次のレコード(図形と属性)を読み込む
        /// </summary>
        /// <typeparam name="T">ShpPoint または ShpPolygon</typeparam>
        /// <returns>レコード</returns>
        public T Read<T>() where T : ShpBase
        {
            // Record header: number and content length in 16-bit words, both big-endian
            ReadBigEndian(this.shp);
            var content = this.shp.ReadBytes(ReadBigEndian(this.shp) * 2);

            ShpBase shape;
            switch ((ShapeTypes)BitConverter.ToInt32(content, 0))
            {
                case ShapeTypes.Point:
                    shape = new ShpPoint(new Coordinate(BitConverter.ToDouble(content, 4), BitConverter.ToDouble(content, 12)));
                    break;
                case ShapeTypes.Polygon:
                    // After the type and the box come the part and point counts, the part
                    // indexes and the points. All parts are returned as one list.
                    int numParts = BitConverter.ToInt32(content, 36);
                    int numPoints = BitConverter.ToInt32(content, 40);
                    int offset = 44 + 4 * numParts;
                    var points = new List<Coordinate>();
                    for (int i = 0; i < numPoints; i++, offset += 16)
                    {
                        points.Add(new Coordinate(BitConverter.ToDouble(content, offset), BitConverter.ToDouble(content, offset + 8)));
                    }
                    shape = new ShpPolygon(points);
                    break;
                default:
                    throw new NotSupportedException("未対応のシェープタイプです。");
            }

            // DBF: skip the deletion flag, then each field trimmed of its padding
            this.dbf.ReadByte();
            foreach (var field in this.DbfHead.FieldHed)
            {
                shape.Attributes.Add(DbfSetting.DbfEncoding.GetString(this.dbf.ReadBytes(field.Length)).Trim());
            }
            return (T)shape;
        }

        /// <summary>
        /// ファイルを閉じる
        /// </summary>
        public void Dispose()
        {
            this.shp.Dispose();
            this.dbf.Dispose();
        }

        #region 汎用
        /// <summary>
        /// DBFのヘッダーと列定義を読み込み、最初のレコードの位置に進める
        /// </summary>
        internal static DbfHead ReadDbfHead(BinaryReader reader, Encoding encoding)
        {
            var head = new DbfHead();
            reader.BaseStream.Position = 4;
            head.RecordCnt = reader.ReadInt32();
            int headerLength = reader.ReadInt16();
            reader.BaseStream.Position = 32;
            // Each field descriptor is 32 bytes; the list ends with 0x0D.
            while (reader.ReadByte() != 0x0D)
            {
                reader.BaseStream.Position--;
                var desc = reader.ReadBytes(32);
                int nameLength = Array.IndexOf(desc, (byte)0);
                head.FieldHed.Add(new FieldHead
                {
                    FieldName = encoding.GetString(desc, 0, nameLength < 0 || nameLength > 11 ? 11 : nameLength),
                    FieldType = (char)desc[11],
                    Length = desc[16],
                    Decimals = desc[17]
                });
            }
            reader.BaseStream.Position = headerLength;
            return head;
        }

        /// <summary>
        /// 拡張子が大文字または小文字のファイルを探す(見つからなければ大文字のパス)
        /// </summary>
        internal static string FindFile(string path, string extension)
        {
            var lower = path + extension.ToLowerInvariant();
            return !File.Exists(path + extension) && File.Exists(lower) ? lower : path + extension;
        }

        /// <summary>
        /// ビッグエンディアンの整数を読み込む
        /// </summary>
        private static int ReadBigEndian(BinaryReader reader)
        {
            var b = reader.ReadBytes(4);
            return b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3];
        }
        #endregion
    }
}
