/*
 * A layer-setting panel that combines a file picker with a read-out of the map area's corner
 * coordinates. Path changes in the inner picker are forwarded as this panel's own FileSelected
 * event. The reflect button checks that a path is entered and names an existing file before
 * raising Reflect; the clear button empties the path and then raises the inherited Clear event.
 * Coordinates pass straight through to the map area panel, which only displays them.
 */
using System;
using System.Windows.Forms;
using HazardMapCore.Entity.Project;
using HazardMapCore.Utility;

namespace HazardMapCore.View.Panel
{
    public partial class LayerSettingFileSelectPanel : LayerSettingPanel
    {
        public string FileName
        {
            get { return pnlFileSelect.Value; }
            set { pnlFileSelect.Value = value; }
        }
        public string Description
        {
            get { return pnlFileSelect.Description; }
            set { pnlFileSelect.Description = value; }
        }
        public string Filter
        {
            get { return pnlFileSelect.Filter; }
            set { pnlFileSelect.Filter = value; }
        }

        /// <summary>
        /// Write-only; the value goes to the map area panel, where a null coordinate is shown as
        /// zeros.
        /// </summary>
        public new CoordinateEntity RightUpCoordinate
        {
            set
            {
                pnlMapInfo.RightUp = value;
            }
        }
        public new CoordinateEntity LeftDownCoordinate
        {
            set
            {
                pnlMapInfo.LeftDown = value;
            }
        }

        public delegate void FileSelectedCallback(object sender, string path);
        public delegate void ReflectCallback();

        public event FileSelectedCallback FileSelected;
        public event ReflectCallback Reflect;

        public LayerSettingFileSelectPanel()
        {
            InitializeComponent();
        }

        public void SetCoordinate(CoordinateEntity rightUp, CoordinateEntity leftDown)
        {
            RightUpCoordinate = rightUp;
            LeftDownCoordinate = leftDown;
        }

        /// <summary>
        /// Emptying the path raises FileSelected with an empty string, unless the path was already
        /// empty, before Clear is raised.
        /// </summary>
        protected override void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                pnlFileSelect.Value = string.Empty;
                OnClear();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        private void btnReflect_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checks use the trimmed path, so a path of only spaces counts as missing;
                // the messages name the field through Description.
                if (string.IsNullOrEmpty(pnlFileSelect.Value.Trim()))
                {
                    MessageBox.Show(string.Format("{0} を選択してください。", Description), "ハザードマップ作成支援ツール");
                    return;
                }
                else if (!System.IO.File.Exists(pnlFileSelect.Value.Trim()))
                {
                    MessageBox.Show(string.Format("{0} は存在するファイルを選択してください。", Description), "ハザードマップ作成支援ツール");
                    return;
                }
                OnReflect();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        private void OnReflect()
        {
            Reflect();
        }

        private void pnlFileSelect_FileSelected(object sender, string path)
        {
            try
            {
                // Re-raises the picker's change with this panel as sender, so subscribers see the
                // outer panel rather than the inner picker.
                FileSelected(this, path);
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }
    }
}
