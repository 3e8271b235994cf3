/*
 * Base for layer-setting panels: it supplies a clear button whose click raises the Clear event,
 * logging and showing any exception that the handlers throw.
 */
using System;
using System.Windows.Forms;
using HazardMapCore.Utility;

namespace HazardMapCore.View.Panel
{
    public partial class LayerSettingPanel : BasePanel
    {
        public delegate void ClearCallback();

        public event ClearCallback Clear;
        
        public LayerSettingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Virtual so subclasses can reset their own inputs before calling OnClear, as the
        /// file-select panel does.
        /// </summary>
        protected virtual void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                OnClear();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        protected void OnClear()
        {
            Clear();
        }
    }
}
