/*
 * Read-only, resizable window that shows a multi-line processing result. Callers set Results
 * before showing it, and OK, Enter and Escape all close it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace HazardMapCore.View
{
    /// <summary>
    /// 処理結果表示のView
    /// </summary>
    public class ResultDialog : BaseForm
    {
        #region コントロール

        private TextBox txtResults;
        private Button btnOK;

        #endregion

        #region プロパティ

        /// <summary>
        /// 処理結果（複数行）
        /// </summary>
        public string Results
        {
            get { return this.txtResults.Text; }
            // Setting this replaces the whole text. Wrapping is off, so long lines scroll
            // sideways.
            set { this.txtResults.Text = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ResultDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.txtResults = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtResults
            // 
            this.txtResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtResults.Location = new System.Drawing.Point(12, 12);
            this.txtResults.Multiline = true;
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            this.txtResults.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtResults.Size = new System.Drawing.Size(460, 200);
            this.txtResults.TabIndex = 0;
            this.txtResults.WordWrap = false;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(397, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // ResultDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(484, 257);
            this.Controls.Add(this.txtResults);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.Name = "ResultDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
