using System;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// レイヤー基底クラス
    /// </summary>
    [Serializable]
    public class LayerEntity : BaseEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        public long Id { get; set; }
    }
}
