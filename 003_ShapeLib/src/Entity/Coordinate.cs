namespace ShapeLib.Entity
{
    /// <summary>
    /// 座標
    /// </summary>
    public class Coordinate
    {
        /// <summary>
        /// X(経度)
        /// </summary>
        public double X { get; }

        /// <summary>
        /// Y(緯度)
        /// </summary>
        public double Y { get; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="x">X(経度)</param>
        /// <param name="y">Y(緯度)</param>
        public Coordinate(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
