using System.Collections.Generic;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// 地図情報レイヤクラス
    /// </summary>
    public class LayerMapEntity : LayerEntity
    {        
        /// <summary>
        /// タイル地図を表示するかどうか
        /// </summary>
        public bool IsShowTile { get; set; } = true;

        /// <summary>
        /// タイル地図の名前
        /// </summary>
        public string TileMapName { get; set; } = "標準地図";

        /// <summary>
        /// Shape地図リスト
        /// </summary>
        public List<LayerShapeEntity> ShapeMaps { get; set; } = new List<LayerShapeEntity>();
    }
}
