/*
 * Modal dialog that lets the user pick one string from a list. The caller fills Items, and may set
 * Caption, before showing it. The list box is filled when the form loads, and the choice is read
 * from SelectedItem once the dialog closes with OK. Double-clicking an entry acts like OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace HazardMapCore.View
{
    /// <summary>
    /// 項目選択のView
    /// </summary>
    public class SelectForm : BaseForm
    {
        #region コントロール

        private ListBox lstItems;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region プロパティ

        /// <summary>
        /// 画面タイトル
        /// </summary>
        public string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// 選択肢
        /// </summary>
        public List<string> Items { get; set; } = new List<string>();

        /// <summary>
        /// 選択された項目
        /// </summary>
        public string SelectedItem { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelectForm()
        {
            InitializeComponent();
        }

        #endregion

        #region メソッド

        #region イベントハンドラ

        /// <summary>
        /// 画面表示時処理
        /// </summary>
        /// <param name="e">イベントデータ</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Items is copied only once, at load time, so changes made to it after the form is
            // shown never reach the list.
            this.lstItems.Items.AddRange(this.Items.ToArray());
            if (this.lstItems.Items.Count > 0)
            {
                // Selecting the first entry lets Enter accept it at once; an empty list leaves
                // nothing selected.
                this.lstItems.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 「OK」クリック時処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントデータ</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.lstItems.SelectedItem == null)
            {
                // With nothing selected the click is ignored and the dialog stays open, so
                // SelectedItem keeps its previous value.
                return;
            }
            this.SelectedItem = (string)this.lstItems.SelectedItem;
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.lstItems = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstItems
            // 
            this.lstItems.Location = new System.Drawing.Point(12, 12);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(300, 160);
            this.lstItems.TabIndex = 0;
            this.lstItems.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(156, 182);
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
            this.btnCancel.Location = new System.Drawing.Point(237, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SelectForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(324, 217);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
