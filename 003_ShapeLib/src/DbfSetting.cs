using ShapeLib.Entity;
using System.Collections.Generic;
using System.Text;

namespace ShapeLib
{
    /// <summary>
    /// 出力するDBFの列設定
    /// </summary>
    public class DbfSetting
    {
        /// <summary>
        /// DBFの文字コード(Shift_JIS)。ヘッダーの言語ドライバーID 0x13 と対応する。
        /// </summary>
        internal static readonly Encoding DbfEncoding = Encoding.GetEncoding(932);

        /// <summary>
        /// 追加順の列
        /// </summary>
        internal List<FieldHead> Fields { get; } = new List<FieldHead>();

        /// <summary>
        /// 列を追加する
        /// </summary>
        /// <param name="name">列名(Shift_JISで10バイトまで)</param>
        /// <param name="length">長さ</param>
        /// <param name="decimals">小数点以下桁数</param>
        /// <param name="type">属性の型</param>
        public void AddField(string name, int length, int decimals, AttributeType type)
        {
            // A String length counts characters, and a Shift_JIS character takes up to two bytes,
            // so the field is made twice as wide. A Multibyte length is already a byte count.
            this.Fields.Add(new FieldHead
            {
                FieldName = name,
                FieldType = type == AttributeType.Integer ? 'N' : 'C',
                Length = type == AttributeType.String ? length * 2 : length,
                Decimals = decimals
            });
        }
    }
}
