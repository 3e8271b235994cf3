/*
 * Base window for the application's dialogs, giving them one way to report errors in a modal box
 * titled with the form's caption.
 */
using System;
using System.Windows.Forms;

namespace HazardMapCore.View
{
    /// <summary>
    /// 各種画面の基本クラスです。
    /// </summary>
    public class BaseForm : Form
    {
        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        protected void ShowErrorMessage(string msg)
        {
            MessageBox.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// エラーメッセージを表示します。
        /// </summary>
        /// <param name="msg">エラーメッセージ</param>
        /// <param name="ex">例外</param>
        protected void ShowErrorMessage(string msg, Exception ex)
        {
            // The user sees only the exception message, while the full exception with its stack
            // trace goes to the console.
            this.ShowErrorMessage(msg + "\r\n" + ex.Message);
            System.Console.WriteLine(msg + " " + ex.ToString());
        }
    }
}
