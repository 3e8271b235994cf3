/*
 * Provides the settings dialog for choosing the legend CSV files for flood depth and for the
 * hazard zone, and for opening the system proxy settings. Init binds each combo box to its fixed
 * list of legend kinds and selects the kind stored in the shared Setting.Setting.Instance, and the
 * selection-changed handlers then fill the matching path box. On OK, Valid checks both paths
 * before Save writes the kinds and file names back to Setting.Setting.Instance and persists them.
 * InitializeComponent must run before Init, because Init works on the controls it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HazardMapCore.Setting;
using System.IO;

using HazardMapCore.Utility;
using HazardMapCore.View.Panel;
using EventArgs = System.EventArgs;

namespace HazardMapCore.View
{
    /// <summary>
    /// 設定のView
    /// </summary>
    public class SettingForm : BaseForm
    {
        #region レジェンドファイル選択肢

        /// <summary>
        /// レジェンドファイルの選択肢(浸水深)
        /// </summary>
        private static List<KeyValuePair<LegendKind, string>> DepthLegends = new List<KeyValuePair<LegendKind, string>>()
        {
            new KeyValuePair<LegendKind, string>(LegendKind.Sinsui, "浸水想定区域図"),
            new KeyValuePair<LegendKind, string>(LegendKind.Nlni, "国土数値情報 浸水想定区域(A31)"),
            new KeyValuePair<LegendKind, string>(LegendKind.Original, "独自設定")

        };

        /// <summary>
        /// レジェンドファイルの選択肢(危険区域Dゾーン)
        /// </summary>
        private static List<KeyValuePair<LegendKind, string>> DzoneLegends = new List<KeyValuePair<LegendKind, string>>()
        {
            new KeyValuePair<LegendKind, string>(LegendKind.Sinsui, "浸水想定区域図"),
            new KeyValuePair<LegendKind, string>(LegendKind.Nlni, "国土数値情報 土砂災害警戒区域(A33)"),
            new KeyValuePair<LegendKind, string>(LegendKind.Original, "独自設定")

        };
        #endregion

        #region コントロール

        private IContainer components;
        private GroupBox grpDepthLegend;
        private Button btnCancel;
        private ComboBox cbDepthLegendType;
        /// <summary>
        /// Holds the full path of the flood-depth legend file; Valid checks this value and Save
        /// reads it.
        /// </summary>
        private FileSelectPanel txtDepthFilePath;
        private GroupBox groupBox1;
        /// <summary>
        /// Holds the full path of the hazard-zone legend file; it is handled the same way as the
        /// depth path.
        /// </summary>
        private FileSelectPanel txtDzoneFilePath;
        private ComboBox cbDzoneLegendType;
        private Button btnOK;
        private GroupBox gbNetwork;
        private Button btnProxy;
        private Label lblProxyDescription;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingForm()
        {
            InitializeComponent();
            // Init runs after InitializeComponent because it binds data into the combo boxes and
            // path panels created there.
            Init();
        }

        #endregion

        #region メソッド

        #region イベントハンドラ

        /// <summary>
        /// 「OK」クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The OK button has no DialogResult of its own, so when validation fails the form
                // stays open for the user to correct the paths.
                if (!Valid())
                {
                    return;
                }
                // Save runs only after both paths pass validation, so a rejected path is never
                // written to the settings.
                Save();

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 「キャンセル」クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The designer also sets this button's DialogResult to Cancel, so the dialog
                // reports Cancel and nothing is saved.
                Close();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 凡例種別(浸水深)変更時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void cbDepthLegendType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var cb = sender as ComboBox;
                // A null sender or an empty selection makes the unboxing in GetLegendKind throw,
                // and the catch below reports that error.
                LegendKind kind = GetLegendKind(cb);
                string fileName = SettingUtility.GetDepthLegendFileName(kind);
                // The path is always rebuilt from the legend folder and the preset file name for
                // the chosen kind, so switching kinds discards any path the user typed.
                txtDepthFilePath.Value = Path.Combine(SettingUtility.GetLegendFolderPath(), fileName);
                // The path can be edited only for the Original kind; the two preset kinds stay
                // fixed to their own files.
                txtDepthFilePath.Enabled = (kind == LegendKind.Original);
             }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 凡例種別(危険区域Dゾーン)変更時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void cbDzoneLegendType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var cb = sender as ComboBox;
                LegendKind kind = GetLegendKind(cb);
                string fileName = SettingUtility.GetDzoneLegendFileName(kind);
                txtDzoneFilePath.Value = Path.Combine(SettingUtility.GetLegendFolderPath(), fileName);
                txtDzoneFilePath.Enabled = (kind == LegendKind.Original);
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// プロキシ設定ボタン押下時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void btnProxy_Click(object sender, EventArgs e)
        {
            try
            {
                // システム既定のプロキシ設定画面を表示する
                System.Diagnostics.ProcessStartInfo startInfo =
                    new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = "rundll32.exe",
                        Arguments = "shell32.dll,Control_RunDLL inetcpl.cpl,,4"
                    };
                // Process is disposable, so the using block releases its handle after the exit
                // code has been read.
                using (System.Diagnostics.Process proc = new System.Diagnostics.Process() { StartInfo = startInfo })
                {
                    proc.Start();
                    // This blocks the UI thread until the settings window is closed, so the form
                    // does not respond meanwhile.
                    proc.WaitForExit();

                    int exitCode = proc.ExitCode;
                    // A nonzero exit code means the settings window could not be shown; the code
                    // is included in the message and the form is not reactivated.
                    if (exitCode != 0)
                    {
                        MessageBox.Show(string.Format("設定画面を表示できません。({0})", exitCode));
                        return;
                    }

                    // Brings this form back to the front after the external window closes.
                    Activate();
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Sets the default result, so closing the form any way other than a successful OK
            // reports Cancel.
            DialogResult = DialogResult.Cancel;
            InitLegend(cbDepthLegendType, txtDepthFilePath, DepthLegends, Setting.Setting.Instance.DepthLegend.Kind);
            InitLegend(cbDzoneLegendType, txtDzoneFilePath, DzoneLegends, Setting.Setting.Instance.DzoneLegend.Kind);
        }

        /// <summary>
        /// 凡例初期化
        /// </summary>
        /// <param name="cb">凡例種別コンボ</param>
        /// <param name="fsp">凡例ファイルパス</param>
        /// <param name="legends">凡例ファイルリスト</param>
        /// <param name="kind">凡例種別</param>
        private void InitLegend(
            ComboBox cb, FileSelectPanel fsp, List<KeyValuePair<LegendKind, string>> legends, LegendKind kind)
        {
            fsp.Filter = "CSVファイル(*.csv)|*.csv";
            // The static lists are shared by every instance of the form and are only read, so
            // binding to them directly is harmless.
            cb.DataSource = legends;
            cb.DisplayMember = "Value";
            cb.ValueMember = "Key";
            // The path box is not filled here. It is filled by the SelectedIndexChanged handler
            // when the binding or this selection changes the selected item.
            cb.SelectedValue = kind;
        }

        /// <summary>
        /// 設定保存
        /// </summary>
        private void Save()
        {
            // 浸水深
            Setting.Setting.Instance.DepthLegend.Kind = GetLegendKind(cbDepthLegendType);
            // Only the file name is stored, because Valid has already required the file to be
            // inside the legend folder. For example, a path of legend-folder\\a.csv is stored as
            // a.csv.
            Setting.Setting.Instance.DepthLegend.FileName = Path.GetFileName(txtDepthFilePath.Value);

            // 危険区域Dゾーン
            Setting.Setting.Instance.DzoneLegend.Kind = GetLegendKind(cbDzoneLegendType);
            // The hazard-zone file name is stored the same way as the flood-depth one, without its
            // folder.
            Setting.Setting.Instance.DzoneLegend.FileName = Path.GetFileName(txtDzoneFilePath.Value);

            // 設定保存
            Setting.Setting.Instance.SaveSetting();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>true：チェックOK false：チェックNG</returns>
        private bool Valid()
        {
            // 浸水深 凡例ファイルパス
            if (!ValidateLegendFilePath(txtDepthFilePath.Value))
            {
                // The check stops at the first invalid path, so the user sees only one message at
                // a time.
                return false;
            }

            // 危険区域Dゾーン 凡例ファイルパス
            if (!ValidateLegendFilePath(txtDzoneFilePath.Value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 凡例ファイルパスのチェック
        /// </summary>
        /// <param name="filePath">凡例ファイルパス</param>
        /// <returns>true：チェックOK false：チェックNG</returns>
        private bool ValidateLegendFilePath(string filePath)
        {
            // ファイルの存在チェック
            if (!File.Exists(filePath))
            {
                // An empty path also fails here, because File.Exists returns false for it.
                // Checking existence first means the checks below always work on a real file path.
                MessageBox.Show(string.Format("{0} は存在しません。存在するファイルを指定してください。", filePath));
                return false;
            }
            // ファイルがcsvかどうか
            if (!".csv".Equals(Path.GetExtension(filePath).ToLower()))
            {
                // The extension is compared in lowercase, so a file named a.CSV passes.
                MessageBox.Show(string.Format("{0} はCSVではありません。CSVファイルを指定してください。", filePath));
                return false;
            }
            // ファイルがアプリケーションの凡例フォルダにあるかどうか
            var legendFilePath = SettingUtility.GetLegendFolderPath().ToLower();
            // Both sides are lowercased before the comparison. For example, a file at
            // C:\\App\\Legend\\a.csv matches a folder path of c:\\app\\legend. A file in a
            // subfolder of the legend folder fails, because only its direct parent folder is
            // compared.
            if (!legendFilePath.Equals(Path.GetDirectoryName(filePath).ToLower()))
            {
                MessageBox.Show(string.Format("{0} にあるファイルを指定してください。", legendFilePath));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 選択された凡例種別を取得
        /// </summary>
        /// <param name="cb">凡例種別コンボボックス</param>
        /// <returns>凡例種別</returns>
        private LegendKind GetLegendKind(ComboBox cb)
        {
            // SelectedItem is a boxed KeyValuePair taken from the bound list, and the cast unboxes
            // it to read the legend kind.
            var kv = (KeyValuePair<LegendKind, string>)cb.SelectedItem;
            return kv.Key;
        }
        #endregion

        #region デザイナー

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, and only when
            // it is not null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class disposes the controls that the form contains.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpDepthLegend = new System.Windows.Forms.GroupBox();
            this.txtDepthFilePath = new HazardMapCore.View.Panel.FileSelectPanel();
            this.cbDepthLegendType = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtDzoneFilePath = new HazardMapCore.View.Panel.FileSelectPanel();
            this.cbDzoneLegendType = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbNetwork = new System.Windows.Forms.GroupBox();
            this.lblProxyDescription = new System.Windows.Forms.Label();
            this.btnProxy = new System.Windows.Forms.Button();
            this.grpDepthLegend.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbNetwork.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(664, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpDepthLegend
            // 
            this.grpDepthLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDepthLegend.Controls.Add(this.txtDepthFilePath);
            this.grpDepthLegend.Controls.Add(this.cbDepthLegendType);
            this.grpDepthLegend.Location = new System.Drawing.Point(12, 12);
            this.grpDepthLegend.Name = "grpDepthLegend";
            this.grpDepthLegend.Size = new System.Drawing.Size(727, 92);
            this.grpDepthLegend.TabIndex = 0;
            this.grpDepthLegend.TabStop = false;
            this.grpDepthLegend.Text = "凡例設定(浸水深)";
            // 
            // txtDepthFilePath
            // 
            this.txtDepthFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDepthFilePath.Description = "凡例ファイルパス";
            this.txtDepthFilePath.Filter = "";
            this.txtDepthFilePath.Location = new System.Drawing.Point(6, 44);
            this.txtDepthFilePath.Mode = HazardMapCore.View.Panel.FileSelectPanel.SelectMode.File;
            this.txtDepthFilePath.Name = "txtDepthFilePath";
            this.txtDepthFilePath.ReadOnly = false;
            this.txtDepthFilePath.Size = new System.Drawing.Size(715, 40);
            this.txtDepthFilePath.TabIndex = 1;
            this.txtDepthFilePath.Value = "";
            // 
            // cbDepthLegendType
            // 
            this.cbDepthLegendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDepthLegendType.FormattingEnabled = true;
            this.cbDepthLegendType.Location = new System.Drawing.Point(9, 18);
            this.cbDepthLegendType.Name = "cbDepthLegendType";
            this.cbDepthLegendType.Size = new System.Drawing.Size(225, 20);
            this.cbDepthLegendType.TabIndex = 0;
            this.cbDepthLegendType.SelectedIndexChanged += new System.EventHandler(this.cbDepthLegendType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtDzoneFilePath);
            this.groupBox1.Controls.Add(this.cbDzoneLegendType);
            this.groupBox1.Location = new System.Drawing.Point(12, 110);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(727, 92);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "凡例設定(危険区域)";
            // 
            // txtDzoneFilePath
            // 
            this.txtDzoneFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDzoneFilePath.Description = "凡例ファイルパス";
            this.txtDzoneFilePath.Filter = "";
            this.txtDzoneFilePath.Location = new System.Drawing.Point(6, 44);
            this.txtDzoneFilePath.Mode = HazardMapCore.View.Panel.FileSelectPanel.SelectMode.File;
            this.txtDzoneFilePath.Name = "txtDzoneFilePath";
            this.txtDzoneFilePath.ReadOnly = false;
            this.txtDzoneFilePath.Size = new System.Drawing.Size(715, 40);
            this.txtDzoneFilePath.TabIndex = 1;
            this.txtDzoneFilePath.Value = "";
            // 
            // cbDzoneLegendType
            // 
            this.cbDzoneLegendType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDzoneLegendType.FormattingEnabled = true;
            this.cbDzoneLegendType.Location = new System.Drawing.Point(9, 18);
            this.cbDzoneLegendType.Name = "cbDzoneLegendType";
            this.cbDzoneLegendType.Size = new System.Drawing.Size(225, 20);
            this.cbDzoneLegendType.TabIndex = 0;
            this.cbDzoneLegendType.SelectedIndexChanged += new System.EventHandler(this.cbDzoneLegendType_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(583, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gbNetwork
            // 
            this.gbNetwork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbNetwork.Controls.Add(this.lblProxyDescription);
            this.gbNetwork.Controls.Add(this.btnProxy);
            this.gbNetwork.Location = new System.Drawing.Point(12, 208);
            this.gbNetwork.Name = "gbNetwork";
            this.gbNetwork.Size = new System.Drawing.Size(727, 56);
            this.gbNetwork.TabIndex = 8;
            this.gbNetwork.TabStop = false;
            this.gbNetwork.Text = "ネットワーク";
            // 
            // lblProxyDescription
            // 
            this.lblProxyDescription.AutoSize = true;
            this.lblProxyDescription.Location = new System.Drawing.Point(90, 23);
            this.lblProxyDescription.Name = "lblProxyDescription";
            this.lblProxyDescription.Size = new System.Drawing.Size(440, 12);
            this.lblProxyDescription.TabIndex = 2;
            this.lblProxyDescription.Text = "ハザードマップ作成支援ツールは、コンピュータのシステム  プロキシ設定(HTTP)を使用します。";
            // 
            // btnProxy
            // 
            this.btnProxy.Location = new System.Drawing.Point(9, 18);
            this.btnProxy.Name = "btnProxy";
            this.btnProxy.Size = new System.Drawing.Size(75, 23);
            this.btnProxy.TabIndex = 1;
            this.btnProxy.Text = "プロキシ設定";
            this.btnProxy.UseVisualStyleBackColor = true;
            this.btnProxy.Click += new System.EventHandler(this.btnProxy_Click);
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 313);
            this.Controls.Add(this.gbNetwork);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpDepthLegend);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(600, 350);
            this.Name = "SettingForm";
            this.Text = "設定";
            this.grpDepthLegend.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbNetwork.ResumeLayout(false);
            this.gbNetwork.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
