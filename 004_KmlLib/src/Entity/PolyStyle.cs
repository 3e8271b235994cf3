namespace KmlLib.Entity
{
    /// <summary>
    /// 多角形の塗りつぶしのスタイル(PolyStyle)
    /// </summary>
    public class PolyStyle : StyleBase
    {
    }
}
