namespace ShapeLib.Entity
{
    /// <summary>
    /// DBFの列定義
    /// </summary>
    public class FieldHead
    {
        /// <summary>
        /// 列名
        /// </summary>
        public string FieldName { get; internal set; }

        /// <summary>
        /// 型('C':文字, 'N':数値)
        /// </summary>
        internal char FieldType { get; set; }

        /// <summary>
        /// 列幅(バイト数)
        /// </summary>
        internal int Length { get; set; }

        /// <summary>
        /// 小数点以下桁数
        /// </summary>
        internal int Decimals { get; set; }
    }
}
