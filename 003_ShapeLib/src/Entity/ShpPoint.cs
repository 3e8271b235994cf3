namespace ShapeLib.Entity
{
    /// <summary>
    /// ポイント
    /// </summary>
    public class ShpPoint : ShpBase
    {
        /// <summary>
        /// 座標
        /// </summary>
        public Coordinate Point { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="point">座標</param>
        public ShpPoint(Coordinate point)
        {
            this.Point = point;
        }
    }
}
