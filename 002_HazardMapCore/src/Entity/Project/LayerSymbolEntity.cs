using System;

namespace HazardMapCore.Entity.Project
{
    /// <summary>
    /// 記号レイヤエンティティ
    /// </summary>
    [Serializable]
    public class LayerSymbolEntity : LayerEntity
    {
        /// <summary>
        /// 地名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// シンボルタイプID
        /// </summary>
        public long SymbolTypeId { get; set; }

        /// <summary>
        /// フロア階数
        /// </summary>
        public int FloorNumber { get; set; }

        /// <summary>
        /// 座標位置
        /// </summary>
        public CoordinateEntity Coordinate { get; set; }

        /// <summary>
        /// 地名座標位置
        /// </summary>
        public CoordinateEntity NameCoordinate { get; set; }
    }
}
