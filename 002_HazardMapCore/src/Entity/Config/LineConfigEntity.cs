namespace HazardMapCore.Entity.Config
{
    /// <summary>
    /// Lineのコンフィグを保持するクラス
    /// </summary>
    public class LineConfigEntity : BaseEntity
    {
        /// <summary>
        /// 線種
        /// </summary>
        public string Type { get; set; } = "";

        /// <summary>
        /// 線幅
        /// </summary>
        public int Width { get; set; } = 3;
    }
}
