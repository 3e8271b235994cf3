namespace HazardMapCore.View.Panel
{
    partial class LayerSettingFileSelectPanel
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMapInfo = new HazardMapCore.View.Panel.MapAreaInfoPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlFileSelect = new HazardMapCore.View.Panel.FileSelectPanel();
            this.btnReflect = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMapInfo
            // 
            this.pnlMapInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlMapInfo.Location = new System.Drawing.Point(3, 138);
            this.pnlMapInfo.Name = "pnlMapInfo";
            this.pnlMapInfo.Size = new System.Drawing.Size(276, 72);
            this.pnlMapInfo.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFileSelect);
            this.panel1.Controls.Add(this.btnReflect);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(256, 40);
            this.panel1.TabIndex = 5;
            // 
            // pnlFileSelect
            // 
            this.pnlFileSelect.Description = "ファイル名";
            this.pnlFileSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFileSelect.Filter = null;
            this.pnlFileSelect.Location = new System.Drawing.Point(49, 0);
            this.pnlFileSelect.Mode = HazardMapCore.View.Panel.FileSelectPanel.SelectMode.File;
            this.pnlFileSelect.Name = "pnlFileSelect";
            this.pnlFileSelect.ReadOnly = true;
            this.pnlFileSelect.Size = new System.Drawing.Size(207, 40);
            this.pnlFileSelect.TabIndex = 5;
            this.pnlFileSelect.Value = "";
            this.pnlFileSelect.FileSelected += new HazardMapCore.View.Panel.FileSelectPanel.FileSelectedCallback(this.pnlFileSelect_FileSelected);
            // 
            // btnReflect
            // 
            this.btnReflect.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReflect.Location = new System.Drawing.Point(0, 0);
            this.btnReflect.Name = "btnReflect";
            this.btnReflect.Size = new System.Drawing.Size(49, 40);
            this.btnReflect.TabIndex = 4;
            this.btnReflect.Text = "≪反映";
            this.btnReflect.UseVisualStyleBackColor = true;
            this.btnReflect.Click += new System.EventHandler(this.btnReflect_Click);
            // 
            // LayerSettingFileSelectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlMapInfo);
            this.Name = "LayerSettingFileSelectPanel";
            this.Controls.SetChildIndex(this.pnlMapInfo, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private FileSelectPanel pnlFileSelect;
        private System.Windows.Forms.Button btnReflect;
        private MapAreaInfoPanel pnlMapInfo;

    }
}
