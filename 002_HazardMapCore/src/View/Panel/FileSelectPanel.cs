/*
 * A path picker panel: the user types into the text box or presses the browse button, which opens
 * a file dialog or a folder dialog depending on Mode and writes the chosen path back into the text
 * box. Any change of the text, whether typed, picked or set through Value, raises FileSelected
 * with the new text. Errors from the dialogs or from FileSelected handlers are logged and shown to
 * the user rather than thrown.
 */
using System;
using System.Windows.Forms;
using HazardMapCore.Utility;

namespace HazardMapCore.View.Panel
{
    public partial class FileSelectPanel : BasePanel
    {
        public enum SelectMode { File, Folder }

        public SelectMode Mode { get; set; }
        /// <summary>
        /// Value reads and writes the text box directly, so setting it also raises FileSelected
        /// through the TextChanged handler.
        /// </summary>
        public string Value { get { return txtFilePath.Text; } set { txtFilePath.Text = value; } }
        public string Description { get { return lblDescription.Text; } set { lblDescription.Text = value; } }
        public string Filter { get; set; }
        /// <summary>
        /// Only the text box becomes read-only; the browse button stays active, so a read-only
        /// panel still accepts paths picked in a dialog.
        /// </summary>
        public new bool ReadOnly { get { return txtFilePath.ReadOnly; } set { txtFilePath.ReadOnly = value; } }

        public delegate void FileSelectedCallback(object sender, string path);
        /// <summary>
        /// Starting with an empty delegate lets FileSelected be raised without a null check, even
        /// when nobody has subscribed.
        /// </summary>
        public event FileSelectedCallback FileSelected = delegate { };

        public FileSelectPanel()
        {
            InitializeComponent();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                if (Mode == SelectMode.File)
                {
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        dlg.Title = "ファイルを選択してください。";
                        // A null or empty Filter falls back to an all-files filter.
                        dlg.Filter = string.IsNullOrEmpty(Filter) ? "すべてのファイル(*.*)|*.*" : Filter;
                        dlg.RestoreDirectory = true;
                        // Seeding the dialog with the current Value opens it on the path already
                        // shown.
                        dlg.FileName = Value;

                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            txtFilePath.Text = dlg.FileName;
                        }
                    }
                }
                else
                {
                    using (FolderBrowserDialog dlg = new FolderBrowserDialog()
                    {
                        Description = "フォルダを指定してください。",
                        ShowNewFolderButton = true,
                        SelectedPath = Value
                    })
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            txtFilePath.Text = dlg.SelectedPath;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        private void txtFilePath_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FileSelected(this, txtFilePath.Text);
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }
    }
}
