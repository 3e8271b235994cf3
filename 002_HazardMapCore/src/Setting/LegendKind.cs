namespace HazardMapCore.Setting
{
    /// <summary>
    /// 凡例の種類列挙体
    /// </summary>
    public enum LegendKind
    {
        /// <summary>
        /// 水災
        /// </summary>
        Sinsui,

        /// <summary>
        /// ＮＬＮＩ
        /// </summary>
        Nlni,

        /// <summary>
        /// オリジナル
        /// </summary>
        Original,
    }
}
