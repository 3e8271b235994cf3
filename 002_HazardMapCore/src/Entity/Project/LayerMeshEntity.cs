using System.Collections.Generic;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// メッシュレイヤクラス
    /// </summary>
    public class LayerMeshEntity : BaseEntity
    {
        /// <summary>
        /// Shape水深
        /// </summary>
        public List<LayerShapeEntity> ShapeDepths { get; set; } = new List<LayerShapeEntity>();

        /// <summary>
        /// Shape等値線
        /// </summary>
        public List<LayerShapeEntity> ShapeContours { get; set; } = new List<LayerShapeEntity>();

        /// <summary>
        /// 不透明度
        /// </summary>
        public decimal Opacity { get; set; } = 100;
    }
}
