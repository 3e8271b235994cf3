namespace HazardMapCore.View
{
    partial class SymbolMasterEditForm
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbolMasterEditForm));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnDeleteSymbolMaster = new System.Windows.Forms.Button();
            this.btnEditSymbolMaster = new System.Windows.Forms.Button();
            this.btnAddSymbolMaster = new System.Windows.Forms.Button();
            this.lstSymbolMaster = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lblIcon = new System.Windows.Forms.Label();
            this.txtType = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cbFontName = new System.Windows.Forms.ComboBox();
            this.lblFontName = new System.Windows.Forms.Label();
            this.nudFontSize = new System.Windows.Forms.NumericUpDown();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.lblFontColor = new System.Windows.Forms.Label();
            this.pnlIcon = new HazardMapCore.View.Panel.FileSelectPanel();
            this.pnlFontColor = new System.Windows.Forms.Panel();
            this.btnColorRef = new System.Windows.Forms.Button();
            this.btnConfirmSymbolMaster = new System.Windows.Forms.Button();
            this.lblFontSizeUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(460, 375);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(379, 375);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnDeleteSymbolMaster
            // 
            this.btnDeleteSymbolMaster.Location = new System.Drawing.Point(182, 141);
            this.btnDeleteSymbolMaster.Name = "btnDeleteSymbolMaster";
            this.btnDeleteSymbolMaster.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSymbolMaster.TabIndex = 7;
            this.btnDeleteSymbolMaster.Text = "削除";
            this.btnDeleteSymbolMaster.UseVisualStyleBackColor = true;
            this.btnDeleteSymbolMaster.Click += new System.EventHandler(this.btnDeleteSymbolMaster_Click);
            // 
            // btnEditSymbolMaster
            // 
            this.btnEditSymbolMaster.Location = new System.Drawing.Point(97, 141);
            this.btnEditSymbolMaster.Name = "btnEditSymbolMaster";
            this.btnEditSymbolMaster.Size = new System.Drawing.Size(75, 23);
            this.btnEditSymbolMaster.TabIndex = 6;
            this.btnEditSymbolMaster.Text = "編集";
            this.btnEditSymbolMaster.UseVisualStyleBackColor = true;
            this.btnEditSymbolMaster.Click += new System.EventHandler(this.btnEditSymbolMaster_Click);
            // 
            // btnAddSymbolMaster
            // 
            this.btnAddSymbolMaster.Location = new System.Drawing.Point(12, 141);
            this.btnAddSymbolMaster.Name = "btnAddSymbolMaster";
            this.btnAddSymbolMaster.Size = new System.Drawing.Size(75, 23);
            this.btnAddSymbolMaster.TabIndex = 5;
            this.btnAddSymbolMaster.Text = "追加";
            this.btnAddSymbolMaster.UseVisualStyleBackColor = true;
            this.btnAddSymbolMaster.Click += new System.EventHandler(this.btnAddSymbolMaster_Click);
            // 
            // lstSymbolMaster
            // 
            this.lstSymbolMaster.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSymbolMaster.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lstSymbolMaster.FullRowSelect = true;
            this.lstSymbolMaster.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstSymbolMaster.Location = new System.Drawing.Point(12, 170);
            this.lstSymbolMaster.MultiSelect = false;
            this.lstSymbolMaster.Name = "lstSymbolMaster";
            this.lstSymbolMaster.Size = new System.Drawing.Size(523, 199);
            this.lstSymbolMaster.SmallImageList = this.imageList1;
            this.lstSymbolMaster.TabIndex = 8;
            this.lstSymbolMaster.UseCompatibleStateImageBehavior = false;
            this.lstSymbolMaster.View = System.Windows.Forms.View.Details;
            this.lstSymbolMaster.SelectedIndexChanged += new System.EventHandler(this.lstSymbolMaster_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 25;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "種別";
            this.columnHeader3.Width = 200;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "フォント";
            this.columnHeader4.Width = 150;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Hinansyo.png");
            this.imageList1.Images.SetKeyName(1, "Syobosyo.png");
            this.imageList1.Images.SetKeyName(2, "Kesatsusyo.png");
            // 
            // lblIcon
            // 
            this.lblIcon.AutoSize = true;
            this.lblIcon.Location = new System.Drawing.Point(34, 9);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(42, 12);
            this.lblIcon.TabIndex = 8;
            this.lblIcon.Text = "アイコン:";
            // 
            // txtType
            // 
            this.txtType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtType.Location = new System.Drawing.Point(86, 32);
            this.txtType.MaxLength = 20;
            this.txtType.Name = "txtType";
            this.txtType.Size = new System.Drawing.Size(413, 19);
            this.txtType.TabIndex = 1;
            this.txtType.TextChanged += new System.EventHandler(this.txtType_TextChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(45, 35);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 12);
            this.lblType.TabIndex = 11;
            this.lblType.Text = "種別:";
            // 
            // cbFontName
            // 
            this.cbFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFontName.FormattingEnabled = true;
            this.cbFontName.Items.AddRange(new object[] {
            "serif"});
            this.cbFontName.Location = new System.Drawing.Point(86, 58);
            this.cbFontName.Name = "cbFontName";
            this.cbFontName.Size = new System.Drawing.Size(200, 20);
            this.cbFontName.TabIndex = 2;
            // 
            // lblFontName
            // 
            this.lblFontName.AutoSize = true;
            this.lblFontName.Location = new System.Drawing.Point(36, 61);
            this.lblFontName.Name = "lblFontName";
            this.lblFontName.Size = new System.Drawing.Size(40, 12);
            this.lblFontName.TabIndex = 14;
            this.lblFontName.Text = "フォント:";
            // 
            // nudFontSize
            // 
            this.nudFontSize.Location = new System.Drawing.Point(86, 84);
            this.nudFontSize.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.nudFontSize.Name = "nudFontSize";
            this.nudFontSize.Size = new System.Drawing.Size(49, 19);
            this.nudFontSize.TabIndex = 3;
            this.nudFontSize.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // lblFontSize
            // 
            this.lblFontSize.AutoSize = true;
            this.lblFontSize.Location = new System.Drawing.Point(7, 87);
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(69, 12);
            this.lblFontSize.TabIndex = 16;
            this.lblFontSize.Text = "フォントサイズ:";
            // 
            // lblFontColor
            // 
            this.lblFontColor.AutoSize = true;
            this.lblFontColor.Location = new System.Drawing.Point(24, 113);
            this.lblFontColor.Name = "lblFontColor";
            this.lblFontColor.Size = new System.Drawing.Size(52, 12);
            this.lblFontColor.TabIndex = 17;
            this.lblFontColor.Text = "フォント色:";
            // 
            // pnlIcon
            // 
            this.pnlIcon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlIcon.Description = "";
            this.pnlIcon.Filter = null;
            this.pnlIcon.Location = new System.Drawing.Point(83, -8);
            this.pnlIcon.Mode = HazardMapCore.View.Panel.FileSelectPanel.SelectMode.File;
            this.pnlIcon.Name = "pnlIcon";
            this.pnlIcon.ReadOnly = false;
            this.pnlIcon.Size = new System.Drawing.Size(455, 40);
            this.pnlIcon.TabIndex = 0;
            this.pnlIcon.Value = "";
            // 
            // pnlFontColor
            // 
            this.pnlFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFontColor.Location = new System.Drawing.Point(86, 109);
            this.pnlFontColor.Name = "pnlFontColor";
            this.pnlFontColor.Size = new System.Drawing.Size(24, 21);
            this.pnlFontColor.TabIndex = 20;
            // 
            // btnColorRef
            // 
            this.btnColorRef.Location = new System.Drawing.Point(116, 108);
            this.btnColorRef.Name = "btnColorRef";
            this.btnColorRef.Size = new System.Drawing.Size(30, 23);
            this.btnColorRef.TabIndex = 4;
            this.btnColorRef.Text = "...";
            this.btnColorRef.UseVisualStyleBackColor = true;
            this.btnColorRef.Click += new System.EventHandler(this.btnColorRef_Click);
            // 
            // btnConfirmSymbolMaster
            // 
            this.btnConfirmSymbolMaster.Location = new System.Drawing.Point(97, 141);
            this.btnConfirmSymbolMaster.Name = "btnConfirmSymbolMaster";
            this.btnConfirmSymbolMaster.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSymbolMaster.TabIndex = 6;
            this.btnConfirmSymbolMaster.Text = "確定";
            this.btnConfirmSymbolMaster.UseVisualStyleBackColor = true;
            this.btnConfirmSymbolMaster.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblFontSizeUnit
            // 
            this.lblFontSizeUnit.AutoSize = true;
            this.lblFontSizeUnit.Location = new System.Drawing.Point(141, 87);
            this.lblFontSizeUnit.Name = "lblFontSizeUnit";
            this.lblFontSizeUnit.Size = new System.Drawing.Size(17, 12);
            this.lblFontSizeUnit.TabIndex = 23;
            this.lblFontSizeUnit.Text = "px";
            // 
            // SymbolMasterEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 410);
            this.Controls.Add(this.lblFontSizeUnit);
            this.Controls.Add(this.btnConfirmSymbolMaster);
            this.Controls.Add(this.btnColorRef);
            this.Controls.Add(this.pnlFontColor);
            this.Controls.Add(this.pnlIcon);
            this.Controls.Add(this.lblFontColor);
            this.Controls.Add(this.lblFontSize);
            this.Controls.Add(this.nudFontSize);
            this.Controls.Add(this.lblFontName);
            this.Controls.Add(this.cbFontName);
            this.Controls.Add(this.txtType);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.lblIcon);
            this.Controls.Add(this.btnDeleteSymbolMaster);
            this.Controls.Add(this.btnEditSymbolMaster);
            this.Controls.Add(this.btnAddSymbolMaster);
            this.Controls.Add(this.lstSymbolMaster);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SymbolMasterEditForm";
            this.Text = "シンボルマスター編集";
            ((System.ComponentModel.ISupportInitialize)(this.nudFontSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
