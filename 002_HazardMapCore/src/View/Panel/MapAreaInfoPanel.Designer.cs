namespace HazardMapCore.View.Panel
{
    partial class MapAreaInfoPanel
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
            this.gbRightUp = new System.Windows.Forms.GroupBox();
            this.txtRightUpLat = new System.Windows.Forms.Label();
            this.txtRightUpLon = new System.Windows.Forms.Label();
            this.lblRightUpLat = new System.Windows.Forms.Label();
            this.lblRightUpLon = new System.Windows.Forms.Label();
            this.gbLeftDown = new System.Windows.Forms.GroupBox();
            this.txtLeftDownLat = new System.Windows.Forms.Label();
            this.txtLeftDownLon = new System.Windows.Forms.Label();
            this.lblLeftDownLat = new System.Windows.Forms.Label();
            this.lblLeftDownLon = new System.Windows.Forms.Label();
            this.gbRightUp.SuspendLayout();
            this.gbLeftDown.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbRightUp
            // 
            this.gbRightUp.Controls.Add(this.txtRightUpLat);
            this.gbRightUp.Controls.Add(this.txtRightUpLon);
            this.gbRightUp.Controls.Add(this.lblRightUpLat);
            this.gbRightUp.Controls.Add(this.lblRightUpLon);
            this.gbRightUp.Location = new System.Drawing.Point(129, 3);
            this.gbRightUp.Name = "gbRightUp";
            this.gbRightUp.Size = new System.Drawing.Size(120, 67);
            this.gbRightUp.TabIndex = 0;
            this.gbRightUp.TabStop = false;
            this.gbRightUp.Text = "右上座標";
            // 
            // txtRightUpLat
            // 
            this.txtRightUpLat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRightUpLat.Location = new System.Drawing.Point(40, 44);
            this.txtRightUpLat.Name = "txtRightUpLat";
            this.txtRightUpLat.Size = new System.Drawing.Size(73, 12);
            this.txtRightUpLat.TabIndex = 6;
            this.txtRightUpLat.Text = "40.123456";
            this.txtRightUpLat.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtRightUpLon
            // 
            this.txtRightUpLon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRightUpLon.Location = new System.Drawing.Point(40, 19);
            this.txtRightUpLon.Name = "txtRightUpLon";
            this.txtRightUpLon.Size = new System.Drawing.Size(73, 12);
            this.txtRightUpLon.TabIndex = 5;
            this.txtRightUpLon.Text = "130.12345678";
            this.txtRightUpLon.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRightUpLat
            // 
            this.lblRightUpLat.AutoSize = true;
            this.lblRightUpLat.Location = new System.Drawing.Point(7, 44);
            this.lblRightUpLat.Name = "lblRightUpLat";
            this.lblRightUpLat.Size = new System.Drawing.Size(31, 12);
            this.lblRightUpLat.TabIndex = 2;
            this.lblRightUpLat.Text = "緯度:";
            // 
            // lblRightUpLon
            // 
            this.lblRightUpLon.AutoSize = true;
            this.lblRightUpLon.Location = new System.Drawing.Point(7, 19);
            this.lblRightUpLon.Name = "lblRightUpLon";
            this.lblRightUpLon.Size = new System.Drawing.Size(31, 12);
            this.lblRightUpLon.TabIndex = 0;
            this.lblRightUpLon.Text = "経度:";
            // 
            // gbLeftDown
            // 
            this.gbLeftDown.Controls.Add(this.txtLeftDownLat);
            this.gbLeftDown.Controls.Add(this.txtLeftDownLon);
            this.gbLeftDown.Controls.Add(this.lblLeftDownLat);
            this.gbLeftDown.Controls.Add(this.lblLeftDownLon);
            this.gbLeftDown.Location = new System.Drawing.Point(3, 3);
            this.gbLeftDown.Name = "gbLeftDown";
            this.gbLeftDown.Size = new System.Drawing.Size(120, 67);
            this.gbLeftDown.TabIndex = 1;
            this.gbLeftDown.TabStop = false;
            this.gbLeftDown.Text = "左下座標";
            // 
            // txtLeftDownLat
            // 
            this.txtLeftDownLat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLeftDownLat.Location = new System.Drawing.Point(41, 44);
            this.txtLeftDownLat.Name = "txtLeftDownLat";
            this.txtLeftDownLat.Size = new System.Drawing.Size(73, 12);
            this.txtLeftDownLat.TabIndex = 5;
            this.txtLeftDownLat.Text = "40.123456";
            this.txtLeftDownLat.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtLeftDownLon
            // 
            this.txtLeftDownLon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLeftDownLon.Location = new System.Drawing.Point(41, 19);
            this.txtLeftDownLon.Name = "txtLeftDownLon";
            this.txtLeftDownLon.Size = new System.Drawing.Size(73, 12);
            this.txtLeftDownLon.TabIndex = 4;
            this.txtLeftDownLon.Text = "000.00000000";
            this.txtLeftDownLon.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLeftDownLat
            // 
            this.lblLeftDownLat.AutoSize = true;
            this.lblLeftDownLat.Location = new System.Drawing.Point(7, 44);
            this.lblLeftDownLat.Name = "lblLeftDownLat";
            this.lblLeftDownLat.Size = new System.Drawing.Size(31, 12);
            this.lblLeftDownLat.TabIndex = 2;
            this.lblLeftDownLat.Text = "緯度:";
            // 
            // lblLeftDownLon
            // 
            this.lblLeftDownLon.AutoSize = true;
            this.lblLeftDownLon.Location = new System.Drawing.Point(7, 19);
            this.lblLeftDownLon.Name = "lblLeftDownLon";
            this.lblLeftDownLon.Size = new System.Drawing.Size(31, 12);
            this.lblLeftDownLon.TabIndex = 0;
            this.lblLeftDownLon.Text = "経度:";
            // 
            // MapAreaInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbLeftDown);
            this.Controls.Add(this.gbRightUp);
            this.Name = "MapAreaInfoPanel";
            this.Size = new System.Drawing.Size(253, 72);
            this.gbRightUp.ResumeLayout(false);
            this.gbRightUp.PerformLayout();
            this.gbLeftDown.ResumeLayout(false);
            this.gbLeftDown.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbRightUp;
        private System.Windows.Forms.Label lblRightUpLon;
        private System.Windows.Forms.Label lblRightUpLat;
        private System.Windows.Forms.GroupBox gbLeftDown;
        private System.Windows.Forms.Label lblLeftDownLat;
        private System.Windows.Forms.Label lblLeftDownLon;
        private System.Windows.Forms.Label txtRightUpLon;
        private System.Windows.Forms.Label txtLeftDownLon;
        private System.Windows.Forms.Label txtRightUpLat;
        private System.Windows.Forms.Label txtLeftDownLat;
    }
}
