/*
 * Holds the tool's settings: the boundary line style, log level, tile map sources, symbol master
 * and a debug flag, with one shared instance exposed through Config. Default fills the tile list
 * and the symbol master's font list. Only AdminBoundaryLine and SymbolMaster have initializers, so
 * TileMapInfos and the font list stay null until Default or other code assigns them.
 */
using System.Collections.Generic;

using LoggerLib;

namespace HazardMapCore.Entity.Config
{
    /// <summary>
    /// ハザードマップ作成支援ツールコンフィグの設定値を保持するClass
    /// </summary>
    public class HazardMapConfigEntity : BaseEntity
    {
        /// <summary>
        /// StaticなConfig
        /// </summary>
        public static HazardMapConfigEntity Config { get; set; } = new HazardMapConfigEntity();

        /// <summary>
        /// 行政界ライン
        /// </summary>
        public LineConfigEntity AdminBoundaryLine { get; set; } = new LineConfigEntity();
        
        /// <summary>
        /// ログレベル
        /// </summary>
        public LogLevel LogLevel { get; set; }

        /// <summary>
        /// タイルマップ情報
        /// </summary>
        public List<TileMapConfigEntity> TileMapInfos { get; set; }

        /// <summary>
        /// SymbolMaster
        /// </summary>
        public SymbolMasterConfigEntity SymbolMaster { get; set; } = new SymbolMasterConfigEntity();

        /// <summary>
        /// Debugモードかどうか
        /// </summary>
        public bool IsDebug { get; set; }

        /// <summary>
        /// 初期値をセットする
        /// </summary>
        public void Default()
        {
            // 地理院地図
            TileMapInfos = new List<TileMapConfigEntity>()
            {
                new TileMapConfigEntity()
                {
                    // Each Url is a template whose {z}, {x} and {y} placeholders stand for the
                    // zoom level and the tile column and row; every entry except the photo one
                    // uses PNG tiles. This first name matches the default TileMapName in
                    // LayerMapEntity.
                    Name = "標準地図",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/std/{z}/{x}/{y}.png"
                },
                new TileMapConfigEntity()
                {
                    Name = "淡色地図",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/pale/{z}/{x}/{y}.png"
                },
                new TileMapConfigEntity()
                {
                    Name = "白地図",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/blank/{z}/{x}/{y}.png"
                },
                new TileMapConfigEntity()
                {
                    Name = "English",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/english/{z}/{x}/{y}.png"
                },
                new TileMapConfigEntity()
                {
                    Name = "色別標高図",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/relief/{z}/{x}/{y}.png"
                },
                new TileMapConfigEntity()
                {
                    Name = "写真",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/ort/{z}/{x}/{y}.jpg"
                },
                new TileMapConfigEntity()
                {
                    Name = "簡易空中写真",
                    Url = "http://cyberjapandata.gsi.go.jp/xyz/airphoto/{z}/{x}/{y}.png"
                },
            };

            // TileMapInfos was replaced outright above, so calling Default again discards any list
            // already loaded. The font defaults are then delegated to the SymbolMaster created by
            // its initializer.
            this.SymbolMaster.Default();
        }
    }
}
