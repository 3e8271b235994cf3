namespace HazardMapCore.Entity.Config
{
    /// <summary>
    /// 地図タイルの情報を持つクラス
    /// </summary>
    public class TileMapConfigEntity
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// URL
        /// </summary>
        public string Url { get; set; }
    }
}
