namespace KmlLib.Entity
{
    /// <summary>
    /// 線のスタイル(LineStyle)
    /// </summary>
    public class LineStyle : StyleBase
    {
    }
}
