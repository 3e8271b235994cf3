using System.Collections.Generic;

namespace ShapeLib.Entity
{
    /// <summary>
    /// DBFのヘッダー情報
    /// </summary>
    public class DbfHead
    {
        /// <summary>
        /// レコード数
        /// </summary>
        public int RecordCnt { get; internal set; }

        /// <summary>
        /// 列定義(ファイル上の順)
        /// </summary>
        public List<FieldHead> FieldHed { get; } = new List<FieldHead>();
    }
}
