/*
 * Serves as the base user control for screen panels. It gives subclasses one way to report an
 * exception, and its Dispose frees the component container that InitializeComponent creates.
 */
using System;
using System.Windows.Forms;

namespace HazardMapCore.View.Panel
{
    /// <summary>
    /// 各種画面パネルの基本クラスです。
    /// </summary>
    public partial class BasePanel : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasePanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        /// <param name="ex">例外</param>
        protected void ShowErrorMessage(string msg, Exception ex)
        {
            // The dialog shows the message and the exception's Message under the control's Name as
            // caption, while the console gets the full exception text with its stack trace.
            MessageBox.Show(this, msg + "\r\n" + ex.Message, this.Name);
            System.Console.WriteLine(msg + " " + ex.ToString());
        }

        /// <summary>
        /// Disposeメソッドです。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合true</param>
        protected override void Dispose(bool disposing)
        {
            // The container exists only after InitializeComponent has run, so it is checked before
            // it is disposed.
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
