using ShapeLib.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ShapeLib
{
    /// <summary>
    /// シェープファイル(.SHP/.SHX/.DBF)を書き込む
    /// </summary>
    public class ShapeWriter : IDisposable
    {
        /// <summary>
        /// DBFの言語ドライバーID(0x13:日本語 Shift_JIS、コードページ932)
        /// </summary>
        private const byte LanguageDriverId = 0x13;

        private readonly ShapeTypes shapeType;
        private readonly List<FieldHead> fields;
        private readonly BinaryWriter shp;
        private readonly BinaryWriter shx;
        private readonly BinaryWriter dbf;
        private int recordCount;
        private double xMin = double.MaxValue, yMin = double.MaxValue, xMax = double.MinValue, yMax = double.MinValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">出力先のファイルパス(拡張子なし)</param>
        /// <param name="type">シェープタイプ</param>
        /// <param name="dbf">DBFの列設定</param>
        public ShapeWriter(string path, ShapeTypes type, DbfSetting dbf)
        {
            this.shapeType = type;
            this.fields = dbf.Fields;
            this.shp = new BinaryWriter(File.Create(path + ".SHP"));
            this.shx = new BinaryWriter(File.Create(path + ".SHX"));
            this.dbf = new BinaryWriter(File.Create(path + ".DBF"));

            // The headers are written now to reserve their space and rewritten on Dispose, once
            // the file lengths, the bounding box and the record count are known.
            WriteShpHeader(this.shp);
            WriteShpHeader(this.shx);
            WriteDbfHeader();
        }

        /// <summary>
        /// 1レコード(図形と属性)を書き込む
        /// </summary>
        /// <param name="shape">ShpPoint または ShpPolygon</param>
        public void Write(ShpBase shape)
        {
            var points = shape is ShpPolygon polygon ? ToClockwiseRing(polygon.Points) : new List<Coordinate> { ((ShpPoint)shape).Point };
            double recXMin = points.Min(p => p.X), recYMin = points.Min(p => p.Y);
            double recXMax = points.Max(p => p.X), recYMax = points.Max(p => p.Y);
            this.xMin = Math.Min(this.xMin, recXMin);
            this.yMin = Math.Min(this.yMin, recYMin);
            this.xMax = Math.Max(this.xMax, recXMax);
            this.yMax = Math.Max(this.yMax, recYMax);

            // Content lengths are counted in 16-bit words. A point is its type and X, Y; a
            // polygon is its type, box, part and point counts, one part index and the points.
            int contentLength = this.shapeType == ShapeTypes.Polygon ? (4 + 32 + 4 + 4 + 4 + 16 * points.Count) / 2 : 10;
            this.recordCount++;

            // SHX: offset of the record header in the SHP, then the content length
            WriteBigEndian(this.shx, (int)(this.shp.BaseStream.Position / 2));
            WriteBigEndian(this.shx, contentLength);

            // SHP: record header (1-based number, length) and content
            WriteBigEndian(this.shp, this.recordCount);
            WriteBigEndian(this.shp, contentLength);
            this.shp.Write((int)this.shapeType);
            if (this.shapeType == ShapeTypes.Polygon)
            {
                this.shp.Write(recXMin);
                this.shp.Write(recYMin);
                this.shp.Write(recXMax);
                this.shp.Write(recYMax);
                this.shp.Write(1);
                this.shp.Write(points.Count);
                this.shp.Write(0);
            }
            foreach (var point in points)
            {
                this.shp.Write(point.X);
                this.shp.Write(point.Y);
            }

            // DBF: deletion flag (space = valid) and the fields in the order they were added
            this.dbf.Write((byte)' ');
            for (int i = 0; i < this.fields.Count; i++)
            {
                this.dbf.Write(ToFieldBytes(i < shape.Attributes.Count ? shape.Attributes[i] : string.Empty, this.fields[i]));
            }
        }

        /// <summary>
        /// ヘッダーを確定してファイルを閉じる
        /// </summary>
        public void Dispose()
        {
            if (this.recordCount == 0)
            {
                this.xMin = this.yMin = this.xMax = this.yMax = 0;
            }
            WriteShpHeader(this.shp);
            WriteShpHeader(this.shx);
            this.dbf.Seek(0, SeekOrigin.End);
            this.dbf.Write((byte)0x1A);
            WriteDbfHeader();

            this.shp.Dispose();
            this.shx.Dispose();
            this.dbf.Dispose();
        }

        #region 汎用
        /// <summary>
        /// SHP/SHXのヘッダー(100バイト)を先頭に書き込む
        /// </summary>
        private void WriteShpHeader(BinaryWriter writer)
        {
            int words = (int)(Math.Max(writer.BaseStream.Length, 100) / 2);
            writer.Seek(0, SeekOrigin.Begin);
            WriteBigEndian(writer, 9994);
            writer.Write(new byte[20]);
            WriteBigEndian(writer, words);
            writer.Write(1000);
            writer.Write((int)this.shapeType);
            writer.Write(this.xMin);
            writer.Write(this.yMin);
            writer.Write(this.xMax);
            writer.Write(this.yMax);
            // Zmin, Zmax, Mmin, Mmax
            writer.Write(new byte[32]);
            writer.Seek(0, SeekOrigin.End);
        }

        /// <summary>
        /// DBFのヘッダーと列定義を先頭に書き込む
        /// </summary>
        private void WriteDbfHeader()
        {
            var now = DateTime.Now;
            this.dbf.Seek(0, SeekOrigin.Begin);
            this.dbf.Write((byte)0x03);
            this.dbf.Write((byte)(now.Year - 1900));
            this.dbf.Write((byte)now.Month);
            this.dbf.Write((byte)now.Day);
            this.dbf.Write(this.recordCount);
            this.dbf.Write((short)(32 + 32 * this.fields.Count + 1));
            this.dbf.Write((short)(1 + this.fields.Sum(f => f.Length)));
            this.dbf.Write(new byte[17]);
            this.dbf.Write(LanguageDriverId);
            this.dbf.Write(new byte[2]);
            foreach (var field in this.fields)
            {
                // The name takes 11 bytes: at most 10 and a terminating zero.
                var name = new byte[11];
                var nameBytes = DbfSetting.DbfEncoding.GetBytes(Truncate(field.FieldName, 10));
                Array.Copy(nameBytes, name, nameBytes.Length);
                this.dbf.Write(name);
                this.dbf.Write((byte)field.FieldType);
                this.dbf.Write(new byte[4]);
                this.dbf.Write((byte)field.Length);
                this.dbf.Write((byte)field.Decimals);
                this.dbf.Write(new byte[14]);
            }
            this.dbf.Write((byte)0x0D);
            this.dbf.Seek(0, SeekOrigin.End);
        }

        /// <summary>
        /// 属性値を列幅のバイト列にする(数値は右詰め、文字は左詰め、残りは空白)
        /// </summary>
        private static byte[] ToFieldBytes(string value, FieldHead field)
        {
            var buffer = Enumerable.Repeat((byte)' ', field.Length).ToArray();
            var bytes = DbfSetting.DbfEncoding.GetBytes(Truncate(value ?? string.Empty, field.Length));
            Array.Copy(bytes, 0, buffer, field.FieldType == 'N' ? field.Length - bytes.Length : 0, bytes.Length);
            return buffer;
        }

        /// <summary>
        /// Shift_JISで指定バイト数に収まるよう、文字の途中で切らずに末尾を落とす
        /// </summary>
        private static string Truncate(string value, int byteCount)
        {
            while (DbfSetting.DbfEncoding.GetByteCount(value) > byteCount)
            {
                value = value.Substring(0, value.Length - 1);
            }
            return value;
        }

        /// <summary>
        /// 閉じた時計回りのリングにする(シェープファイルの外周は時計回り)
        /// </summary>
        private static List<Coordinate> ToClockwiseRing(List<Coordinate> points)
        {
            var ring = new List<Coordinate>(points);
            if (ring[0].X != ring[ring.Count - 1].X || ring[0].Y != ring[ring.Count - 1].Y)
            {
                ring.Add(ring[0]);
            }
            // The shoelace sum of (x2 - x1)(y2 + y1) is positive for a clockwise ring.
            double sum = 0;
            for (int i = 0; i < ring.Count - 1; i++)
            {
                sum += (ring[i + 1].X - ring[i].X) * (ring[i + 1].Y + ring[i].Y);
            }
            if (sum < 0)
            {
                ring.Reverse();
            }
            return ring;
        }

        /// <summary>
        /// ビッグエンディアンの整数を書き込む
        /// </summary>
        private static void WriteBigEndian(BinaryWriter writer, int value)
        {
            writer.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
        }
        #endregion
    }
}
