/*
 * Maps each inundation mode to a small option set holding a display sub-name and a case prefix.
 * GetOptions dispatches on the mode to a private factory that fills the two text fields, then
 * stamps the mode onto the result. The setters are private, so these factories are the only code
 * that can populate an instance. The flood mode alone uses the prefix "BP"; the other three modes
 * share "CASE".
 */
namespace HazardMapCore.Config
{
    /// <summary>
    /// 起動オプション設定クラス
    /// </summary>
    public class SinsuiOptions
    {
        /// <summary>
        /// モード
        /// </summary>
        public SinsuiMode Mode { get; private set; }

        /// <summary>
        /// アプリケーションサブタイトル名
        /// </summary>
        public string ApplicationSubName { get; private set; }

        /// <summary>
        /// 接頭辞（フォルダ名に使用）
        /// </summary>
        public string CasePrefix { get; private set; }

        /// <summary>
        /// モードごとのオプションを返す
        /// </summary>
        /// <param name="mode">モード</param>
        /// <returns>オプション</returns>
        public static SinsuiOptions GetOptions(SinsuiMode mode)
        {
            // The variable starts null and is assigned only in the four cases below, one per
            // SinsuiMode member.
            SinsuiOptions options = null;
            switch (mode)
            {
                // For example, Kozui yields sub-name 洪水, prefix BP and Mode Kozui.
                case SinsuiMode.Kozui: options = GetFloodOptions(); break;
                case SinsuiMode.Naisui: options = GetNaisuiOptions(); break;
                // Takashio is served by the factory named for typhoons, which supplies the
                // sub-name 高潮.
                case SinsuiMode.Takashio: options = GetTyphoonOptions(); break;
                case SinsuiMode.Tsunami: options = GetTsunamiOptions(); break;
            }
            // Mode is set here rather than in each factory, so the factories fill only the
            // sub-name and prefix.
            options.Mode = mode;
            return options;
        }

        /// <summary>
        /// 洪水オプションを取得
        /// </summary>
        /// <returns>洪水オプション</returns>
        private static SinsuiOptions GetFloodOptions()
        {
            return new SinsuiOptions()
            {
                ApplicationSubName = "洪水",
                CasePrefix = "BP",
            };
        }

        /// <summary>
        /// 内水オプションを取得
        /// </summary>
        /// <returns>内水オプション</returns>
        private static SinsuiOptions GetNaisuiOptions()
        {
            return new SinsuiOptions()
            {
                ApplicationSubName = "内水",
                CasePrefix = "CASE",
            };
        }

        /// <summary>
        /// 台風オプションを取得
        /// </summary>
        /// <returns>台風オプション</returns>
        private static SinsuiOptions GetTyphoonOptions()
        {
            return new SinsuiOptions()
            {
                ApplicationSubName = "高潮",
                CasePrefix = "CASE",
            };
        }

        /// <summary>
        /// 津波オプションを取得
        /// </summary>
        /// <returns>津波オプション</returns>
        private static SinsuiOptions GetTsunamiOptions()
        {
            return new SinsuiOptions()
            {
                ApplicationSubName = "津波",
                CasePrefix = "CASE",
            };
        }
    }

    /// <summary>
    /// 水深計算支援ツールのモード
    /// </summary>
    public enum SinsuiMode
    {
        /// <summary>外水氾濫</summary>
        Kozui,
        /// <summary>内水氾濫</summary>
        Naisui,
        /// <summary>高潮氾濫</summary>
        Takashio,
        /// <summary>津波氾濫</summary>
        Tsunami
    }
}
