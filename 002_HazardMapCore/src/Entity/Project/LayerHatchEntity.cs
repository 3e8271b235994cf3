using System.Collections.Generic;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// ハッチレイヤのエンティティクラス
    /// </summary>
    public class LayerHatchEntity : LayerEntity
    {
        /// <summary>
        /// ハッチ座標
        /// </summary>
        public List<CoordinateEntity> Hatch { get; set; }
    }
}
