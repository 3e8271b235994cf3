namespace HazardMapCore.Entity.Legend
{
    /// <summary>
    /// 凡例のフォーマット種類
    /// </summary>
    public enum LegendFormatType
    {
        /// <summary>
        /// 固定値
        /// </summary>
        Fix,

        /// <summary>
        /// 範囲
        /// </summary>
        Range,
    }
}
