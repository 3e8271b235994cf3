using System.Drawing;

namespace HazardMapCore.Entity.Legend
{
    /// <summary>
    /// 凡例情報を持ったクラス
    /// </summary>
    public class Legend
    {
        /// <summary>
        /// 最小値を表す文字列
        /// </summary>
        public const string MinValueKey = "min";

        /// <summary>
        /// 最大値を表す文字列
        /// </summary>
        public const string MaxValueKey = "max";

        /// <summary>
        /// 最小値
        /// </summary>
        public const double MinValue = double.MinValue;

        /// <summary>
        /// 最大値
        /// </summary>
        public const double MaxValue = double.MaxValue;

        /// <summary>
        /// 凡例色
        /// </summary>
        public Color LegendColor { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// 説明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 凡例のフォーマット種類
        /// </summary>
        public LegendFormatType LegendFormat { get; private set; }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="r">Red</param>
        /// <param name="g">Green</param>
        /// <param name="b">Blue</param>
        /// <param name="a">Alpha</param>
        /// <param name="val">値</param>
        public Legend(byte r, byte g, byte b, byte a, double val)
        {
            // Color.FromArgb takes alpha first, while the parameters and ToString use the order R,
            // G, B, A.
            this.LegendColor = Color.FromArgb(a, r, g, b);
            this.Value = val;
            // This constructor marks a range legend; the description overload below switches the
            // format to Fix after chaining here.
            this.LegendFormat = LegendFormatType.Range;
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="r">Red</param>
        /// <param name="g">Green</param>
        /// <param name="b">Blue</param>
        /// <param name="a">Alpha</param>
        /// <param name="val">値</param>
        /// <param name="description">説明</param>
        public Legend(byte r, byte g, byte b, byte a, double val, string description) : this(r, g, b, a, val)
        {
            // A description, even an empty one, is what makes a legend Fix, and it is then written
            // as a sixth CSV field.
            this.Description = description;
            this.LegendFormat = LegendFormatType.Fix;
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns>文字列</returns>
        public override string ToString()
        {
            // 値が最大、最小だった場合は専用キーワードに置き換える
            double val = this.Value;
            string valString = string.Empty;
            // The sentinels double.MaxValue and double.MinValue are written as "max" and "min"
            // rather than as huge numbers, so range ends stay readable in the file.
            if (val == MaxValue)
            {
                valString = MaxValueKey;
            }
            else if (val == MinValue)
            {
                valString = MinValueKey;
            }
            else
            {
                // This uses the current culture, so in a culture whose decimal mark is a comma,
                // 0.5 becomes "0,5" and adds a field separator to the line.
                valString = val.ToString();
            }
            // R,G,B,A,Value
            string ret = string.Format("{0},{1},{2},{3},{4}", this.LegendColor.R, this.LegendColor.G, this.LegendColor.B, this.LegendColor.A, valString);
            // A null Description is skipped, but an empty one still adds a trailing comma, so
            // "0,0,0,0,min," differs from "0,0,0,0,min".
            if (this.Description != null)
            {
                ret += "," + this.Description;
            }
            return ret;
        }
    }
}
