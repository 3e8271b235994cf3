namespace HazardMapCore.Utility
{
    /// <summary>
    /// Ogr処理の結果
    /// </summary>
    public enum OgrResult
    {
        /// <summary>
        /// 正常終了
        /// </summary>
        Success,

        /// <summary>
        /// 異常終了
        /// </summary>
        Failed,
        
        /// <summary>
        /// コマンドが存在しない
        /// </summary>
        CmdNotExists,

        /// <summary>
        /// shpが存在しない
        /// </summary>
        ShpNotExists,

        /// <summary>
        /// shxが存在しない
        /// </summary>
        ShxNotExists,

        /// <summary>
        /// dbfが存在しない
        /// </summary>
        DbfNotExists,
    }
}
