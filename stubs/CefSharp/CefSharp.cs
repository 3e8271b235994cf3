// CefSharp の代替（スタブ）です。
// CefSharp の Chromium は Mono 上で動かないため、地図ページを表示する代わりに、
// ページに渡されたスクリプトを1行ずつ標準出力へ書き出し、登録されたJSオブジェクトを保持します。
// 地図ページそのものは Html/hazardmap.html を Chromium で開いて確認します。
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CefSharp.WinForms;

namespace CefSharp
{
    /// <summary>
    /// CEFの初期化状態（スタブ）
    /// </summary>
    public static class Cef
    {
        /// <summary>
        /// 初期化済みかどうか
        /// </summary>
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// 初期化する
        /// </summary>
        /// <param name="settings">設定</param>
        public static bool Initialize(CefSettings settings)
        {
            IsInitialized = true;
            return true;
        }
    }

    /// <summary>
    /// CEFの設定（スタブ）
    /// </summary>
    public class CefSettings
    {
        /// <summary>
        /// コマンドライン引数
        /// </summary>
        public IDictionary<string, string> CefCommandLineArgs { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// コンソールメッセージのイベント引数
    /// </summary>
    public class ConsoleMessageEventArgs : EventArgs
    {
        /// <summary>
        /// 出力元
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// 行番号
        /// </summary>
        public int Line { get; set; }

        /// <summary>
        /// メッセージ
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// フレーム読込完了のイベント引数
    /// </summary>
    public class FrameLoadEndEventArgs : EventArgs
    {
    }

    /// <summary>
    /// ブラウザの拡張メソッド
    /// </summary>
    public static class WebBrowserExtensions
    {
        /// <summary>
        /// スクリプトを実行する（標準出力へ1行で書き出す）
        /// </summary>
        /// <param name="browser">ブラウザ</param>
        /// <param name="script">スクリプト</param>
        public static void ExecuteScriptAsync(this ChromiumWebBrowser browser, string script)
        {
            Console.WriteLine(script.Replace("\r", " ").Replace("\n", " "));
        }
    }
}

namespace CefSharp.WinForms
{
    /// <summary>
    /// Chromiumブラウザコントロール（スタブ）
    /// </summary>
    public class ChromiumWebBrowser : Control
    {
        /// <summary>
        /// 登録されたJSオブジェクト（ページの代わりに呼び出す側が使う）
        /// </summary>
        public Dictionary<string, object> JsObjects { get; } = new Dictionary<string, object>();

        /// <summary>
        /// コンソールメッセージ
        /// </summary>
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessage = (sender, e) => { };

        /// <summary>
        /// フレーム読込完了
        /// </summary>
        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd = (sender, e) => { };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="address">アドレス</param>
        public ChromiumWebBrowser(string address)
        {
        }

        /// <summary>
        /// HTMLを読み込む。読込完了はハンドル作成後にUIスレッドで通知する。
        /// </summary>
        /// <param name="html">HTML</param>
        /// <param name="url">URL</param>
        public void LoadHtml(string html, string url)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke((Action)this.RaiseFrameLoadEnd);
            }
            else
            {
                this.HandleCreated -= this.OnFirstHandleCreated;
                this.HandleCreated += this.OnFirstHandleCreated;
            }
        }

        /// <summary>
        /// JSオブジェクトを登録する
        /// </summary>
        /// <param name="name">名前</param>
        /// <param name="obj">オブジェクト</param>
        /// <param name="isAsync">非同期</param>
        public void RegisterJsObject(string name, object obj, bool isAsync)
        {
            this.JsObjects[name] = obj;
        }

        /// <summary>
        /// 開発者ツールを表示する（スタブでは何もしない）
        /// </summary>
        public void ShowDevTools()
        {
        }

        private void OnFirstHandleCreated(object sender, EventArgs e)
        {
            this.HandleCreated -= this.OnFirstHandleCreated;
            this.BeginInvoke((Action)this.RaiseFrameLoadEnd);
        }

        private void RaiseFrameLoadEnd()
        {
            this.FrameLoadEnd(this, new FrameLoadEndEventArgs());
        }
    }
}
