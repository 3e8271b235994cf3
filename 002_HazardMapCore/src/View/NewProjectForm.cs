/*
 * Modal dialog that asks for a project name. The OK button has no DialogResult of its own, so a
 * click or Enter runs the handler, which closes with OK only when the trimmed name is not empty.
 * Cancel and Escape close without any check.
 */
using System;
using System.Windows.Forms;

namespace HazardMapCore.View
{
    /// <summary>
    /// プロジェクト新規作成のView
    /// </summary>
    public class NewProjectForm : BaseForm
    {
        #region コントロール

        private Label lblProjectName;
        private TextBox txtProjectName;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region プロパティ

        /// <summary>
        /// プロジェクト名
        /// </summary>
        public string ProjectName
        {
            // The name is trimmed, so a name made only of spaces counts as empty.
            get { return this.txtProjectName.Text.Trim(); }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NewProjectForm()
        {
            InitializeComponent();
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
            if (string.IsNullOrEmpty(this.ProjectName))
            {
                ShowErrorMessage("プロジェクト名を入力してください。");
                // Returning without setting DialogResult keeps the dialog open for another try.
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(12, 15);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Text = "プロジェクト名";
            // 
            // txtProjectName
            // 
            this.txtProjectName.Location = new System.Drawing.Point(100, 12);
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.Size = new System.Drawing.Size(212, 19);
            this.txtProjectName.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 44);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(237, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NewProjectForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 79);
            this.Controls.Add(this.lblProjectName);
            this.Controls.Add(this.txtProjectName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "プロジェクト新規作成";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
