/*
 * Handles the main form's symbol CSV import and export, PNG export of the map view, and
 * spatial-data export of hazard polygons and shelter points. Import reads a CSV through LoadCsv
 * and SplitLine and hands the rows to ProjMngr. ReflectImportResult then shows the outcome, and it
 * replaces the symbol layer only when the result string is empty. Image export enlarges and shifts
 * browserCtrl.Browser, captures pnlMapMain tile by tile with BitBlt, stitches the tiles into one
 * bitmap, and then restores the browser size and position. Spatial export writes a shapefile and
 * converts its coordinates through the temp folder, then derives KML or KMZ and CSV from the
 * converted file, so these steps must run in that order.
 */
using CefSharp.WinForms;
using HazardMapCore.Common;
using HazardMapCore.Entity.Project;
using HazardMapCore.Map;
using HazardMapCore.Utility;
using KmlLib.Node;
using KmlLib.Writer;
using ShapeLib;
using ShapeLib.Entity;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using KmlLib.Entity;
using Encoding = System.Text.Encoding;


namespace HazardMapCore.View
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class MainForm
    {
        #region シンボル インポート・エクスポート

        /// <summary>
        /// シンボルインポート-押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void tsmiSymbolImport_Click(object sender, EventArgs e)
        {
            // Exceptions from the import, including file read and decoding errors, are logged and
            // shown to the user here instead of leaving the menu event handler.
            try {
                ImportOriginalSymbol();
            }
            catch (Exception ex) {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// シンボルエクスポート-押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void tsmiSymbolExport_Click(object sender, EventArgs e)
        {
            try {
                // ExportSymbol writes only when its save dialog returns OK, and any exception
                // thrown by ProjMngr.ExportSymbol ends up in the catch below.
                ExportSymbol();
            }
            catch (Exception ex) {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// シンボルインポート
        /// </summary>
        private void ImportOriginalSymbol()
        {
            // When NotifySave returns true, the import is abandoned before any confirmation or
            // file dialog is shown.
            if (NotifySave()){
                return;
            }

            string confirmMessage = "登録済のシンボルは全て削除されます。\nインポートしてよろしいですか？";
            // LoadCsv returns null when the user declines the confirmation or cancels the file
            // dialog, so a null here means nothing happens at all, not even a result dialog.
            var results = LoadCsv(confirmMessage);
            if(results != null) {
                string result = string.Empty;
                var symbols = new List<LayerSymbolEntity>();
                // A file with no lines yields an empty list rather than null. It is reported as a
                // message, and because that result string is non-empty, ReflectImportResult leaves
                // the current symbols untouched.
                if(!results.Any()) {
                    result = "空ファイルです。";
                }
                else { 
                    // An empty or null return counts as success, with the parsed symbols delivered
                    // through the out parameter. Any other text is shown as is, and the symbols
                    // are then not applied.
                    result = ProjMngr.ImportOriginalSymbol(results, out symbols);
                }
                ReflectImportResult(result, symbols);
            }
        }

        /// <summary>
        /// シンボルインポート
        /// </summary>
        private void ImportSpecificSymbol()
        {
            // Uses the same guard sequence as ImportOriginalSymbol; only the confirmation text and
            // the choice of importer differ.
            if (NotifySave()){
                return;
            }
            string confirmMessage = "登録済の避難所、または避難場所は全て削除されます。\nインポートしてよろしいですか？";
            var results = LoadCsv(confirmMessage);
            if(results != null) {
                string result = string.Empty;
                var symbols = new List<LayerSymbolEntity>();
                if(!results.Any()) {
                    result = "空ファイルです。";
                }
                else {
                    // The importer is chosen from the column count of the first row only: 9
                    // columns go to ImportHinansyoSymbol, 16 go to ImportHinanbasyoSymbol, and any
                    // other count is rejected. Because SplitLine splits on every comma, a field
                    // that itself contains a comma raises the count, so a 9-field row with one
                    // such field becomes 10 fields and is rejected.
                    if(results.First().Length == 9) {
                        result = ProjMngr.ImportHinansyoSymbol(results, out symbols);
                    }
                    else if(results.First().Length == 16) {
                        result = ProjMngr.ImportHinanbasyoSymbol(results, out symbols);
                    }
                    else {
                        result = "対応していないファイルです。";
                    }
                }
                ReflectImportResult(result, symbols);
            }
        }

        /// <summary>
        /// CSVを読み取る
        /// </summary>
        /// <param name="confirmMessage">確認メッセージ</param>
        /// <returns>読み取ったCSVの内容</returns>
        private List<string[]> LoadCsv(string confirmMessage)
        {
            // 確認
            if(MessageBox.Show(confirmMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                // Returning null here rather than an empty list lets callers tell a cancellation
                // apart from an empty file.
                return null;
            }

            // 読込
            var openFileDialog = new OpenFileDialog() {
                FileName = "symbols.csv",
                Filter = "CSVファイル(*.csv)|*.csv",
                Title = "開くファイルを選択してください",
                RestoreDirectory = true
            };
            if(openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
                return null;
            }
            // The whole file is read at once with code page 932 (Shift_JIS), and every line
            // becomes one row, including a header. A blank line becomes a one-element array
            // holding an empty string.
            return File.ReadAllLines(openFileDialog.FileName, Encoding.GetEncoding(932))
                .Select(l => SplitLine(l)).ToList();
        }

        /// <summary>
        /// 一行を解析する
        /// </summary>
        /// <param name="line">一行</param>
        /// <returns>項目の配列</returns>
        private string[] SplitLine(string line)
        {
            // Splits on every comma with no quote handling and trims whitespace around each field.
            // For example, "a, b ,c" gives a, b and c, and a line with n commas always yields n+1
            // fields.
            return line.Split(',').Select(c => c.Trim()).ToArray();
        }

        /// <summary>
        /// 結果を反映する
        /// </summary>
        /// <param name="result">結果</param>
        /// <param name="symbols">シンボル</param>
        private void ReflectImportResult(string result, List<LayerSymbolEntity> symbols)
        {
            // The result dialog is modal and shown before any change, so the symbol layer is
            // replaced only after the user closes it.
            var dgResult = new ResultDialog();
            dgResult.Text = this.Text;
            dgResult.Results = string.IsNullOrEmpty(result) ? "インポートが完了しました。" : result;
            dgResult.ShowDialog();
            // Only an empty or null result applies the import. ClearSymbolLayer runs first, then
            // each imported symbol gets a fresh id from ProjMngr, is appended to the project's
            // symbol list and is drawn on the map, so any id set by the importer is overwritten.
            if (string.IsNullOrEmpty(result)){
                ClearSymbolLayer();
                foreach (var symbol in symbols){
                    symbol.Id = ProjMngr.GetNewSymbolId();
                    ProjMngr.Project.LayerSymbol.Add(symbol);
                    AddSymbol(symbol);
                }
            }
        }

        /// <summary>
        /// シンボルエクスポート
        /// </summary>
        private void ExportSymbol()
        {
            // Nothing is written when the dialog is cancelled. The default name matches the one
            // LoadCsv offers, so an exported file is offered straight back for import.
            var saveFileDialog = new SaveFileDialog() {
                FileName = "symbols.csv",
                Filter = "CSVファイル(*.csv)|*.csv",
                Title = "保存先のファイルを選択してください",
                RestoreDirectory = true
            };
            if(saveFileDialog.ShowDialog() == DialogResult.OK) {
                // OutputMode.SymbolAndName selects the column layout that ImportOriginalSymbol reads
                // back.
                ProjMngr.ExportSymbol(saveFileDialog.FileName, OutputMode.SymbolAndName);
                MessageBox.Show("シンボルのエクスポートが完了しました。",
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// シンボルレイヤーのメニュー有効化・無効化
        /// </summary>
        /// <param name="enable">True:有効化、False:無効化</param>
        private void SetSymbolLayerEnabled(bool enable)
        {
            // Enables or disables the symbol menu, both toolbar buttons and the symbol master menu
            // together so that they always stay in step.
            tsmiSymbol.Enabled           = enable;
            btnSymbolImport.Enabled       = enable;
            btnSymbolExport.Enabled       = enable;
            tsmiSymbolMaster.Enabled = enable;
        }

        #endregion シンボル ベース インポート・エクスポート

        #region 画像出力

        /// <summary>
        /// 画像出力-押下
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void OutputImage_Click(object sender, EventArgs e)
        {
            // Exceptions from the dialogs, from the tiled capture or from saving the PNG are
            // logged and reported here.
            try {
                OutputImage();
            }
            catch (Exception ex) {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 画像出力
        /// </summary>
        private void OutputImage()
        {
            // ハッチング計算結果をリセット
            ResetHatch();

            // デフォルトの出力ファイル名
            var defaultFileName = string.Format("Hazardmap_{0}_{1:yyyyMMddHHmmss}.png", ProjMngr.ProjectName, DateTime.Now);

            // 保存先ダイアログ
            var saveFileDialog = new SaveFileDialog() {
                Title = "画像の保存先を選択してください",
                FileName = defaultFileName,
                Filter = "PNG(*.png)|*.png",
                FilterIndex = 0,
                RestoreDirectory = true };
            // Cancelling the save dialog ends the export before the size question or any capture.
            // The offered name combines the project name with the current time to the second in
            // yyyyMMddHHmmss form.
            if(saveFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }

            // サイズ伺い
            var imageSizeDialog = GetOutputImageSize();
            // GetOutputImageSize returns the dialog itself, so its DialogResult and the chosen
            // width, height and redraw interval are read from it after it has closed.
            if(imageSizeDialog.DialogResult != DialogResult.OK) {
                return;
            }

            // 画像生成
            System.Threading.Thread.Sleep(1000);
            // The stitched bitmap is disposed right after saving. Image.Save with only a path
            // falls back to the PNG encoder for a bitmap created in memory, which matches the .png
            // filter.
            using(var captureMap = GetCapture(imageSizeDialog.ImageWidth, imageSizeDialog.ImageHeight, imageSizeDialog.IntervalMilliSec)) {
                // 保存
                captureMap.Save(saveFileDialog.FileName);
            }

            // 保存フォルダを表示
            System.Diagnostics.Process.Start(Path.GetDirectoryName(saveFileDialog.FileName));

        }

        /// <summary>
        /// 画像サイズの伺い
        /// </summary>
        /// <returns>画像サイズ</returns>
        private ImageSizeDialog GetOutputImageSize()
        {
            var dgImageSize = new ImageSizeDialog();
            dgImageSize.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the dialog closes, and a form shown modally is not disposed
            // on close, so the caller can still read its properties.
            dgImageSize.ShowDialog();
            return dgImageSize;
        }

        /// <summary>
        /// 出力先を取得する
        /// </summary>
        /// <returns>出力先</returns>
        private string GetOutputFolder()
        {
            // Only combines an output subfolder name with Constant.AppRootFolder; the folder
            // itself is not created here.
            return Path.Combine(Constant.AppRootFolder, "output");
        }

        /// <summary>
        /// ズレ防止でbrowserコントロールの中央をキャプチャして作成する。
        /// 縦横複数枚のマップを作成し、結合する
        /// </summary>
        /// <param name="width">画像の幅</param>
        /// <param name="height">画像の高さ</param>
        /// <param name="intervalMilliSec">再描画の待機時間(ミリ秒)</param>
        /// <returns>画像</returns>
        private Bitmap GetCapture(int width, int height, int intervalMilliSec)
        {
            // MAX is the pause in milliseconds (100) that the browser gets after each resize
            // before a pixel move is sent.
            const int MAX = 100;

            // 出力先の画像を作成
            var outputMap = new Bitmap(width, height);

            // 地図が画面内で出力できるか判定する
            int mapWidth = this.pnlMapMain.Width;
            int mapHeight = this.pnlMapMain.Height;
            // Tile counts round up, so a partial tile still needs a full capture. A 2000 by 1200
            // image over a 900 by 600 panel needs ceil(2000/900) = 3 columns, held in
            // numberVertical, and ceil(1200/600) = 2 rows, held in numberHorizontal. The parts of
            // tiles that overhang the bitmap edge are clipped by DrawImage.
            double numberVertical = Math.Ceiling((double)outputMap.Width / (double)mapWidth);
            double numberHorizontal = Math.Ceiling((double)outputMap.Height / (double)mapHeight);

            // 画面内で出力できない場合はmapを大きく表示させる。
            int zoomMoveX, zoomMoveY;

            // The original browser size is kept so that it can be put back once all tiles have
            // been captured.
            int oldBrowserWidth = browserCtrl.Browser.Width;
            int oldBrowserHeight = browserCtrl.Browser.Height;
            // When the image is wider than the browser, the browser is widened to the image width
            // and the map is moved by half the image width minus half the panel width. For
            // example, 2000 and 900 give 1000 - 450 = 550 pixels, and this move is undone at the
            // end through fixMoveX.
            if(oldBrowserWidth < outputMap.Width) {
                browserCtrl.Browser.Width = outputMap.Width;
                zoomMoveX = (outputMap.Width / 2) - (mapWidth / 2);
                // The pause gives the browser time to take on its new width before the move is
                // sent.
                System.Threading.Thread.Sleep(MAX);

                browserCtrl.MoveByPixel(zoomMoveX, 0);
            }
            // The height is handled the same way: the browser is made as tall as the image and
            // moved by half the difference, so a 1200 image over a 600 panel gives 600 - 300 = 300
            // pixels.
            if(oldBrowserHeight < outputMap.Height) {
                browserCtrl.Browser.Height = outputMap.Height;
                zoomMoveY = (outputMap.Height / 2) - (mapHeight / 2);
                System.Threading.Thread.Sleep(MAX);

                browserCtrl.MoveByPixel(0, zoomMoveY);
            }

            // One redraw with the user's interval runs before the first tile, so the enlarged and
            // shifted browser has rendered before capturing starts.
            RefleshMap(intervalMilliSec);

            // マップの左上から右へ動かしていく
            for(int v = 0; v < numberHorizontal; v++) {
                // Tiles are taken row by row, left to right. Each capture always copies the
                // visible panel, and after every tile except the last in a row, the browser
                // underneath is slid left by one panel width to bring the next part of the
                // enlarged page into view.
                for(int i = 0; i < numberVertical; i++) {
                    // マップを出力
                    var capture = GetCapture(pnlMapMain);

                    // Tile (i, v) is drawn at (i × panel width, v × panel height), so with a 900
                    // by 600 panel the second tile of the second row lands at (900, 600).
                    using(Graphics g = Graphics.FromImage(outputMap)) {
                        g.DrawImage(capture,
                            i * mapWidth, v * mapHeight    // 表示先X,Y座標
                        );
                    }
                    // Each tile is disposed immediately after drawing, so at most one tile bitmap
                    // is alive besides the output.
                    capture.Dispose();
                    if(i < (numberVertical - 1)) {
                        browserCtrl.Browser.Left = browserCtrl.Browser.Left - mapWidth;
                        RefleshMap(intervalMilliSec);
                    }
                }

                // After a full row, the browser is moved up by one panel height and back to the
                // left edge, then redrawn for the next row. The last row skips this step.
                if(v < numberHorizontal - 1) {
                    browserCtrl.Browser.Top = browserCtrl.Browser.Top - mapHeight;
                    browserCtrl.Browser.Left = 0;
                    RefleshMap(intervalMilliSec);
                }
            }

            // 中央にズレ補正をして、地図のサイズを通常表示に戻す
            browserCtrl.Browser.Top = 0;
            // The browser returns to the panel origin before its size is restored and the centring
            // move is undone.
            browserCtrl.Browser.Left = 0;

            // ズレを補正する
            int fixMoveX = 0, fixMoveY = 0;
            // Width is restored, and the reverse shift computed, only when more than one column
            // was captured. fixMoveX is the negative of the earlier zoomMoveX, for example -550 in
            // the 2000-over-900 case.
            if(numberVertical > 1) {
                // X軸方向をサイズを戻す
                browserCtrl.Browser.Width = oldBrowserWidth;
                fixMoveX = ((width / 2) - (pnlMapMain.Width / 2)) * -1;
            }

            if(numberHorizontal > 1) {
                // Y軸方向をサイズを戻す
                browserCtrl.Browser.Height = oldBrowserHeight;
                // For more than one row, the height is restored the same way, and the reverse
                // shift is -300 for a 1200 image over a 600 panel.
                fixMoveY = ((height / 2) - (pnlMapMain.Height / 2)) * -1;
            }

            // ズレ補正
            System.Threading.Thread.Sleep(MAX);
            // Both corrections are sent in one move after a short pause. The caller owns the
            // returned bitmap and must dispose it.
            browserCtrl.MoveByPixel(fixMoveX, fixMoveY);
            return outputMap;
        }

        /// <summary>
        /// マップをリフレッシュする
        /// </summary>
        private void RefleshMap(int intervalMilliSec)
        {
            // 地図再描画を促す処理
            ShakeMap();
            // Shake and Refresh ask the browser to redraw. The sleep blocks the UI thread, so the
            // DoEvents calls on either side let pending paint and input messages run before and
            // after the wait.
            this.browserCtrl.Refresh();

            // 他の処理を中断
            Application.DoEvents();

            // 指定ミリ秒数待機する
            System.Threading.Thread.Sleep(intervalMilliSec);

            // 他の処理を再開する
            Application.DoEvents();
        }

        /// <summary>
        /// 画像が出来るだけズレない様にシグナル送る
        /// </summary>
        private void ShakeMap()
        {
            // RefleshMap calls this before every redraw during tiling.
            browserCtrl.Shake();
        }

        /// <summary>
        /// ズレ防止無い方法でのキャプチャバージョン。
        /// モニター環境によってはマップがズレる。
        /// </summary>
        /// <param name="ctrl">キャプチャ対象のコントロール</param>
        /// <returns>キャプチャ画像</returns>
        private Bitmap GetCapture_モニタによってはズレることがある(Control ctrl)
        {
            // Copies whatever pixels the screen shows at the control's screen position, so
            // overlapping windows or anything else visible at that spot ends up in the image.
            Bitmap bmp = new Bitmap(ctrl.Width, ctrl.Height);
            Rectangle rect = ctrl.ClientRectangle;

            Graphics g = Graphics.FromImage(bmp);
            Point pos1 = ctrl.PointToScreen(new Point(0, 0));
            Point pos2 = new Point(0, 0);
            g.CopyFromScreen(pos1, pos2, ctrl.ClientSize, CopyPixelOperation.SourceCopy);
            return bmp;
        }

        /// <summary>
        /// モニタ環境問わずに機能できる手段。
        /// </summary>
        /// <param name="ctrl">キャプチャ対象のコントロール</param>
        /// <returns>キャプチャ画像</returns>
        public Bitmap GetCapture(Control ctrl)
        {
            // BitBlt copies from the control's own device context instead of from the screen. Each
            // HDC is taken with GetHdc and released with ReleaseHdc before its Graphics is
            // disposed, because a Graphics cannot be used while its HDC is held.
            using (var g_window = ctrl.CreateGraphics()){
                // The bitmap takes its resolution from the window graphics and is sized to the
                // client area, which matches the tile step used in the stitching loop.
                var bmp = new Bitmap(ctrl.ClientRectangle.Width, ctrl.ClientRectangle.Height, g_window);
                var hdc_window = g_window.GetHdc();
                using (var g_bmp = Graphics.FromImage(bmp)){
                    var hdc_bmp = g_bmp.GetHdc();
                    BitBlt(hdc_bmp, 0, 0, bmp.Width, bmp.Height,
                            hdc_window, 0, 0,
                            SRCCOPY);

                    g_bmp.ReleaseHdc(hdc_bmp);
                }
                g_window.ReleaseHdc(hdc_window);

                // The returned bitmap belongs to the caller, and the tiling loop disposes each one
                // after drawing it.
                return bmp;
            }
        }

        /// <summary>
        /// 地図の中心を移動しながらキャプチャして画像を保存する
        /// </summary>
        /// <param name="saveFilePath">保存先のファイルパス</param>
        /// <param name="imageSize">画像サイズ</param>
        /// <returns>画像</returns>
        private Bitmap SaveCapture(string saveFilePath, Size imageSize)
        {
            // This capture path moves the map centre by latitude and longitude instead of sliding
            // the browser control, then copies each view from the screen into one canvas.
            ChromiumWebBrowser browser = browserCtrl.Browser;
            // GetZoomLevel returns 10 here, so GetMapOffset yields 0.3 for both offsets.
            int zoomLevel = GetZoomLevel();
            var canvas = new Bitmap(imageSize.Width, imageSize.Height);
            var offset = GetMapOffset(zoomLevel);

            int numberVertical, numberHorizontal;
            // Tile counts come from canvas size against browser size, rounded up.
            GetCountInCanvas(canvas, browser, out numberVertical, out numberHorizontal);

            // 現在の中心座標
            var center = Controls2SymbolEntity();
            // The current centre from Controls2SymbolEntity serves both as the base of the grid
            // and as the position the map returns to at the end.
            var captures = new List<CaptureEntity>();
            double baseLat = center.Coordinate.Lat;
            double baseLon = center.Coordinate.Lon;
            // For tile (h, v), the centre is the base plus h × offset.Lat in longitude and minus v
            // × offset.Lon in latitude. With both offsets at 0.3, tile h=1, v=2 is centred at base
            // lon + 0.3 and base lat - 0.6, and it is drawn at (browser width, browser height ×
            // 2).
            for (int v = 0; v < numberHorizontal; v++) {
                for (int h = 0; h < numberVertical; h++) {
                    double moveLon = h * offset.Lat;
                    double moveLat = v * offset.Lon;
                    double lat = baseLat - moveLat;
                    double lon = baseLon + moveLon;
                    var dest = new Point(browser.Width * h, browser.Height * v);
                    var capture = new CaptureEntity(browser, dest, lat, lon, CopyPixelOperation.SourceCopy);
                    captures.Add(capture);
                    Console.WriteLine("x={0} y={1} lat={2} lon={3}", dest.X, dest.Y, lat, lon);
                }
            }

            // 各位置に移動してキャプチャする
            using (Graphics g = Graphics.FromImage(canvas)) {
                // Tiles are captured in list order: the map centre is moved, the method waits 1.5
                // seconds while the title shows stop and then go, and then the screen area
                // described by the entity is copied onto the canvas.
                captures.ForEach(entity => {
                    browserCtrl.Move2Center(entity);
                    this.Text = "stop";
                    System.Threading.Thread.Sleep(1500);
                    this.Text = "go";
                    MapImageCopy(g, entity);
                });
            }

            // 保存して元の位置に戻す
            canvas.Save(saveFilePath);
            // After saving, the map is moved back to the original centre, and the caller owns the
            // returned canvas.
            browserCtrl.Move2Center(center.Coordinate);
            return canvas;
        }

        /// <summary>
        /// キャンバスに必要なキャプチャの枚数を取得する
        /// </summary>
        /// <param name="canvas">キャンバス</param>
        /// <param name="ctrl">キャプチャ対象のコントロール</param>
        /// <param name="numberVertical">横方向の枚数</param>
        /// <param name="numberHorizontal">縦方向の枚数</param>
        private void GetCountInCanvas(Bitmap canvas, Control ctrl, out int numberVertical, out int numberHorizontal)
        {
            // The initial zeros only satisfy the out-parameter rule, since both values are
            // overwritten. A 1500 by 1000 canvas over a 700 by 700 control gives ceil(2.14) = 3
            // and ceil(1.43) = 2.
            numberVertical = 0;
            numberHorizontal = 0;
            double widthRate = (double)canvas.Width / (double)ctrl.Width;
            double heightRate = (double)canvas.Height / (double)ctrl.Height;
            numberVertical = (int)Math.Ceiling(widthRate);
            numberHorizontal = (int)Math.Ceiling(heightRate);
        }

        /// <summary>
        /// ズームレベルを取得する
        /// </summary>
        /// <returns>ズームレベル</returns>
        private int GetZoomLevel()
        {
            // The level is fixed at 10 whatever the state of the map.
            return 10;
        }

        /// <summary>
        /// 画面から地図の画像をコピーする
        /// </summary>
        /// <param name="g">コピー先</param>
        /// <param name="entity">キャプチャ情報</param>
        private void MapImageCopy(Graphics g, CaptureEntity entity)
        {
            // Copies from the screen, so the browser has to be visible and uncovered at
            // entity.UpperLeftSource when this runs.
            g.CopyFromScreen(entity.UpperLeftSource, entity.UpperLeftDest, entity.BlockRegionSize, entity.CopyPixelOp);
        }

        /// <summary>
        /// ズームレベルごとの地図の移動量を取得する
        /// </summary>
        /// <param name="zoomLevel">ズームレベル</param>
        /// <returns>移動量</returns>
        private MapOffsetInfo GetMapOffset(int zoomLevel)
        {
            // Levels 1 to 9 set only Lon to the level × 0.01. Levels 11 to 29 set both values to
            // the level × 0.01, levels 10 and 30 give 0.3 for both, and any other level gives
            // zeros, which puts every tile at the same centre.
            var offset = new MapOffsetInfo();
            switch (zoomLevel) {
                case 1:  offset.Lon = 0.01; offset.Lat = 0d;   break;
                case 2:  offset.Lon = 0.02; offset.Lat = 0d;   break;
                case 3:  offset.Lon = 0.03; offset.Lat = 0d;   break;
                case 4:  offset.Lon = 0.04; offset.Lat = 0d;   break;
                case 5:  offset.Lon = 0.05; offset.Lat = 0d;   break;
                case 6:  offset.Lon = 0.06; offset.Lat = 0d;   break;
                case 7:  offset.Lon = 0.07; offset.Lat = 0d;   break;
                case 8:  offset.Lon = 0.08; offset.Lat = 0d;   break;
                case 9:  offset.Lon = 0.09; offset.Lat = 0d;   break;
                case 10: offset.Lon = 0.3;  offset.Lat = 0.3;  break;
                case 11: offset.Lon = 0.11; offset.Lat = 0.11; break;
                case 12: offset.Lon = 0.12; offset.Lat = 0.12; break;
                case 13: offset.Lon = 0.13; offset.Lat = 0.13; break;
                case 14: offset.Lon = 0.14; offset.Lat = 0.14; break;
                case 15: offset.Lon = 0.15; offset.Lat = 0.15; break;
                case 16: offset.Lon = 0.16; offset.Lat = 0.16; break;
                case 17: offset.Lon = 0.17; offset.Lat = 0.17; break;
                case 18: offset.Lon = 0.18; offset.Lat = 0.18; break;
                case 19: offset.Lon = 0.19; offset.Lat = 0.19; break;
                case 20: offset.Lon = 0.2;  offset.Lat = 0.2;  break;
                case 21: offset.Lon = 0.21; offset.Lat = 0.21; break;
                case 22: offset.Lon = 0.22; offset.Lat = 0.22; break;
                case 23: offset.Lon = 0.23; offset.Lat = 0.23; break;
                case 24: offset.Lon = 0.24; offset.Lat = 0.24; break;
                case 25: offset.Lon = 0.25; offset.Lat = 0.25; break;
                case 26: offset.Lon = 0.26; offset.Lat = 0.26; break;
                case 27: offset.Lon = 0.27; offset.Lat = 0.27; break;
                case 28: offset.Lon = 0.28; offset.Lat = 0.28; break;
                case 29: offset.Lon = 0.29; offset.Lat = 0.29; break;
                case 30: offset.Lon = 0.3;  offset.Lat = 0.3;  break;
                default: offset.Lon = 0d;   offset.Lat = 0d;   break;
            }
            return offset;
        }

        #endregion 画像出力

        #region 空間データ出力

        /// <summary>
        /// 空間データ出力(ハザードレイヤー)
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void tsmiHatchOutput_Click(object sender, EventArgs e)
        {
            try {
                // An empty hatch layer stops the export before any dialog opens or any file is
                // touched.
                if (ProjMngr.Project.LayerHatch.Count == 0) {
                    MessageBox.Show("出力する対象がありません。",
                        "空間データ出力(立退き避難区域)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // An empty path means the folder dialog was cancelled.
                string folderPath = GetSaveFolderPath();
                if (string.IsNullOrEmpty(folderPath)) {
                    return;
                }

                // 保存処理を開始する
                string shpFilePath = Path.Combine(folderPath, "EvacuationAreas");
                // Only an existing .SHP file with the same base name triggers the overwrite
                // question.
                if (File.Exists(shpFilePath + ".SHP")) {
                    string confirm = "既に出力されたファイルが存在します。\n上書きしてよろしいですか？";
                    if (MessageBox.Show(confirm, "空間データ出力(立退き避難区域)", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                        return;
                    }
                }

                // 1. SHPファイル作成
                CreateShp(shpFilePath, ProjMngr.Project.LayerHatch);

                // 2. SHP座標系変換
                ConverShp(shpFilePath);

                // 3. KML作成
                CreateKml(shpFilePath, "立退き避難区域");

                // 4. CSV出力
                CreateCSV(shpFilePath);

                // Reaching this point means all four steps finished without an exception.
                // CreateKml and CreateCSV both read the converted shapefile, which is why the
                // conversion has to come before them.
                MessageBox.Show("立退き避難区域のファイル出力が成功しました。",
                    "空間データ出力(立退き避難区域)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // フォルダを開く
                System.Diagnostics.Process.Start(folderPath);

                // The .CPG file beside the output is removed after the folder has been opened, and
                // a missing file is simply skipped.
                string cpgFile = shpFilePath + ".CPG";
                if (File.Exists(cpgFile)) {
                    File.Delete(cpgFile);
                }
            }
            catch (Exception ex) {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 空間データ出力(避難所、避難場所)
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        private void tsmiHinansyoOutput_Click(object sender, EventArgs e)
        {
            try {
                // Follows the same flow as the hatch export, but for point symbols, with Shelter
                // as the base file name.
                if (ProjMngr.Project.LayerSymbol.Count == 0) {
                    MessageBox.Show("出力する対象がありません。",
                        "空間データ出力(避難所)", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                string folderPath = GetSaveFolderPath();
                if (string.IsNullOrEmpty(folderPath)) {
                    return;
                }

                // 保存処理を開始する
                string shpFilePath = Path.Combine(folderPath, "Shelter");
                if (File.Exists(shpFilePath + ".SHP")) {
                    string confirm = "既に出力されたファイルが存在します。\n上書きしてよろしいですか？";
                    if (MessageBox.Show(confirm, "空間データ出力(避難所)", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                        return;
                    }
                }

                // 1. SHPファイル作成
                CreateShp(shpFilePath, ProjMngr.Project.LayerSymbol);

                // 2. SHP座標系変換
                ConverShp(shpFilePath);

                // 3. KMZ作成
                bool resultKml = CreateKml(shpFilePath);
                // When no archive was produced, the handler stops here, so neither the CSV nor the
                // .CPG cleanup below runs for this call.
                if (!resultKml) {
                    MessageBox.Show("KMZファイルの出力が失敗しました。",
                        "空間データ出力(避難所)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 4. CSV出力
                ProjMngr.ExportSymbol(shpFilePath + ".CSV", OutputMode.Symbol);

                // The CSV written just above uses OutputMode.Symbol, not the SymbolAndName layout
                // of the symbol export menu, and takes the base name plus .CSV.
                MessageBox.Show("避難所のファイル出力が成功しました。",
                    "空間データ出力(避難所)", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // フォルダを開く
                System.Diagnostics.Process.Start(folderPath);

                string cpgFile = shpFilePath + ".CPG";
                if (File.Exists(cpgFile)) {
                    File.Delete(cpgFile);
                }
            }
            catch (Exception ex) {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// Shp出力ファイルを出力するフォルダを取得する
        /// </summary>
        /// <returns>出力先のフォルダパス</returns>
        private string GetSaveFolderPath()
        {
            // ブラウザフォルダ
            var folderBrowserDialog          = new FolderBrowserDialog();
            folderBrowserDialog.Description  = "フォルダを指定してください。";
            folderBrowserDialog.RootFolder   = Environment.SpecialFolder.Desktop;
            // The dialog opens at the last folder chosen in this session, kept in
            // savedOutPutFolders. Only an OK updates that field, and a cancel returns
            // string.Empty.
            folderBrowserDialog.SelectedPath = savedOutPutFolders;
            folderBrowserDialog.ShowNewFolderButton = true;

            string selectPath = string.Empty;
            if(folderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
                selectPath = folderBrowserDialog.SelectedPath;
                savedOutPutFolders = selectPath;
            }
            return selectPath;
        }

        /// <summary>
        /// SHPを保存する(立退き避難区域)
        /// </summary>
        /// <param name="filepath">出力先のファイルパス</param>
        /// <param name="layerHatch">ハッチ情報</param>
        private void CreateShp(string filepath, List<LayerHatchEntity> layerHatch)
        {
            var dbf = new DbfSetting();
            // The shapefile has a single integer attribute, ZoneType, one character wide. Every
            // polygon is written with the value 1, which CreateKml later turns into the style id
            // ZoneType:1.
            dbf.AddField("ZoneType", 1, 0, AttributeType.Integer);

            using (var shape = new ShapeWriter(filepath, ShapeTypes.Polygon, dbf)) {
                foreach(var hatch in layerHatch) {
                    // Each hatch vertex becomes a coordinate in longitude, latitude order, so X is
                    // longitude and Y is latitude.
                    var poly = new ShpPolygon(hatch.Hatch.Select(h => new Coordinate(h.Lon, h.Lat)).ToList());
                    poly.Attributes.Add("1");
                    shape.Write(poly);
                }
            }
        }

        /// <summary>
        /// SHPを保存する(避難所、避難場所)
        /// </summary>
        /// <param name="filepath">出力先のファイルパス</param>
        /// <param name="layerSymbol">シンボル情報</param>
        private void CreateShp(string filepath, List<LayerSymbolEntity> layerSymbol)
        {
            // There are three attributes, added to each point in the same order as the fields:
            // Name (40 wide), Type (20 wide, multibyte) and FloorNum (2 wide, integer).
            var dbf = new DbfSetting();
            dbf.AddField("Name", 40, 0, AttributeType.String);
            dbf.AddField("Type", 20, 0, AttributeType.Multibyte);
            dbf.AddField("FloorNum", 2, 0, AttributeType.Integer);

            using (var shape = new ShapeWriter(filepath, ShapeTypes.Point, dbf)) {
                foreach(var symbol in layerSymbol) {
                    // シンボルからタイプを引く
                    var symType = ProjMngr.SymMngr.SymbolMaster.SymbolTypes.Single(t => t.SymbolTypeId == symbol.SymbolTypeId);

                    var point = new ShpPoint(new Coordinate(symbol.Coordinate.Lon, symbol.Coordinate.Lat));
                    point.Attributes.Add(symbol.Name);
                    point.Attributes.Add(symType.Type);
                    point.Attributes.Add(symbol.FloorNumber.ToString());
                    shape.Write(point);
                }
            }
        }

        /// <summary>
        /// SHPファイルから座標変換したSHPファイルを作成する
        /// </summary>
        /// <param name="filepath">出力先のファイルパス</param>
        private void ConverShp(string filepath)
        {
            // After the conversion, every file under Constant.TempFolder whose name starts with
            // jgd2000 is copied over the output base name with its extension upper-cased, so
            // jgd2000.dbf becomes the base name plus .DBF, and the temp copy is then deleted.
            ShapeToShapeProjectionConvert(filepath + ".SHP", "jgd2000");

            // 一時フォルダから変換後のファイルを選択
            string[] filename = Directory.EnumerateFiles(Constant.TempFolder, "jgd2000*", SearchOption.AllDirectories).ToArray();
            foreach (var line in filename) {
                string ext = System.IO.Path.GetExtension(line).ToUpper();

                File.Copy(line, filepath + ext, true);
                File.Delete(line);
            }

            // 一時フォルダのファイルが0個なら一時フォルダ削除する
            if (Directory.EnumerateFiles(Constant.TempFolder, "*", SearchOption.AllDirectories).Count() == 0 ) {
                // The temp folder is removed only when no file at all remains in it or in its
                // subfolders. A non-recursive Directory.Delete still throws if an empty subfolder
                // is left inside.
                Directory.Delete(Constant.TempFolder);
            }
        }

        /// <summary>
        /// KMLを保存する(立退き避難区域)
        /// </summary>
        /// <param name="kmlFilePath">出力先のファイルパス</param>
        /// <param name="kmlTitle">題名</param>
        private void CreateKml(string kmlFilePath, string kmlTitle)
        {
            using(var writer = new KmlWriter(kmlFilePath)) {
                var styles = new List<Style>();
                // Math.Round(158.1) is 158, so after the round trip through byte.Parse both styles
                // get alpha 158, together with red 174, green 84 and blue 156.
                double newValue = Math.Round(158.1);

                styles = addStyles(styles, "ZoneType:1",
                    new LineStyle() { ColorRed = 174, ColorGreen = 84, ColorBlue = 156, ColorAlpha = byte.Parse(newValue.ToString()) },
                    new PolyStyle() { ColorRed = 174, ColorGreen = 84, ColorBlue = 156, ColorAlpha = byte.Parse(newValue.ToString()) });

                // The styles are written before the placemarks. The style id ZoneType:1 matches
                // the StyleUrl built below from the first field name and the value 1 that
                // CreateShp wrote.
                writer.Create(kmlTitle, styles);


                // KML作成
                using (var shape = new ShapeLib.ShapeReader(kmlFilePath)) {
                    var dbf = shape.DbfHead;
                    // All records go into a single placemark with one polygon each. Name and
                    // StyleUrl are overwritten for every record, so the last record decides them.
                    var document = new Document() { Placemarks = new List<Placemark>() };
                    var placemark = new Placemark() { Polygons = new List<Polygon>() };
                    document.Placemarks.Add(placemark);
                    for (int i = 0; i < dbf.RecordCnt; i++) {
                        var line = shape.Read<ShpPolygon>();

                        var polygon = new Polygon() { OuterBoundaryIs = new LinearRing() {
   Coodinates = new List<Coodinate>()
}};
                        placemark.Polygons.Add(polygon);
                        placemark.Name = dbf.FieldHed[0].FieldName + ":" + line.Attributes[0];
                        placemark.StyleUrl = dbf.FieldHed[0].FieldName + ":" + line.Attributes[0];
                        // Only the record's points become the outer ring, with the reader's X used
                        // as longitude and Y as latitude.
                        foreach (var point in line.Points) {
                            var codinate = new Coodinate() { Longitude = point.X, Latitude = point.Y };
                            polygon.OuterBoundaryIs.Coodinates.Add(codinate);
                        }
                    }
                    // The single placemark is written once, after every record has been read.
                    writer.WritePlacemarks(document.Placemarks);
                }
            }
        }

        /// <summary>
        /// KMZを保存する(避難所、避難場所)
        /// </summary>
        /// <param name="kmlFilePath">出力先のファイルパス</param>
        /// <returns>True:成功、False:失敗</returns>
        private bool CreateKml(string kmlFilePath)
        {
            string src_path = kmlFilePath;

            // SHPからKMLを出力する
            string zip_path = ShapeToKML(src_path);
            // ShapeToKML returns the path of the generated KML. A missing file returns false, and
            // the caller then shows an error and stops.
            if (!File.Exists(zip_path)) {
                // 変換できなかった。
                return false;
            }

            // KMZ作成
            string dest_path  = Path.GetDirectoryName(zip_path);
            // The KMZ keeps the KML's base name with a .KMZ extension in the same folder, so a KML
            // named Shelter.kml gives Shelter.KMZ beside it.
            string dest_file  = Path.GetFileNameWithoutExtension(zip_path) + ".KMZ";
            string zip_path2 = Path.Combine(dest_path, dest_file);

            // Zip takes the KML path as source and the KMZ path as destination, and Compress
            // writes the archive; the KML itself is not deleted here.
            Zip zip = new Zip(zip_path, zip_path2);
            zip.Compress();

            //  KML→KMZ作成時に作成される、CPGは不要なので削除する
            string cpgFile = src_path + ".CPG";
            // The .CPG removed here sits next to the shapefile base path, and the caller checks
            // for it again after a successful run.
            if (File.Exists(cpgFile)) {
                File.Delete(cpgFile);
            }
            return true;
        }

        /// <summary>
        /// SHPからCSVを作成する(立退き避難区域)
        /// </summary>
        /// <param name="csvFilePath">出力先のファイルパス</param>
        private void CreateCSV(string csvFilePath)
        {
            using (var shape = new ShapeLib.ShapeReader(csvFilePath)) {
                var dbf = shape.DbfHead;

                // CSVを保存する(SHP座標を入力する)
                using (var csvWriter = new StreamWriter(csvFilePath + ".CSV", false)) {
                    // The file is overwritten, not appended to, and uses the StreamWriter default
                    // of UTF-8. The first line holds the record count; each record then gets a
                    // line with its point count and first attribute, followed by one X,Y line per
                    // point. Two polygons with 4 and 5 points give 1 + (1+4) + (1+5) = 12 lines.
                    csvWriter.WriteLine(dbf.RecordCnt);
                    for (int i = 0; i < dbf.RecordCnt; i++) {
                        var line = shape.Read<ShpPolygon>();
                        csvWriter.WriteLine("{0},{1}", line.Points.Count, line.Attributes[0]);
                        foreach (var cood in line.Points) {
                            csvWriter.WriteLine("{0},{1}", cood.X, cood.Y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// KMLに値を付与する
        /// </summary>
        /// <param name="styles">KMLスタイル</param>
        /// <param name="styleId">スタイルID</param>
        /// <param name="lineStyle">線スタイル</param>
        /// <param name="polyStyle">多角形スタイル</param>
        /// <returns>変更後のスタイル</returns>
        private List<Style> addStyles(List<Style> styles, string styleId, LineStyle lineStyle, PolyStyle polyStyle)
        {
            // Builds one style holding the line style and then the polygon style, appends it to
            // the list passed in and returns that same list, so the assignment in CreateKml gets
            // back its own list.
            try {
                var style = new Style();
                style.Id = styleId;
                style.Styles = new List<StyleBase>();
                style.Styles.Add(lineStyle);
                style.Styles.Add(polyStyle);

                styles.Add(style);
                return styles;
            }
            catch (Exception) {
                throw;
            }
        }

        #endregion 空間データ出力
    }
}
