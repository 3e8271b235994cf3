namespace ShapeLib
{
    /// <summary>
    /// シェープタイプ(値はSHPヘッダーの形状タイプ)
    /// </summary>
    public enum ShapeTypes
    {
        /// <summary>ポイント</summary>
        Point = 1,
        /// <summary>ポリゴン</summary>
        Polygon = 5
    }
}
