namespace HazardMapCore.Manager
{
    /// <summary>
    /// 凡例の対象種類
    /// </summary>
    public enum LegendType
    {
        /// <summary>
        /// 浸水深
        /// </summary>
        FloodDepth,

        /// <summary>
        /// 家屋倒壊等氾濫幅情報
        /// </summary>
        Dzone,
    }
}
