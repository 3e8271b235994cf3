using System.Collections.Generic;

namespace ShapeLib.Entity
{
    /// <summary>
    /// ポリゴン
    /// </summary>
    public class ShpPolygon : ShpBase
    {
        /// <summary>
        /// 構成点(読込時は全パートの点を順に並べたもの)
        /// </summary>
        public List<Coordinate> Points { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="points">構成点</param>
        public ShpPolygon(List<Coordinate> points)
        {
            this.Points = points;
        }
    }
}
