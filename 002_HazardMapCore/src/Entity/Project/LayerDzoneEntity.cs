using System.Collections.Generic;

using HazardMapCore.Common;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// 家屋倒壊等氾濫幅情報レイヤクラス
    /// </summary>
    public class LayerDzoneEntity : BaseEntity
    {
        /// <summary>
        /// 家屋倒壊等氾濫幅情報の種類
        /// </summary>
        public Constant.DzoneKinds Kind { get; set; }

        /// <summary>
        /// ShapeDzone
        /// </summary>
        public List<LayerShapeEntity> ShapeDzones { get; set; } = new List<LayerShapeEntity>();

        /// <summary>
        /// 不透明度
        /// </summary>
        public decimal Opacity { get; set; } = 100;
    }
}
