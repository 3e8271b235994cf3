/*
 * Symbol master settings: the file pattern used when importing symbol images, and a font list that
 * Default fills.
 */
using System.Collections.Generic;

namespace HazardMapCore.Entity.Config
{
    /// <summary>
    /// シンボルマスターを保持するConfigエンティティ
    /// </summary>
    public class SymbolMasterConfigEntity : BaseEntity
    {
        /// <summary>
        /// シンボル画像取込対象ファイルフィルター文字列
        /// </summary>
        public string SymbolImageFilter { get; set; } = "*.png;*.jpg;*.jpeg;*.bmp";

        /// <summary>
        /// フォントリスト
        /// </summary>
        public List<string> Fonts { get; set; }

        /// <summary>
        /// Defaultセット
        /// </summary>
        public void Default()
        {
            // Each call assigns a new list, replacing any fonts already set. Before this runs,
            // Fonts is null.
            this.Fonts = new List<string>()
            {
                "arial",
                "sans-serif",
                "Century",
                "Meiryo",
            };
        }
    }
}
