namespace HazardMapCore.Common
{
    /// <summary>
    /// シンボルCSVの出力形式列挙体
    /// </summary>
    public enum OutputMode
    {
        /// <summary>
        /// シンボルと名称位置（インポート可能な形式）
        /// </summary>
        SymbolAndName,

        /// <summary>
        /// シンボルのみ
        /// </summary>
        Symbol,
    }
}
