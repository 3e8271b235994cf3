using System;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// ファイル選択系のレイヤ基底クラス
    /// </summary>
    [Serializable]
    public class LayerFileSelectEntity : LayerEntity
    {
        /// <summary>
        /// ファイルパス
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// ContourFilePath
        /// </summary>
        public string ContourFilePath { get; set; }

        /// <summary>
        /// Opacity
        /// </summary>
        public decimal Opacity { get; set; } = 100;
    }
}
