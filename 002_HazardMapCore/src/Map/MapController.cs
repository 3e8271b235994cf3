/*
 * Hosts an embedded Chromium browser that shows a local HTML map page, and drives the page by
 * formatting calls to its JavaScript functions and running them with ExecuteScriptAsync.
 * Layer-drawing methods read a GeoJSON file into a single line and splice it in as an object
 * literal, while text arguments are escaped by JsString. In the other direction, a CallbackForJs
 * instance is bound to the page as callbackObj; it parses the coordinate strings the page sends
 * and forwards them through MapPointed and MapHatched to the Pointed and Hatched events. Loaded is
 * raised when a frame finishes loading, and Proxy only has an effect before Cef is initialized.
 */
using System;
using CefSharp.WinForms;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using HazardMapCore.Entity.Project;
using CefSharp;
using HazardMapCore.Entity.Config;
using System.IO;
using System.Text;
using HazardMapCore.Utility;

namespace HazardMapCore.Map
{
    public class MapController
    {
        /// <summary>
        /// GeoJSON files are read as UTF-8, the encoding ogr2ogr's GeoJSON driver always writes,
        /// unless a caller passes another encoding to DrawDepth.
        /// </summary>
        static readonly Encoding GeoJsonEnc = System.Text.Encoding.UTF8;

        /// <summary>
        /// Path of the HTML file; Relaod reads it from disk again, so edits to the file appear on
        /// reload.
        /// </summary>
        private string url;
        private CallbackForJs js;
        public ChromiumWebBrowser Browser { get; protected set; }

        /// <summary>
        /// Initializes Cef with the proxy-server switch only while Cef is not yet initialized. An
        /// empty value, or any value set after Cef has started, is ignored without notice, so it
        /// must be set before anything initializes Cef.
        /// </summary>
        public static string Proxy
        {
            set
            {
                if (String.IsNullOrEmpty(value))
                    return;
                if (!Cef.IsInitialized)
                {
                    var settings = new CefSettings
                    {
                        CefCommandLineArgs =
                        {
                            {
                                "proxy-server", value
                            },
                        }
                    };
                    Cef.Initialize(settings);
                }
            }
        }

        public MapController(String htmlFile)
        {
            js = new CallbackForJs();
            js.OnPointed = MapPointed;
            js.OnHatched = MapHatched;
            url = htmlFile;
            // Created with an empty address; the event handlers and callbackObj are attached
            // before LoadHtml, so the first load already sees them.
            Browser = new ChromiumWebBrowser(String.Empty)
            {
                Dock = DockStyle.None,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };

            Browser.ConsoleMessage += Browser_ConsoleMessage;
            Browser.FrameLoadEnd += Browser_FrameLoadEnd;
            Browser.RegisterJsObject("callbackObj", js, true);
            Browser.LoadHtml(File.ReadAllText(url), FilePath2Url(url));
        }

        public void Relaod()
        {
            Browser.LoadHtml(File.ReadAllText(url), FilePath2Url(url));
        }

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check.
        /// </summary>
        public event LoadedHandler Loaded = (sender) => { };
        public event PointedHandler Pointed = (sender, coordinate) => { };
        public event HatchedHandler Hatched = (sender, coordinate) => { };

        /// <summary>
        /// 地図コントローラが初期ロードされた
        /// </summary>
        /// <param name="sender"></param>
        public delegate void LoadedHandler(object sender);
        /// <summary>
        /// 地図がポイントされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="coordinate"></param>
        public delegate void PointedHandler(object sender, CoordinateEntity coordinate);
        /// <summary>
        /// 地図がハッチされた
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="coordinates"></param>
        public delegate void HatchedHandler(object sender, List<CoordinateEntity> coordinates);


        /// <summary>
        /// Copies the page's console output, with its source and line, to the debug log.
        /// </summary>
        private void Browser_ConsoleMessage(object sender, ConsoleMessageEventArgs e)
        {
            var msg = string.Format("場所 {0}:行 {1}\r\n{2}", e.Source, e.Line, e.Message);
            LogWriter.Log.Write(LoggerLib.LogLevel.DEBUG, msg);
        }

        /// <summary>
        /// CefSharp raises this for every frame that finishes loading, including after Relaod, and
        /// on a CEF thread rather than the UI thread. Exceptions from Loaded handlers or
        /// ShowDevTools are logged here instead of propagating into CefSharp.
        /// </summary>
        private void Browser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            try
            {
                Loaded(this);
                // When the config's debug flag is set, dev tools open again on each load.
                if (HazardMapConfigEntity.Config.IsDebug)
                    Browser.ShowDevTools();
            }
            catch (Exception ex) { LogWriter.Log.Write(LoggerLib.LogLevel.DEBUG, Util.GetCurrentMethodFullName(), ex); }
        }

        /// <summary>
        /// Reached through CallbackForJs.OnPointed, so subscribers run on the thread CefSharp uses
        /// for the bound-object call, not necessarily the UI thread.
        /// </summary>
        public void MapPointed(CoordinateEntity entity)
        {
            Pointed(this, entity);
        }
        public void MapHatched(List<CoordinateEntity> entities)
        {
            Hatched(this, entities);
        }

        /// <summary>
        /// Every command below is fire-and-forget: ExecuteScriptAsync returns no result or script
        /// error to C#, so the page function named in the string must exist.
        /// </summary>
        public void MoveByPixel(int pixelX, int pixelY)
        {
            var s = string.Format("moveByPixel({0}, {1})", pixelX, pixelY);
            Browser.ExecuteScriptAsync(s);
        }

        public void Refresh()
        {
            Browser.ExecuteScriptAsync("refresh()");
        }

        public void Shake()
        {
            Browser.ExecuteScriptAsync("shake()");
        }

        public void DrawPolylineLayer(string id, string geojsonPath, int zindex, CoordinateEntity center, string colors, decimal alpha)
        {
            // Calls the page's drawMapLayer, unlike the seven-argument overload, which calls
            // drawPolylineLayer; the GeoJSON text goes in unquoted as an object literal.
            var geojson = this.ReadGeojson(geojsonPath, GeoJsonEnc);
            // Alpha arrives on a 0–100 scale: 80 becomes 0.80.
            decimal a = alpha * 0.01m; // 透過値。CSSテーマで使われている値に補正
            var task = string.Format("drawMapLayer('{0}', {1}, {2}, {3}, {4}, '{5}', {6})", JsString(id), geojson, zindex, center.Lon, center.Lat, JsString(colors), a);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// 浸水域を表示する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="geojsonPath"></param>
        /// <param name="zindex"></param>
        /// <param name="depthColors"></param>
        /// <param name="alpha"></param>
        public void DrawDepth(string id, string geojsonPath, string prop, int zindex, CoordinateEntity center, string depthColors, decimal alpha)
        {
            // Reads with UTF-8; the overload below lets a caller read a file saved in another
            // encoding.
            DrawDepth(id, geojsonPath, prop, zindex, center, depthColors, alpha, GeoJsonEnc);
        }
        public void DrawDepth(string id, string geojsonPath, string prop, int zindex, CoordinateEntity center, string depthColors, decimal alpha, Encoding gjenc)
        {
            var geojson = this.ReadGeojson(geojsonPath, gjenc);
            decimal a = alpha * 0.01m; // 透過値。CSSテーマで使われている値に補正
            var task = string.Format("drawDepth('{0}', {1}, '{2}', {3}, {4}, {5}, '{6}', {7})", JsString(id), geojson, JsString(prop), zindex, center.Lon, center.Lat, JsString(depthColors), a);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// 浸水域を表示する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="geojsonPath"></param>
        /// <param name="zindex"></param>
        /// <param name="depthColors"></param>
        /// <param name="alpha"></param>
        public void DrawContour(string id, string geojsonPath, string prop, int zindex, CoordinateEntity center, string depthColors, decimal alpha)
        {
            var geojson = this.ReadGeojson(geojsonPath, GeoJsonEnc);
            // Unlike DrawDepth and DrawDzone, alpha is passed unscaled, so the page gets 80 rather
            // than 0.80.
            var task = string.Format("drawContour('{0}', {1}, '{2}', {3}, {4}, {5}, '{6}', {7})", JsString(id), geojson, JsString(prop), zindex, center.Lon, center.Lat, JsString(depthColors), alpha);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// 浸水域を表示する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="geojsonPath"></param>
        /// <param name="zindex"></param>
        /// <param name="depthColors"></param>
        /// <param name="alpha"></param>
        public void DrawDzone(string id, string geojsonPath, string prop, int zindex, CoordinateEntity center, string depthColors, decimal alpha)
        {
            var geojson = this.ReadGeojson(geojsonPath, GeoJsonEnc);
            decimal a = alpha * 0.01m; // 透過値。CSSテーマで使われている値に補正
            var task = string.Format("drawDzone('{0}', {1}, '{2}', {3}, {4}, {5}, '{6}', {7})", JsString(id), geojson, JsString(prop), zindex, center.Lon, center.Lat, JsString(depthColors), a);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// 指定したセルをポリゴンとして表示する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="geojsonPath"></param>
        /// <param name="zindex"></param>
        /// <param name="center"></param>
        public void DrawPolygonLayer(string id, string geojsonPath, string prop, int zindex, CoordinateEntity center, string depthColors, decimal alpha)
        {
            var geojson = this.ReadGeojson(geojsonPath, GeoJsonEnc);
            decimal a = alpha * 0.01m; // 透過値。CSSテーマで使われている値に補正
            var task = string.Format("drawPolygonLayer('{0}', {1}, '{2}', {3}, {4}, {5}, '{6}', {7})", JsString(id), geojson, JsString(prop), zindex, center.Lon, center.Lat, JsString(depthColors), a);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// ポリラインレイヤを表示する
        /// </summary>
        /// <param name="id"></param>
        /// <param name="geojsonPath"></param>
        /// <param name="zindex"></param>
        /// <param name="center"></param>
        public void DrawPolylineLayer(string id, string geojsonPath, string prop, int zindex, CoordinateEntity center, string depthColors, decimal alpha)
        {
            var geojson = this.ReadGeojson(geojsonPath, GeoJsonEnc);
            // Alpha is passed unscaled here as well, as in DrawContour.
            var task = string.Format("drawPolylineLayer('{0}', {1}, '{2}', {3}, {4}, {5}, '{6}', {7})", JsString(id), geojson, JsString(prop), zindex, center.Lon, center.Lat, JsString(depthColors), alpha);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// 地理院地図の描画をカバーする
        /// </summary>
        /// <param name="visible"></param>
        /// <param name="url"></param>
        public void setTileMap(Boolean visible, String url)
        {
            // Boolean.ToString gives "True" or "False", and lowercasing turns that into the
            // JavaScript literals true and false.
            String task = String.Format("setTileMap({0}, '{1}')", visible.ToString().ToLower(), JsString(url));
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// Geojsonを文字列で取得
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string ReadGeojson(string filePath, Encoding enc)
        {
            // Lines are joined with no separator, so line breaks vanish and the result fits on one
            // script line. Each \" becomes a plain quote, e.g. {\"a\":1} becomes {"a":1}, because
            // the text is embedded as an object literal, not inside a string.
            var sb = new StringBuilder();
            using (var sr = new StreamReader(filePath, enc))
            {
                while (!sr.EndOfStream)
                {
                    var line = sr.ReadLine().Replace("\\\"", "\"");
                    sb.Append(line);
                }
            }
            return sb.ToString();
        }

        public string ReplaceGeojson(string geojson)
        {
            // Applies the same unescaping to a string in memory and also strips CR and LF, giving
            // the single-line form ReadGeojson produces.
            return geojson.Replace("\r", String.Empty).Replace("\n", String.Empty).Replace("\\\"", "\"");
        }

        /// <summary>
        /// 指定した座標を中央に移動する
        /// </summary>
        /// <param name="center"></param>
        public void Move2Center(CoordinateEntity center)
        {
            // Longitude comes first, then latitude, the same order as every coordinate pair sent
            // to the page.
            var task = string.Format("moveToCenter({0}, {1})", center.Lon, center.Lat);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// 表示している全てのレイヤを削除する
        /// </summary>
        public void ClearMapLayer()
        {
            Browser.ExecuteScriptAsync("clearMapLayer()");
        }

        public void ClearDepth()
        {
            Browser.ExecuteScriptAsync("clearDepth()");
        }
        public void ClearContour()
        {
            Browser.ExecuteScriptAsync("clearContour()");
        }
        public void ClearDzone()
        {
            Browser.ExecuteScriptAsync("clearDzone()");
        }

        /// <summary>
        /// 指定したレイヤを削除する
        /// </summary>
        /// <param name="id"></param>
        public void RemoveLayer(string id)
        {
            var task = string.Format("removeLayer('{0}')", JsString(id));
            Browser.ExecuteScriptAsync(task);
        }

        public void AddSymbol(string img, LayerSymbolEntity entity, string symbolTypeClassName)
        {
            // 画像パスをURLに
            var imgUrl = FilePath2Url(img);

            var imgName = GetSymbolName(entity);

            // entity.Id goes in unquoted, while the text arguments are single-quoted literals
            // escaped by JsString. The last four arguments are the lon/lat of Coordinate, followed
            // by the lon/lat of NameCoordinate.
            var task = string.Format("addSymbol({0}, '{1}', '{2}', '{3}', {4}, {5}, {6}, {7})",
                entity.Id, JsString(imgUrl), JsString(imgName), JsString(symbolTypeClassName),
                entity.Coordinate.Lon, entity.Coordinate.Lat, entity.NameCoordinate.Lon, entity.NameCoordinate.Lat);
            Browser.ExecuteScriptAsync(task);
        }

        public void EditSymbol(string img, LayerSymbolEntity entity, string symbolTypeClassName)
        {
            // 画像パスをURLに
            var imgUrl = FilePath2Url(img);

            var imgName = GetSymbolName(entity);
            
            // Uses the same argument layout as addSymbol.
            var task = string.Format("editSymbol({0}, '{1}', '{2}', '{3}', {4}, {5}, {6}, {7})",
                entity.Id, JsString(imgUrl), JsString(imgName), JsString(symbolTypeClassName),
                entity.Coordinate.Lon, entity.Coordinate.Lat, entity.NameCoordinate.Lon, entity.NameCoordinate.Lat);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// JavaScriptの文字列リテラル内に埋め込む文字列をエスケープする
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string JsString(string value)
        {
            // Null becomes an empty literal ''.
            if (value == null)
                return string.Empty;
            var sb = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '\'': sb.Append("\\'"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '<': sb.Append("\\u003c"); break;
                    case '>': sb.Append("\\u003e"); break;
                    default:
                        if (c < 0x20 || c == '\u2028' || c == '\u2029')
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        private string GetSymbolName(LayerSymbolEntity entity)
        {
            // Floor 0 shows the name alone; otherwise the floor is appended, so Name A with
            // FloorNumber 3 gives "A (3階)".
            if (entity.FloorNumber == 0)
            {
                return string.Format("{0}", entity.Name);
            }
            else
            {
                return string.Format("{0} ({1}階)", entity.Name, entity.FloorNumber);
            }
        }

        public void DeleteSymbol(LayerSymbolEntity entity)
        {
            // The Id is unquoted, as in addSymbol.
            var task = string.Format("deleteSymbol({0})", entity.Id);
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// ハッチモードを切り替える
        /// </summary>
        /// <param name="enable"></param>
        public void SetHatchMode(Boolean enable)
        {
            // The flag is lowercased into a JavaScript boolean, as in setTileMap.
            var task = string.Format("setHatchMode({0})", enable.ToString().ToLower());
            Browser.ExecuteScriptAsync(task);
        }

        public void SelectHatch(List<CoordinateEntity> linestring)
        {
            // Builds a JavaScript array of [lon,lat] pairs: two points give
            // [[139.1,35.2],[139.3,35.4]], and an empty list gives [].
            var s = linestring.Select(l => string.Format("[{0},{1}]", l.Lon, l.Lat));
            var geom = string.Format("[{0}]", string.Join(",", s));
            var task = string.Format("selectHatch({0})", geom);
            Browser.ExecuteScriptAsync(task);
        }

        public void UnselectHatch()
        {
            var task = "unselectHatch()";
            Browser.ExecuteScriptAsync(task);
        }

        public void AddHatch(List<CoordinateEntity> polygon)
        {
            // Uses the same [[lon,lat],...] array form as SelectHatch.
            var s = polygon.Select(l => string.Format("[{0},{1}]", l.Lon, l.Lat));
            var geom = string.Format("[{0}]", string.Join(",", s));
            var task = string.Format("addHatch({0})", geom);
            Browser.ExecuteScriptAsync(task);
        }

        public void ClearHatch()
        {
            var task = "clearHatch()";
            Browser.ExecuteScriptAsync(task);
        }

        /// <summary>
        /// ローカルファイルパスをfile:///に置き換える
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string FilePath2Url(string filePath)
        {
            var org = Path.GetFullPath(filePath);
            return string.Format("file:///{0}", org.Replace("\\", "/"));
        }

        /// <summary>
        /// マップのサブパネルの有効・無効を変更する
        /// </summary>
        /// <param name="visible"></param>
        public void SetControlsVisibility(Boolean visible)
        {
            // The flag is lowercased into a JavaScript boolean, as in setTileMap.
            var task = string.Format("setControlsVisibility({0})", visible.ToString().ToLower());
            Browser.ExecuteScriptAsync(task);
        }


        /// <summary>
        /// Bound into the page as callbackObj, so its public methods are what the page calls. It
        /// turns their string arguments into coordinates before invoking OnPointed or OnHatched,
        /// which the controller's constructor points at MapPointed and MapHatched.
        /// </summary>
        public class CallbackForJs
        {
            /// <summary>
            /// 地図上でマウスボタン押下された時に呼ばれる。
            /// </summary>
            public Action<CoordinateEntity> OnPointed = (lonlat) => { };
            /// <summary>
            /// 地図上でハッチされた時に呼ばれる。
            /// </summary>
            public Action<List<CoordinateEntity>> OnHatched = (polygon) => { };

            /// <summary>
            /// 座標を丸める
            /// </summary>
            /// <param name="value"></param>
            /// <returns></returns>
            private double RoundCoordinate(double value)
            {
                // Keeps eight decimal places, rounding midpoints away from zero; 139.1234567891
                // becomes 139.12345679.
                return Math.Round(value, 8, MidpointRounding.AwayFromZero);
            }

            /// <summary>
            /// 地図上でマウスボタン押下された時に呼ばれる。外部から呼ばないこと。
            /// </summary>
            /// <param name="lonlat"></param>
            public void Pointed(String lonlat)
            {
                // Expects "lon,lat": "139.5, 35.25" gives lon 139.5 and lat 35.25. A part that
                // fails to parse leaves 0, because TryParse sets its out value to 0 on failure.
                var lls = lonlat.Split(',').Select(l => l.Trim()).ToArray();
                double lon;
                double.TryParse(lls[0], out lon);
                double lat;
                double.TryParse(lls[1], out lat);
                var entity = new CoordinateEntity() { Lon = RoundCoordinate(lon), Lat = RoundCoordinate(lat) };
                OnPointed(entity);
            }
            /// <summary>
            /// 地図上でハッチされた時に呼ばれる。外部から呼ばないこと。
            /// </summary>
            /// <param name="polygon"></param>
            public void Hatched(String polygon)
            {
                // Expects WKT such as POLYGON((139.1 35.2, 139.3 35.4, 139.1 35.2)). The keyword
                // and parentheses are removed and the rest is split on commas, giving one "lon
                // lat" string per point. Every point is kept, including a repeated closing point.
                var ps = polygon.Replace("POLYGON", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).Split(',').Select(l => l.Trim()).ToArray();
                var entities = new List<CoordinateEntity>();
                foreach (var s in ps)
                {
                    // Each point splits on a space into lon and lat; a failed parse leaves 0, as
                    // in Pointed.
                    var lls = s.Split(' ').Select(l => l.Trim()).ToArray();
                    double lon;
                    double.TryParse(lls[0], out lon);
                    double lat;
                    double.TryParse(lls[1], out lat);
                    var entity = new CoordinateEntity() { Lon = RoundCoordinate(lon), Lat = RoundCoordinate(lat) };
                    entities.Add(entity);
                }
                OnHatched(entities);
            }
        }
    }
}
