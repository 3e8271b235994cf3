namespace HazardMapCore.View
{
  partial class MainForm
  {
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.menuStrip1 = new System.Windows.Forms.MenuStrip();
        this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiProject = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiNewProject = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiOpenProject = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSaveProject = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSaveAsProject = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiCloseProject = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSymbol = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSymbolImport = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSymbolExport = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSpecificSymbolImport = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiOutputImage = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiGisOutput = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiHinansyoOutput = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiHatchOutput = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiMaster = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSymbolMaster = new System.Windows.Forms.ToolStripMenuItem();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.pnlMain = new System.Windows.Forms.Panel();
        this.pnlMapMain = new System.Windows.Forms.Panel();
        this.pnlHatchMain = new System.Windows.Forms.Panel();
        this.pbMapImage = new System.Windows.Forms.PictureBox();
        this.pbHatch = new System.Windows.Forms.PictureBox();
        this.pbPoints = new System.Windows.Forms.PictureBox();
        this.pnlControlPanel = new System.Windows.Forms.Panel();
        this.pnlControlPanelLayer = new System.Windows.Forms.Panel();
        this.pnlLayerSetting = new System.Windows.Forms.Panel();
        this.tbLayerSetting = new System.Windows.Forms.TabControl();
        this.tpMapLayer = new System.Windows.Forms.TabPage();
        this.cbTileList = new System.Windows.Forms.ComboBox();
        this.cbTileMap = new System.Windows.Forms.CheckBox();
        this.btnAddMap = new System.Windows.Forms.Button();
        this.btnDeleteMap = new System.Windows.Forms.Button();
        this.btnUpMap = new System.Windows.Forms.Button();
        this.btnDownMap = new System.Windows.Forms.Button();
        this.lstMapFiles = new System.Windows.Forms.ListView();
        this.btnReflectMapLayer = new System.Windows.Forms.Button();
        this.pnlMapLayer = new HazardMapCore.View.Panel.LayerSettingPanel();
        this.tpMeshLayer = new System.Windows.Forms.TabPage();
        this.btnReflectMeshLayer = new System.Windows.Forms.Button();
        this.splitContainerDepth = new System.Windows.Forms.SplitContainer();
        this.lstDepthFiles = new System.Windows.Forms.ListView();
        this.panel1 = new System.Windows.Forms.Panel();
        this.btnAddMesh = new System.Windows.Forms.Button();
        this.btnDeleteMesh = new System.Windows.Forms.Button();
        this.lstContourFiles = new System.Windows.Forms.ListView();
        this.panel3 = new System.Windows.Forms.Panel();
        this.btnAddContour = new System.Windows.Forms.Button();
        this.btnDeleteContour = new System.Windows.Forms.Button();
        this.nudMeshOpacity = new System.Windows.Forms.NumericUpDown();
        this.lblMeshOpacity = new System.Windows.Forms.Label();
        this.pnlMeshLayer = new HazardMapCore.View.Panel.LayerSettingPanel();
        this.tpDzoneLayer = new System.Windows.Forms.TabPage();
        this.btnReflectDzoneLayer = new System.Windows.Forms.Button();
        this.panel5 = new System.Windows.Forms.Panel();
        this.lstDzoneFiles = new System.Windows.Forms.ListView();
        this.panel7 = new System.Windows.Forms.Panel();
        this.btnAddDzone = new System.Windows.Forms.Button();
        this.btnDeleteDzone = new System.Windows.Forms.Button();
        this.lblDzoneType = new System.Windows.Forms.Label();
        this.nudDzoneOpacity = new System.Windows.Forms.NumericUpDown();
        this.lblDzoneOpacity = new System.Windows.Forms.Label();
        this.cbDzoneKind = new System.Windows.Forms.ComboBox();
        this.pnlDzoneLayer = new HazardMapCore.View.Panel.LayerSettingPanel();
        this.tpSymbolLayer = new System.Windows.Forms.TabPage();
        this.btnSymbolImport = new System.Windows.Forms.Button();
        this.btnSymbolExport = new System.Windows.Forms.Button();
        this.btnConfirmSymbol = new System.Windows.Forms.Button();
        this.nudFloorNumber = new System.Windows.Forms.NumericUpDown();
        this.lblFloorNumber = new System.Windows.Forms.Label();
        this.gbSymbolNamePosition = new System.Windows.Forms.GroupBox();
        this.nudSymbolNamePositionLat = new System.Windows.Forms.NumericUpDown();
        this.nudSymbolNamePositionLon = new System.Windows.Forms.NumericUpDown();
        this.lblSymbolNamePositionLon = new System.Windows.Forms.Label();
        this.lblSymbolNamePositionLat = new System.Windows.Forms.Label();
        this.gbSymbolPosition = new System.Windows.Forms.GroupBox();
        this.nudSymbolPositionLat = new System.Windows.Forms.NumericUpDown();
        this.nudSymbolPositionLon = new System.Windows.Forms.NumericUpDown();
        this.lblSymbolPositionLon = new System.Windows.Forms.Label();
        this.lblSymbolPositionLat = new System.Windows.Forms.Label();
        this.cbSymbolType = new System.Windows.Forms.ComboBox();
        this.lblSymbolType = new System.Windows.Forms.Label();
        this.txtSymbolName = new System.Windows.Forms.TextBox();
        this.lblSymbolName = new System.Windows.Forms.Label();
        this.btnDeleteSymbol = new System.Windows.Forms.Button();
        this.btnEditSymbol = new System.Windows.Forms.Button();
        this.btnAddSymbol = new System.Windows.Forms.Button();
        this.lstSymbolList = new System.Windows.Forms.ListView();
        this.pnlSymbolLayer = new HazardMapCore.View.Panel.LayerSettingPanel();
        this.tpHatch = new System.Windows.Forms.TabPage();
        this.pnlHatchLayer = new System.Windows.Forms.Panel();
        this.pnlHatchList = new System.Windows.Forms.Panel();
        this.lstHatchList = new System.Windows.Forms.ListView();
        this.colCoordinates = new System.Windows.Forms.ColumnHeader();
        this.pnlHatchLayerControl = new System.Windows.Forms.Panel();
        this.btnHatch = new System.Windows.Forms.Button();
        this.btnUnselectHatch = new System.Windows.Forms.Button();
        this.btnDeleteHatch = new System.Windows.Forms.Button();
        this.pnlLegend = new System.Windows.Forms.Panel();
        this.grpLegend = new System.Windows.Forms.GroupBox();
        this.btnOutputImage = new System.Windows.Forms.Button();
        this.tpAdminBoundaryLayer = new System.Windows.Forms.TabPage();
        this.pnlAdminBoundaryLayer = new HazardMapCore.View.Panel.LayerSettingFileSelectPanel();
        this.menuStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.pnlMain.SuspendLayout();
        this.pnlHatchMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbMapImage)).BeginInit();
        this.pbMapImage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbHatch)).BeginInit();
        this.pbHatch.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbPoints)).BeginInit();
        this.pnlControlPanel.SuspendLayout();
        this.pnlControlPanelLayer.SuspendLayout();
        this.pnlLayerSetting.SuspendLayout();
        this.tbLayerSetting.SuspendLayout();
        this.tpMapLayer.SuspendLayout();
        this.tpMeshLayer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerDepth)).BeginInit();
        this.splitContainerDepth.Panel1.SuspendLayout();
        this.splitContainerDepth.Panel2.SuspendLayout();
        this.splitContainerDepth.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudMeshOpacity)).BeginInit();
        this.tpDzoneLayer.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel7.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudDzoneOpacity)).BeginInit();
        this.tpSymbolLayer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudFloorNumber)).BeginInit();
        this.gbSymbolNamePosition.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolNamePositionLat)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolNamePositionLon)).BeginInit();
        this.gbSymbolPosition.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolPositionLat)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolPositionLon)).BeginInit();
        this.tpHatch.SuspendLayout();
        this.pnlHatchLayer.SuspendLayout();
        this.pnlHatchList.SuspendLayout();
        this.pnlHatchLayerControl.SuspendLayout();
        this.pnlLegend.SuspendLayout();
        this.tpAdminBoundaryLayer.SuspendLayout();
        this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiMaster});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1098, 26);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProject,
            this.tsmiSymbol,
            this.tsmiOutputImage,
            this.tsmiGisOutput,
            this.tsmiSetting});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(85, 22);
            this.tsmiFile.Text = "ファイル(&F)";
            // 
            // tsmiProject
            // 
            this.tsmiProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiNewProject,
            this.tsmiOpenProject,
            this.tsmiSaveProject,
            this.tsmiSaveAsProject,
            this.tsmiCloseProject});
            this.tsmiProject.Name = "tsmiProject";
            this.tsmiProject.Size = new System.Drawing.Size(165, 22);
            this.tsmiProject.Text = "プロジェクト(&P)";
            // 
            // tsmiNewProject
            // 
            this.tsmiNewProject.Name = "tsmiNewProject";
            this.tsmiNewProject.Size = new System.Drawing.Size(190, 22);
            this.tsmiNewProject.Text = "新規作成(&N)";
            this.tsmiNewProject.Click += new System.EventHandler(this.tsmiNewProject_Click);
            // 
            // tsmiOpenProject
            // 
            this.tsmiOpenProject.Name = "tsmiOpenProject";
            this.tsmiOpenProject.Size = new System.Drawing.Size(190, 22);
            this.tsmiOpenProject.Text = "開く(&O)";
            this.tsmiOpenProject.Click += new System.EventHandler(this.tsmiOpenProject_Click);
            // 
            // tsmiSaveProject
            // 
            this.tsmiSaveProject.Name = "tsmiSaveProject";
            this.tsmiSaveProject.Size = new System.Drawing.Size(190, 22);
            this.tsmiSaveProject.Text = "保存(&S)";
            this.tsmiSaveProject.Click += new System.EventHandler(this.tsmiSaveProject_Click);
            // 
            // tsmiSaveAsProject
            // 
            this.tsmiSaveAsProject.Name = "tsmiSaveAsProject";
            this.tsmiSaveAsProject.Size = new System.Drawing.Size(190, 22);
            this.tsmiSaveAsProject.Text = "名前を付けて保存(&A)";
            this.tsmiSaveAsProject.Visible = false;
            // 
            // tsmiCloseProject
            // 
            this.tsmiCloseProject.Name = "tsmiCloseProject";
            this.tsmiCloseProject.Size = new System.Drawing.Size(190, 22);
            this.tsmiCloseProject.Text = "閉じる(&C)";
            this.tsmiCloseProject.Visible = false;
            this.tsmiCloseProject.Click += new System.EventHandler(this.tsmiCloseProject_Click);
            // 
            // tsmiSymbol
            // 
            this.tsmiSymbol.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSymbolImport,
            this.tsmiSymbolExport,
            this.tsmiSpecificSymbolImport});
            this.tsmiSymbol.Name = "tsmiSymbol";
            this.tsmiSymbol.Size = new System.Drawing.Size(165, 22);
            this.tsmiSymbol.Text = "シンボル(&S)";
            // 
            // tsmiSymbolImport
            // 
            this.tsmiSymbolImport.Name = "tsmiSymbolImport";
            this.tsmiSymbolImport.Size = new System.Drawing.Size(406, 22);
            this.tsmiSymbolImport.Text = "インポート(&I)";
            this.tsmiSymbolImport.Click += new System.EventHandler(this.tsmiSymbolImport_Click);
            // 
            // tsmiSymbolExport
            // 
            this.tsmiSymbolExport.Name = "tsmiSymbolExport";
            this.tsmiSymbolExport.Size = new System.Drawing.Size(406, 22);
            this.tsmiSymbolExport.Text = "エクスポート(&E)";
            this.tsmiSymbolExport.Click += new System.EventHandler(this.tsmiSymbolExport_Click);
            // 
            // tsmiSpecificSymbolImport
            // 
            this.tsmiSpecificSymbolImport.Name = "tsmiSpecificSymbolImport";
            this.tsmiSpecificSymbolImport.Size = new System.Drawing.Size(406, 22);
            this.tsmiSpecificSymbolImport.Text = "指定緊急避難場所・指定避難所の指定様式CSVインポート(&S)";
            this.tsmiSpecificSymbolImport.Click += new System.EventHandler(this.tsmiSpecificSymbolImport_Click);
            // 
            // tsmiOutputImage
            // 
            this.tsmiOutputImage.Name = "tsmiOutputImage";
            this.tsmiOutputImage.Size = new System.Drawing.Size(165, 22);
            this.tsmiOutputImage.Text = "画像出力(&I)";
            this.tsmiOutputImage.Click += new System.EventHandler(this.OutputImage_Click);
            // 
            // tsmiGisOutput
            // 
            this.tsmiGisOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHinansyoOutput,
            this.tsmiHatchOutput});
            this.tsmiGisOutput.Name = "tsmiGisOutput";
            this.tsmiGisOutput.Size = new System.Drawing.Size(165, 22);
            this.tsmiGisOutput.Text = "空間データ出力";
            // 
            // tsmiHinansyoOutput
            // 
            this.tsmiHinansyoOutput.Name = "tsmiHinansyoOutput";
            this.tsmiHinansyoOutput.Size = new System.Drawing.Size(160, 22);
            this.tsmiHinansyoOutput.Text = "避難所";
            this.tsmiHinansyoOutput.Click += new System.EventHandler(this.tsmiHinansyoOutput_Click);
            // 
            // tsmiHatchOutput
            // 
            this.tsmiHatchOutput.Name = "tsmiHatchOutput";
            this.tsmiHatchOutput.Size = new System.Drawing.Size(160, 22);
            this.tsmiHatchOutput.Text = "立退き避難区域";
            this.tsmiHatchOutput.Click += new System.EventHandler(this.tsmiHatchOutput_Click);
            // 
            // tsmiSetting
            // 
            this.tsmiSetting.Name = "tsmiSetting";
            this.tsmiSetting.Size = new System.Drawing.Size(165, 22);
            this.tsmiSetting.Text = "設定(&C)";
            this.tsmiSetting.Click += new System.EventHandler(this.tsmiSetting_Click);
            // 
            // tsmiMaster
            // 
            this.tsmiMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSymbolMaster});
            this.tsmiMaster.Name = "tsmiMaster";
            this.tsmiMaster.Size = new System.Drawing.Size(88, 22);
            this.tsmiMaster.Text = "マスター(&M)";
            // 
            // tsmiSymbolMaster
            // 
            this.tsmiSymbolMaster.Name = "tsmiSymbolMaster";
            this.tsmiSymbolMaster.Size = new System.Drawing.Size(214, 22);
            this.tsmiSymbolMaster.Text = "シンボルマスター編集(&S)";
            this.tsmiSymbolMaster.Click += new System.EventHandler(this.tsmiSymbolMaster_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Hinansyo.png");
            this.imageList1.Images.SetKeyName(1, "Syobosyo.png");
            this.imageList1.Images.SetKeyName(2, "Kesatsusyo.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 26);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlMain);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pnlControlPanel);
            this.splitContainer1.Size = new System.Drawing.Size(1098, 650);
            this.splitContainer1.SplitterDistance = 755;
            this.splitContainer1.TabIndex = 3;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMapMain);
            this.pnlMain.Controls.Add(this.pnlHatchMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(755, 650);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlMapMain
            // 
            this.pnlMapMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMapMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMapMain.Name = "pnlMapMain";
            this.pnlMapMain.Size = new System.Drawing.Size(755, 650);
            this.pnlMapMain.TabIndex = 1;
            // 
            // pnlHatchMain
            // 
            this.pnlHatchMain.AutoScroll = true;
            this.pnlHatchMain.Controls.Add(this.pbMapImage);
            this.pnlHatchMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHatchMain.Location = new System.Drawing.Point(0, 0);
            this.pnlHatchMain.Name = "pnlHatchMain";
            this.pnlHatchMain.Size = new System.Drawing.Size(755, 650);
            this.pnlHatchMain.TabIndex = 0;
            // 
            // pbMapImage
            // 
            this.pbMapImage.Controls.Add(this.pbHatch);
            this.pbMapImage.Location = new System.Drawing.Point(0, 0);
            this.pbMapImage.Name = "pbMapImage";
            this.pbMapImage.Size = new System.Drawing.Size(590, 531);
            this.pbMapImage.TabIndex = 0;
            this.pbMapImage.TabStop = false;
            // 
            // pbHatch
            // 
            this.pbHatch.Controls.Add(this.pbPoints);
            this.pbHatch.Location = new System.Drawing.Point(105, 69);
            this.pbHatch.Name = "pbHatch";
            this.pbHatch.Size = new System.Drawing.Size(267, 236);
            this.pbHatch.TabIndex = 2;
            this.pbHatch.TabStop = false;
            // 
            // pbPoints
            // 
            this.pbPoints.Location = new System.Drawing.Point(31, 52);
            this.pbPoints.Name = "pbPoints";
            this.pbPoints.Size = new System.Drawing.Size(193, 157);
            this.pbPoints.TabIndex = 1;
            this.pbPoints.TabStop = false;
            // 
            // pnlControlPanel
            // 
            this.pnlControlPanel.Controls.Add(this.pnlControlPanelLayer);
            this.pnlControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlPanel.Location = new System.Drawing.Point(0, 0);
            this.pnlControlPanel.Name = "pnlControlPanel";
            this.pnlControlPanel.Size = new System.Drawing.Size(339, 650);
            this.pnlControlPanel.TabIndex = 9;
            // 
            // pnlControlPanelLayer
            // 
            this.pnlControlPanelLayer.Controls.Add(this.pnlLayerSetting);
            this.pnlControlPanelLayer.Controls.Add(this.pnlLegend);
            this.pnlControlPanelLayer.Controls.Add(this.btnOutputImage);
            this.pnlControlPanelLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControlPanelLayer.Location = new System.Drawing.Point(0, 0);
            this.pnlControlPanelLayer.Name = "pnlControlPanelLayer";
            this.pnlControlPanelLayer.Size = new System.Drawing.Size(339, 650);
            this.pnlControlPanelLayer.TabIndex = 2;
            // 
            // pnlLayerSetting
            // 
            this.pnlLayerSetting.Controls.Add(this.tbLayerSetting);
            this.pnlLayerSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayerSetting.Location = new System.Drawing.Point(0, 0);
            this.pnlLayerSetting.Name = "pnlLayerSetting";
            this.pnlLayerSetting.Size = new System.Drawing.Size(339, 466);
            this.pnlLayerSetting.TabIndex = 8;
            // 
            // tbLayerSetting
            // 
            this.tbLayerSetting.Controls.Add(this.tpMapLayer);
            this.tbLayerSetting.Controls.Add(this.tpMeshLayer);
            this.tbLayerSetting.Controls.Add(this.tpDzoneLayer);
            this.tbLayerSetting.Controls.Add(this.tpSymbolLayer);
            this.tbLayerSetting.Controls.Add(this.tpHatch);
            this.tbLayerSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLayerSetting.Location = new System.Drawing.Point(0, 0);
            this.tbLayerSetting.Name = "tbLayerSetting";
            this.tbLayerSetting.SelectedIndex = 0;
            this.tbLayerSetting.Size = new System.Drawing.Size(339, 466);
            this.tbLayerSetting.TabIndex = 6;
            this.tbLayerSetting.SelectedIndexChanged += new System.EventHandler(this.tbLayerSetting_SelectedIndexChanged);
            // 
            // tpMapLayer
            // 
            this.tpMapLayer.Controls.Add(this.cbTileList);
            this.tpMapLayer.Controls.Add(this.cbTileMap);
            this.tpMapLayer.Controls.Add(this.btnAddMap);
            this.tpMapLayer.Controls.Add(this.btnDeleteMap);
            this.tpMapLayer.Controls.Add(this.btnUpMap);
            this.tpMapLayer.Controls.Add(this.btnDownMap);
            this.tpMapLayer.Controls.Add(this.lstMapFiles);
            this.tpMapLayer.Controls.Add(this.btnReflectMapLayer);
            this.tpMapLayer.Controls.Add(this.pnlMapLayer);
            this.tpMapLayer.Location = new System.Drawing.Point(4, 22);
            this.tpMapLayer.Name = "tpMapLayer";
            this.tpMapLayer.Padding = new System.Windows.Forms.Padding(3);
            this.tpMapLayer.Size = new System.Drawing.Size(331, 440);
            this.tpMapLayer.TabIndex = 0;
            this.tpMapLayer.Text = "地図";
            this.tpMapLayer.UseVisualStyleBackColor = true;
            // 
            // cbTileList
            // 
            this.cbTileList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTileList.FormattingEnabled = true;
            this.cbTileList.Location = new System.Drawing.Point(173, 5);
            this.cbTileList.Name = "cbTileList";
            this.cbTileList.Size = new System.Drawing.Size(124, 20);
            this.cbTileList.TabIndex = 12;
            this.cbTileList.SelectedIndexChanged += new System.EventHandler(this.cbTileList_SelectedIndexChanged);
            // 
            // cbTileMap
            // 
            this.cbTileMap.AutoSize = true;
            this.cbTileMap.Checked = true;
            this.cbTileMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTileMap.Location = new System.Drawing.Point(59, 7);
            this.cbTileMap.Name = "cbTileMap";
            this.cbTileMap.Size = new System.Drawing.Size(108, 16);
            this.cbTileMap.TabIndex = 11;
            this.cbTileMap.Text = "地理院地図表示";
            this.cbTileMap.UseVisualStyleBackColor = true;
            this.cbTileMap.CheckedChanged += new System.EventHandler(this.cbTileMap_CheckedChanged);
            // 
            // btnAddMap
            // 
            this.btnAddMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddMap.Location = new System.Drawing.Point(6, 294);
            this.btnAddMap.Name = "btnAddMap";
            this.btnAddMap.Size = new System.Drawing.Size(46, 23);
            this.btnAddMap.TabIndex = 10;
            this.btnAddMap.Text = "追加";
            this.btnAddMap.UseVisualStyleBackColor = true;
            this.btnAddMap.Click += new System.EventHandler(this.btnAddMap_Click);
            // 
            // btnDeleteMap
            // 
            this.btnDeleteMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteMap.Location = new System.Drawing.Point(6, 323);
            this.btnDeleteMap.Name = "btnDeleteMap";
            this.btnDeleteMap.Size = new System.Drawing.Size(46, 23);
            this.btnDeleteMap.TabIndex = 9;
            this.btnDeleteMap.Text = "削除";
            this.btnDeleteMap.UseVisualStyleBackColor = true;
            this.btnDeleteMap.Click += new System.EventHandler(this.btnDeleteMap_Click);
            // 
            // btnUpMap
            // 
            this.btnUpMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUpMap.Location = new System.Drawing.Point(6, 352);
            this.btnUpMap.Name = "btnUpMap";
            this.btnUpMap.Size = new System.Drawing.Size(46, 23);
            this.btnUpMap.TabIndex = 8;
            this.btnUpMap.Text = "▲";
            this.btnUpMap.UseVisualStyleBackColor = true;
            this.btnUpMap.Click += new System.EventHandler(this.btnUpMap_Click);
            // 
            // btnDownMap
            // 
            this.btnDownMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDownMap.Location = new System.Drawing.Point(6, 381);
            this.btnDownMap.Name = "btnDownMap";
            this.btnDownMap.Size = new System.Drawing.Size(46, 23);
            this.btnDownMap.TabIndex = 7;
            this.btnDownMap.Text = "▼";
            this.btnDownMap.UseVisualStyleBackColor = true;
            this.btnDownMap.Click += new System.EventHandler(this.btnDownMap_Click);
            // 
            // lstMapFiles
            // 
            this.lstMapFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstMapFiles.FullRowSelect = true;
            this.lstMapFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstMapFiles.Location = new System.Drawing.Point(58, 29);
            this.lstMapFiles.Name = "lstMapFiles";
            this.lstMapFiles.Size = new System.Drawing.Size(267, 375);
            this.lstMapFiles.TabIndex = 6;
            this.lstMapFiles.UseCompatibleStateImageBehavior = false;
            this.lstMapFiles.View = System.Windows.Forms.View.Details;
            this.lstMapFiles.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstMapFiles_MouseDoubleClick);
            // 
            // btnReflectMapLayer
            // 
            this.btnReflectMapLayer.Location = new System.Drawing.Point(3, 3);
            this.btnReflectMapLayer.Name = "btnReflectMapLayer";
            this.btnReflectMapLayer.Size = new System.Drawing.Size(49, 40);
            this.btnReflectMapLayer.TabIndex = 5;
            this.btnReflectMapLayer.Text = "≪反映";
            this.btnReflectMapLayer.UseVisualStyleBackColor = true;
            this.btnReflectMapLayer.Click += new System.EventHandler(this.btnReflectMapLayer_Click);
            // 
            // pnlMapLayer
            // 
            this.pnlMapLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMapLayer.Location = new System.Drawing.Point(3, 3);
            this.pnlMapLayer.Name = "pnlMapLayer";
            this.pnlMapLayer.Size = new System.Drawing.Size(325, 434);
            this.pnlMapLayer.TabIndex = 0;
            this.pnlMapLayer.Clear += new HazardMapCore.View.Panel.LayerSettingPanel.ClearCallback(this.pnlMapLayer_Clear);
            // 
            // tpMeshLayer
            // 
            this.tpMeshLayer.Controls.Add(this.btnReflectMeshLayer);
            this.tpMeshLayer.Controls.Add(this.splitContainerDepth);
            this.tpMeshLayer.Controls.Add(this.nudMeshOpacity);
            this.tpMeshLayer.Controls.Add(this.lblMeshOpacity);
            this.tpMeshLayer.Controls.Add(this.pnlMeshLayer);
            this.tpMeshLayer.Location = new System.Drawing.Point(4, 22);
            this.tpMeshLayer.Name = "tpMeshLayer";
            this.tpMeshLayer.Padding = new System.Windows.Forms.Padding(3);
            this.tpMeshLayer.Size = new System.Drawing.Size(331, 440);
            this.tpMeshLayer.TabIndex = 1;
            this.tpMeshLayer.Text = TabNameSinsui;
            this.tpMeshLayer.UseVisualStyleBackColor = true;
            // 
            // btnReflectMeshLayer
            // 
            this.btnReflectMeshLayer.Location = new System.Drawing.Point(3, 3);
            this.btnReflectMeshLayer.Name = "btnReflectMeshLayer";
            this.btnReflectMeshLayer.Size = new System.Drawing.Size(49, 40);
            this.btnReflectMeshLayer.TabIndex = 61;
            this.btnReflectMeshLayer.Text = "≪反映";
            this.btnReflectMeshLayer.UseVisualStyleBackColor = true;
            this.btnReflectMeshLayer.Click += new System.EventHandler(this.btnReflectMeshLayer_Click);
            // 
            // splitContainerDepth
            // 
            this.splitContainerDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerDepth.Location = new System.Drawing.Point(3, 29);
            this.splitContainerDepth.Name = "splitContainerDepth";
            this.splitContainerDepth.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerDepth.Panel1
            // 
            this.splitContainerDepth.Panel1.Controls.Add(this.lstDepthFiles);
            this.splitContainerDepth.Panel1.Controls.Add(this.panel1);
            this.splitContainerDepth.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            // 
            // splitContainerDepth.Panel2
            // 
            this.splitContainerDepth.Panel2.Controls.Add(this.lstContourFiles);
            this.splitContainerDepth.Panel2.Controls.Add(this.panel3);
            this.splitContainerDepth.Panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.splitContainerDepth.Size = new System.Drawing.Size(322, 382);
            this.splitContainerDepth.SplitterDistance = 186;
            this.splitContainerDepth.TabIndex = 63;
            // 
            // lstDepthFiles
            // 
            this.lstDepthFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDepthFiles.FullRowSelect = true;
            this.lstDepthFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstDepthFiles.Location = new System.Drawing.Point(58, 0);
            this.lstDepthFiles.Name = "lstDepthFiles";
            this.lstDepthFiles.Size = new System.Drawing.Size(264, 181);
            this.lstDepthFiles.TabIndex = 66;
            this.lstDepthFiles.UseCompatibleStateImageBehavior = false;
            this.lstDepthFiles.View = System.Windows.Forms.View.Details;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddMesh);
            this.panel1.Controls.Add(this.btnDeleteMesh);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(58, 181);
            this.panel1.TabIndex = 64;
            // 
            // btnAddMesh
            // 
            this.btnAddMesh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddMesh.Location = new System.Drawing.Point(3, 130);
            this.btnAddMesh.Name = "btnAddMesh";
            this.btnAddMesh.Size = new System.Drawing.Size(46, 23);
            this.btnAddMesh.TabIndex = 62;
            this.btnAddMesh.Text = "追加";
            this.btnAddMesh.UseVisualStyleBackColor = true;
            this.btnAddMesh.Click += new System.EventHandler(this.btnAddMesh_Click);
            // 
            // btnDeleteMesh
            // 
            this.btnDeleteMesh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteMesh.Location = new System.Drawing.Point(3, 159);
            this.btnDeleteMesh.Name = "btnDeleteMesh";
            this.btnDeleteMesh.Size = new System.Drawing.Size(46, 23);
            this.btnDeleteMesh.TabIndex = 61;
            this.btnDeleteMesh.Text = "削除";
            this.btnDeleteMesh.UseVisualStyleBackColor = true;
            this.btnDeleteMesh.Click += new System.EventHandler(this.btnDeleteMesh_Click);
            // 
            // lstContourFiles
            // 
            this.lstContourFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstContourFiles.FullRowSelect = true;
            this.lstContourFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstContourFiles.Location = new System.Drawing.Point(58, 5);
            this.lstContourFiles.Name = "lstContourFiles";
            this.lstContourFiles.Size = new System.Drawing.Size(264, 187);
            this.lstContourFiles.TabIndex = 67;
            this.lstContourFiles.UseCompatibleStateImageBehavior = false;
            this.lstContourFiles.View = System.Windows.Forms.View.Details;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAddContour);
            this.panel3.Controls.Add(this.btnDeleteContour);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel3.Location = new System.Drawing.Point(0, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(58, 187);
            this.panel3.TabIndex = 65;
            // 
            // btnAddContour
            // 
            this.btnAddContour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddContour.Location = new System.Drawing.Point(3, 136);
            this.btnAddContour.Name = "btnAddContour";
            this.btnAddContour.Size = new System.Drawing.Size(46, 23);
            this.btnAddContour.TabIndex = 62;
            this.btnAddContour.Text = "追加";
            this.btnAddContour.UseVisualStyleBackColor = true;
            this.btnAddContour.Click += new System.EventHandler(this.btnAddContour_Click);
            // 
            // btnDeleteContour
            // 
            this.btnDeleteContour.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteContour.Location = new System.Drawing.Point(3, 165);
            this.btnDeleteContour.Name = "btnDeleteContour";
            this.btnDeleteContour.Size = new System.Drawing.Size(46, 23);
            this.btnDeleteContour.TabIndex = 61;
            this.btnDeleteContour.Text = "削除";
            this.btnDeleteContour.UseVisualStyleBackColor = true;
            this.btnDeleteContour.Click += new System.EventHandler(this.btnDeleteContour_Click);
            // 
            // nudMeshOpacity
            // 
            this.nudMeshOpacity.Location = new System.Drawing.Point(122, 4);
            this.nudMeshOpacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMeshOpacity.Name = "nudMeshOpacity";
            this.nudMeshOpacity.Size = new System.Drawing.Size(47, 19);
            this.nudMeshOpacity.TabIndex = 56;
            this.nudMeshOpacity.Value = new decimal(new int[] {
            MaxFileCount,
            0,
            0,
            0});
            this.nudMeshOpacity.ValueChanged += new System.EventHandler(this.nudMeshOpacity_ValueChanged);
            // 
            // lblMeshOpacity
            // 
            this.lblMeshOpacity.AutoSize = true;
            this.lblMeshOpacity.Location = new System.Drawing.Point(61, 6);
            this.lblMeshOpacity.Name = "lblMeshOpacity";
            this.lblMeshOpacity.Size = new System.Drawing.Size(55, 12);
            this.lblMeshOpacity.TabIndex = 55;
            this.lblMeshOpacity.Text = "不透明度:";
            // 
            // pnlMeshLayer
            // 
            this.pnlMeshLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMeshLayer.Location = new System.Drawing.Point(3, 3);
            this.pnlMeshLayer.Name = "pnlMeshLayer";
            this.pnlMeshLayer.Size = new System.Drawing.Size(325, 434);
            this.pnlMeshLayer.TabIndex = 0;
            this.pnlMeshLayer.Clear += new HazardMapCore.View.Panel.LayerSettingPanel.ClearCallback(this.pnlMeshLayer_Clear);
            // 
            // tpDzoneLayer
            // 
            this.tpDzoneLayer.Controls.Add(this.btnReflectDzoneLayer);
            this.tpDzoneLayer.Controls.Add(this.panel5);
            this.tpDzoneLayer.Controls.Add(this.lblDzoneType);
            this.tpDzoneLayer.Controls.Add(this.nudDzoneOpacity);
            this.tpDzoneLayer.Controls.Add(this.lblDzoneOpacity);
            this.tpDzoneLayer.Controls.Add(this.cbDzoneKind);
            this.tpDzoneLayer.Controls.Add(this.pnlDzoneLayer);
            this.tpDzoneLayer.Location = new System.Drawing.Point(4, 22);
            this.tpDzoneLayer.Name = "tpDzoneLayer";
            this.tpDzoneLayer.Padding = new System.Windows.Forms.Padding(3);
            this.tpDzoneLayer.Size = new System.Drawing.Size(331, 440);
            this.tpDzoneLayer.TabIndex = 4;
            this.tpDzoneLayer.Text = TabNameDZone;
            this.tpDzoneLayer.UseVisualStyleBackColor = true;
            // 
            // btnReflectDzoneLayer
            // 
            this.btnReflectDzoneLayer.Location = new System.Drawing.Point(3, 3);
            this.btnReflectDzoneLayer.Name = "btnReflectDzoneLayer";
            this.btnReflectDzoneLayer.Size = new System.Drawing.Size(49, 40);
            this.btnReflectDzoneLayer.TabIndex = 62;
            this.btnReflectDzoneLayer.Text = "≪反映";
            this.btnReflectDzoneLayer.UseVisualStyleBackColor = true;
            this.btnReflectDzoneLayer.Click += new System.EventHandler(this.btnReflectDzoneLayer_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.lstDzoneFiles);
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Location = new System.Drawing.Point(3, 29);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(322, 382);
            this.panel5.TabIndex = 63;
            // 
            // lstDzoneFiles
            // 
            this.lstDzoneFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDzoneFiles.FullRowSelect = true;
            this.lstDzoneFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstDzoneFiles.Location = new System.Drawing.Point(58, 0);
            this.lstDzoneFiles.Name = "lstDzoneFiles";
            this.lstDzoneFiles.Size = new System.Drawing.Size(264, 382);
            this.lstDzoneFiles.TabIndex = 69;
            this.lstDzoneFiles.UseCompatibleStateImageBehavior = false;
            this.lstDzoneFiles.View = System.Windows.Forms.View.Details;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btnAddDzone);
            this.panel7.Controls.Add(this.btnDeleteDzone);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(58, 382);
            this.panel7.TabIndex = 67;
            // 
            // btnAddDzone
            // 
            this.btnAddDzone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddDzone.Location = new System.Drawing.Point(3, 331);
            this.btnAddDzone.Name = "btnAddDzone";
            this.btnAddDzone.Size = new System.Drawing.Size(46, 23);
            this.btnAddDzone.TabIndex = 62;
            this.btnAddDzone.Text = "追加";
            this.btnAddDzone.UseVisualStyleBackColor = true;
            this.btnAddDzone.Click += new System.EventHandler(this.btnAddDzone_Click);
            // 
            // btnDeleteDzone
            // 
            this.btnDeleteDzone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteDzone.Location = new System.Drawing.Point(3, 360);
            this.btnDeleteDzone.Name = "btnDeleteDzone";
            this.btnDeleteDzone.Size = new System.Drawing.Size(46, 23);
            this.btnDeleteDzone.TabIndex = 61;
            this.btnDeleteDzone.Text = "削除";
            this.btnDeleteDzone.UseVisualStyleBackColor = true;
            this.btnDeleteDzone.Click += new System.EventHandler(this.btnDeleteDzone_Click);
            // 
            // lblDzoneType
            // 
            this.lblDzoneType.AutoSize = true;
            this.lblDzoneType.Location = new System.Drawing.Point(183, 6);
            this.lblDzoneType.Name = "lblDzoneType";
            this.lblDzoneType.Size = new System.Drawing.Size(31, 12);
            this.lblDzoneType.TabIndex = 59;
            this.lblDzoneType.Text = "種別:";
            // 
            // nudDzoneOpacity
            // 
            this.nudDzoneOpacity.Location = new System.Drawing.Point(122, 4);
            this.nudDzoneOpacity.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDzoneOpacity.Name = "nudDzoneOpacity";
            this.nudDzoneOpacity.Size = new System.Drawing.Size(47, 19);
            this.nudDzoneOpacity.TabIndex = 58;
            this.nudDzoneOpacity.Value = new decimal(new int[] {
            MaxFileCount,
            0,
            0,
            0});
            this.nudDzoneOpacity.ValueChanged += new System.EventHandler(this.nudDzoneOpacity_ValueChanged);
            // 
            // lblDzoneOpacity
            // 
            this.lblDzoneOpacity.AutoSize = true;
            this.lblDzoneOpacity.Location = new System.Drawing.Point(61, 6);
            this.lblDzoneOpacity.Name = "lblDzoneOpacity";
            this.lblDzoneOpacity.Size = new System.Drawing.Size(55, 12);
            this.lblDzoneOpacity.TabIndex = 57;
            this.lblDzoneOpacity.Text = "不透明度:";
            // 
            // cbDzoneKind
            // 
            this.cbDzoneKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDzoneKind.FormattingEnabled = true;
            this.cbDzoneKind.Location = new System.Drawing.Point(220, 3);
            this.cbDzoneKind.Name = "cbDzoneKind";
            this.cbDzoneKind.Size = new System.Drawing.Size(54, 20);
            this.cbDzoneKind.TabIndex = 1;
            this.cbDzoneKind.SelectedIndexChanged += new System.EventHandler(this.cbDzoneKind_SelectedIndexChanged);
            // 
            // pnlDzoneLayer
            // 
            this.pnlDzoneLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDzoneLayer.Location = new System.Drawing.Point(3, 3);
            this.pnlDzoneLayer.Name = "pnlDzoneLayer";
            this.pnlDzoneLayer.Size = new System.Drawing.Size(325, 434);
            this.pnlDzoneLayer.TabIndex = 0;
            this.pnlDzoneLayer.Clear += new HazardMapCore.View.Panel.LayerSettingPanel.ClearCallback(this.pnlDzoneLayer_Clear);
            // 
            // tpSymbolLayer
            // 
            this.tpSymbolLayer.Controls.Add(this.btnSymbolImport);
            this.tpSymbolLayer.Controls.Add(this.btnSymbolExport);
            this.tpSymbolLayer.Controls.Add(this.btnConfirmSymbol);
            this.tpSymbolLayer.Controls.Add(this.nudFloorNumber);
            this.tpSymbolLayer.Controls.Add(this.lblFloorNumber);
            this.tpSymbolLayer.Controls.Add(this.gbSymbolNamePosition);
            this.tpSymbolLayer.Controls.Add(this.gbSymbolPosition);
            this.tpSymbolLayer.Controls.Add(this.cbSymbolType);
            this.tpSymbolLayer.Controls.Add(this.lblSymbolType);
            this.tpSymbolLayer.Controls.Add(this.txtSymbolName);
            this.tpSymbolLayer.Controls.Add(this.lblSymbolName);
            this.tpSymbolLayer.Controls.Add(this.btnDeleteSymbol);
            this.tpSymbolLayer.Controls.Add(this.btnEditSymbol);
            this.tpSymbolLayer.Controls.Add(this.btnAddSymbol);
            this.tpSymbolLayer.Controls.Add(this.lstSymbolList);
            this.tpSymbolLayer.Controls.Add(this.pnlSymbolLayer);
            this.tpSymbolLayer.Location = new System.Drawing.Point(4, 22);
            this.tpSymbolLayer.Name = "tpSymbolLayer";
            this.tpSymbolLayer.Padding = new System.Windows.Forms.Padding(3);
            this.tpSymbolLayer.Size = new System.Drawing.Size(331, 440);
            this.tpSymbolLayer.TabIndex = 3;
            this.tpSymbolLayer.Text = "シンボル";
            this.tpSymbolLayer.UseVisualStyleBackColor = true;
            // 
            // btnSymbolImport
            // 
            this.btnSymbolImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSymbolImport.Location = new System.Drawing.Point(90, 411);
            this.btnSymbolImport.Name = "btnSymbolImport";
            this.btnSymbolImport.Size = new System.Drawing.Size(75, 23);
            this.btnSymbolImport.TabIndex = 57;
            this.btnSymbolImport.Text = "インポート";
            this.btnSymbolImport.UseVisualStyleBackColor = true;
            this.btnSymbolImport.Click += new System.EventHandler(this.btnSymbolImport_Click);
            // 
            // btnSymbolExport
            // 
            this.btnSymbolExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSymbolExport.Location = new System.Drawing.Point(9, 411);
            this.btnSymbolExport.Name = "btnSymbolExport";
            this.btnSymbolExport.Size = new System.Drawing.Size(75, 23);
            this.btnSymbolExport.TabIndex = 56;
            this.btnSymbolExport.Text = "エクスポート";
            this.btnSymbolExport.UseVisualStyleBackColor = true;
            this.btnSymbolExport.Click += new System.EventHandler(this.btnSymbolExport_Click);
            // 
            // btnConfirmSymbol
            // 
            this.btnConfirmSymbol.Location = new System.Drawing.Point(90, 165);
            this.btnConfirmSymbol.Name = "btnConfirmSymbol";
            this.btnConfirmSymbol.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmSymbol.TabIndex = 55;
            this.btnConfirmSymbol.Text = "確定";
            this.btnConfirmSymbol.UseVisualStyleBackColor = true;
            this.btnConfirmSymbol.Click += new System.EventHandler(this.btnConfirmSymbol_Click);
            // 
            // nudFloorNumber
            // 
            this.nudFloorNumber.Location = new System.Drawing.Point(48, 63);
            this.nudFloorNumber.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudFloorNumber.Name = "nudFloorNumber";
            this.nudFloorNumber.ReadOnly = true;
            this.nudFloorNumber.Size = new System.Drawing.Size(47, 19);
            this.nudFloorNumber.TabIndex = 54;
            this.nudFloorNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudFloorNumber.ValueChanged += new System.EventHandler(this.nudSymbol_ValueChanged);
            // 
            // lblFloorNumber
            // 
            this.lblFloorNumber.AutoSize = true;
            this.lblFloorNumber.Location = new System.Drawing.Point(7, 65);
            this.lblFloorNumber.Name = "lblFloorNumber";
            this.lblFloorNumber.Size = new System.Drawing.Size(31, 12);
            this.lblFloorNumber.TabIndex = 53;
            this.lblFloorNumber.Text = "階数:";
            // 
            // gbSymbolNamePosition
            // 
            this.gbSymbolNamePosition.Controls.Add(this.nudSymbolNamePositionLat);
            this.gbSymbolNamePosition.Controls.Add(this.nudSymbolNamePositionLon);
            this.gbSymbolNamePosition.Controls.Add(this.lblSymbolNamePositionLon);
            this.gbSymbolNamePosition.Controls.Add(this.lblSymbolNamePositionLat);
            this.gbSymbolNamePosition.Location = new System.Drawing.Point(155, 92);
            this.gbSymbolNamePosition.Name = "gbSymbolNamePosition";
            this.gbSymbolNamePosition.Size = new System.Drawing.Size(140, 67);
            this.gbSymbolNamePosition.TabIndex = 52;
            this.gbSymbolNamePosition.TabStop = false;
            this.gbSymbolNamePosition.Text = "名称表示位置";
            // 
            // nudSymbolNamePositionLat
            // 
            this.nudSymbolNamePositionLat.DecimalPlaces = 8;
            this.nudSymbolNamePositionLat.Increment = new decimal(new int[] {
            2,
            0,
            0,
            262144});
            this.nudSymbolNamePositionLat.Location = new System.Drawing.Point(43, 44);
            this.nudSymbolNamePositionLat.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudSymbolNamePositionLat.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSymbolNamePositionLat.Name = "nudSymbolNamePositionLat";
            this.nudSymbolNamePositionLat.Size = new System.Drawing.Size(93, 19);
            this.nudSymbolNamePositionLat.TabIndex = 61;
            this.nudSymbolNamePositionLat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSymbolNamePositionLat.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudSymbolNamePositionLat.ValueChanged += new System.EventHandler(this.nudSymbol_ValueChanged);
            // 
            // nudSymbolNamePositionLon
            // 
            this.nudSymbolNamePositionLon.DecimalPlaces = 8;
            this.nudSymbolNamePositionLon.Increment = new decimal(new int[] {
            2,
            0,
            0,
            262144});
            this.nudSymbolNamePositionLon.Location = new System.Drawing.Point(43, 19);
            this.nudSymbolNamePositionLon.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudSymbolNamePositionLon.Minimum = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.nudSymbolNamePositionLon.Name = "nudSymbolNamePositionLon";
            this.nudSymbolNamePositionLon.Size = new System.Drawing.Size(93, 19);
            this.nudSymbolNamePositionLon.TabIndex = 58;
            this.nudSymbolNamePositionLon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSymbolNamePositionLon.Value = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.nudSymbolNamePositionLon.ValueChanged += new System.EventHandler(this.nudSymbol_ValueChanged);
            // 
            // lblSymbolNamePositionLon
            // 
            this.lblSymbolNamePositionLon.AutoSize = true;
            this.lblSymbolNamePositionLon.Location = new System.Drawing.Point(6, 21);
            this.lblSymbolNamePositionLon.Name = "lblSymbolNamePositionLon";
            this.lblSymbolNamePositionLon.Size = new System.Drawing.Size(31, 12);
            this.lblSymbolNamePositionLon.TabIndex = 54;
            this.lblSymbolNamePositionLon.Text = "経度:";
            // 
            // lblSymbolNamePositionLat
            // 
            this.lblSymbolNamePositionLat.AutoSize = true;
            this.lblSymbolNamePositionLat.Location = new System.Drawing.Point(6, 46);
            this.lblSymbolNamePositionLat.Name = "lblSymbolNamePositionLat";
            this.lblSymbolNamePositionLat.Size = new System.Drawing.Size(31, 12);
            this.lblSymbolNamePositionLat.TabIndex = 53;
            this.lblSymbolNamePositionLat.Text = "緯度:";
            // 
            // gbSymbolPosition
            // 
            this.gbSymbolPosition.Controls.Add(this.nudSymbolPositionLat);
            this.gbSymbolPosition.Controls.Add(this.nudSymbolPositionLon);
            this.gbSymbolPosition.Controls.Add(this.lblSymbolPositionLon);
            this.gbSymbolPosition.Controls.Add(this.lblSymbolPositionLat);
            this.gbSymbolPosition.Location = new System.Drawing.Point(9, 92);
            this.gbSymbolPosition.Name = "gbSymbolPosition";
            this.gbSymbolPosition.Size = new System.Drawing.Size(140, 67);
            this.gbSymbolPosition.TabIndex = 51;
            this.gbSymbolPosition.TabStop = false;
            this.gbSymbolPosition.Text = "シンボル位置";
            // 
            // nudSymbolPositionLat
            // 
            this.nudSymbolPositionLat.DecimalPlaces = 8;
            this.nudSymbolPositionLat.Increment = new decimal(new int[] {
            2,
            0,
            0,
            262144});
            this.nudSymbolPositionLat.Location = new System.Drawing.Point(43, 44);
            this.nudSymbolPositionLat.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.nudSymbolPositionLat.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudSymbolPositionLat.Name = "nudSymbolPositionLat";
            this.nudSymbolPositionLat.Size = new System.Drawing.Size(93, 19);
            this.nudSymbolPositionLat.TabIndex = 59;
            this.nudSymbolPositionLat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSymbolPositionLat.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.nudSymbolPositionLat.ValueChanged += new System.EventHandler(this.nudSymbol_ValueChanged);
            // 
            // nudSymbolPositionLon
            // 
            this.nudSymbolPositionLon.DecimalPlaces = 8;
            this.nudSymbolPositionLon.Increment = new decimal(new int[] {
            2,
            0,
            0,
            262144});
            this.nudSymbolPositionLon.Location = new System.Drawing.Point(43, 19);
            this.nudSymbolPositionLon.Maximum = new decimal(new int[] {
            160,
            0,
            0,
            0});
            this.nudSymbolPositionLon.Minimum = new decimal(new int[] {
            110,
            0,
            0,
            0});
            this.nudSymbolPositionLon.Name = "nudSymbolPositionLon";
            this.nudSymbolPositionLon.Size = new System.Drawing.Size(93, 19);
            this.nudSymbolPositionLon.TabIndex = 57;
            this.nudSymbolPositionLon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudSymbolPositionLon.Value = new decimal(new int[] {
            140,
            0,
            0,
            0});
            this.nudSymbolPositionLon.ValueChanged += new System.EventHandler(this.nudSymbol_ValueChanged);
            // 
            // lblSymbolPositionLon
            // 
            this.lblSymbolPositionLon.AutoSize = true;
            this.lblSymbolPositionLon.Location = new System.Drawing.Point(6, 21);
            this.lblSymbolPositionLon.Name = "lblSymbolPositionLon";
            this.lblSymbolPositionLon.Size = new System.Drawing.Size(31, 12);
            this.lblSymbolPositionLon.TabIndex = 54;
            this.lblSymbolPositionLon.Text = "経度:";
            // 
            // lblSymbolPositionLat
            // 
            this.lblSymbolPositionLat.AutoSize = true;
            this.lblSymbolPositionLat.Location = new System.Drawing.Point(6, 46);
            this.lblSymbolPositionLat.Name = "lblSymbolPositionLat";
            this.lblSymbolPositionLat.Size = new System.Drawing.Size(31, 12);
            this.lblSymbolPositionLat.TabIndex = 53;
            this.lblSymbolPositionLat.Text = "緯度:";
            // 
            // cbSymbolType
            // 
            this.cbSymbolType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSymbolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSymbolType.FormattingEnabled = true;
            this.cbSymbolType.Location = new System.Drawing.Point(48, 37);
            this.cbSymbolType.Name = "cbSymbolType";
            this.cbSymbolType.Size = new System.Drawing.Size(277, 20);
            this.cbSymbolType.TabIndex = 42;
            this.cbSymbolType.SelectedIndexChanged += new System.EventHandler(this.cbSymbolType_SelectedIndexChanged);
            // 
            // lblSymbolType
            // 
            this.lblSymbolType.AutoSize = true;
            this.lblSymbolType.Location = new System.Drawing.Point(7, 40);
            this.lblSymbolType.Name = "lblSymbolType";
            this.lblSymbolType.Size = new System.Drawing.Size(31, 12);
            this.lblSymbolType.TabIndex = 41;
            this.lblSymbolType.Text = "種別:";
            // 
            // txtSymbolName
            // 
            this.txtSymbolName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSymbolName.Location = new System.Drawing.Point(48, 11);
            this.txtSymbolName.MaxLength = 40;
            this.txtSymbolName.Name = "txtSymbolName";
            this.txtSymbolName.Size = new System.Drawing.Size(277, 19);
            this.txtSymbolName.TabIndex = 40;
            this.txtSymbolName.Text = "○○小学校";
            this.txtSymbolName.TextChanged += new System.EventHandler(this.txtSymbol_TextChanged);
            // 
            // lblSymbolName
            // 
            this.lblSymbolName.AutoSize = true;
            this.lblSymbolName.Location = new System.Drawing.Point(7, 14);
            this.lblSymbolName.Name = "lblSymbolName";
            this.lblSymbolName.Size = new System.Drawing.Size(31, 12);
            this.lblSymbolName.TabIndex = 39;
            this.lblSymbolName.Text = "名称:";
            // 
            // btnDeleteSymbol
            // 
            this.btnDeleteSymbol.Location = new System.Drawing.Point(171, 165);
            this.btnDeleteSymbol.Name = "btnDeleteSymbol";
            this.btnDeleteSymbol.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteSymbol.TabIndex = 38;
            this.btnDeleteSymbol.Text = "削除";
            this.btnDeleteSymbol.UseVisualStyleBackColor = true;
            this.btnDeleteSymbol.Click += new System.EventHandler(this.btnDeleteSymbol_Click);
            // 
            // btnEditSymbol
            // 
            this.btnEditSymbol.Location = new System.Drawing.Point(90, 165);
            this.btnEditSymbol.Name = "btnEditSymbol";
            this.btnEditSymbol.Size = new System.Drawing.Size(75, 23);
            this.btnEditSymbol.TabIndex = 37;
            this.btnEditSymbol.Text = "編集";
            this.btnEditSymbol.UseVisualStyleBackColor = true;
            this.btnEditSymbol.Click += new System.EventHandler(this.btnEditSymbol_Click);
            // 
            // btnAddSymbol
            // 
            this.btnAddSymbol.Location = new System.Drawing.Point(9, 165);
            this.btnAddSymbol.Name = "btnAddSymbol";
            this.btnAddSymbol.Size = new System.Drawing.Size(75, 23);
            this.btnAddSymbol.TabIndex = 36;
            this.btnAddSymbol.Text = "追加";
            this.btnAddSymbol.UseVisualStyleBackColor = true;
            this.btnAddSymbol.Click += new System.EventHandler(this.btnAddSymbol_Click);
            // 
            // lstSymbolList
            // 
            this.lstSymbolList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSymbolList.FullRowSelect = true;
            this.lstSymbolList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstSymbolList.Location = new System.Drawing.Point(9, 194);
            this.lstSymbolList.MultiSelect = false;
            this.lstSymbolList.Name = "lstSymbolList";
            this.lstSymbolList.Size = new System.Drawing.Size(316, 215);
            this.lstSymbolList.SmallImageList = this.imageList1;
            this.lstSymbolList.TabIndex = 35;
            this.lstSymbolList.UseCompatibleStateImageBehavior = false;
            this.lstSymbolList.View = System.Windows.Forms.View.Details;
            this.lstSymbolList.SelectedIndexChanged += new System.EventHandler(this.lstSymbolList_SelectedIndexChanged);
            // 
            // pnlSymbolLayer
            // 
            this.pnlSymbolLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSymbolLayer.Location = new System.Drawing.Point(3, 3);
            this.pnlSymbolLayer.Name = "pnlSymbolLayer";
            this.pnlSymbolLayer.Size = new System.Drawing.Size(325, 434);
            this.pnlSymbolLayer.TabIndex = 34;
            this.pnlSymbolLayer.Clear += new HazardMapCore.View.Panel.LayerSettingPanel.ClearCallback(this.pnlSymbolLayer_Clear);
            // 
            // tpHatch
            // 
            this.tpHatch.Controls.Add(this.pnlHatchLayer);
            this.tpHatch.Location = new System.Drawing.Point(4, 22);
            this.tpHatch.Name = "tpHatch";
            this.tpHatch.Size = new System.Drawing.Size(331, 440);
            this.tpHatch.TabIndex = 5;
            this.tpHatch.Text = "立退き避難区域の設定";
            this.tpHatch.UseVisualStyleBackColor = true;
            // 
            // pnlHatchLayer
            // 
            this.pnlHatchLayer.Controls.Add(this.pnlHatchList);
            this.pnlHatchLayer.Controls.Add(this.pnlHatchLayerControl);
            this.pnlHatchLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHatchLayer.Location = new System.Drawing.Point(0, 0);
            this.pnlHatchLayer.Name = "pnlHatchLayer";
            this.pnlHatchLayer.Size = new System.Drawing.Size(331, 440);
            this.pnlHatchLayer.TabIndex = 0;
            // 
            // pnlHatchList
            // 
            this.pnlHatchList.Controls.Add(this.lstHatchList);
            this.pnlHatchList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHatchList.Location = new System.Drawing.Point(0, 30);
            this.pnlHatchList.Name = "pnlHatchList";
            this.pnlHatchList.Padding = new System.Windows.Forms.Padding(6);
            this.pnlHatchList.Size = new System.Drawing.Size(331, 410);
            this.pnlHatchList.TabIndex = 37;
            // 
            // lstHatchList
            // 
            this.lstHatchList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCoordinates});
            this.lstHatchList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstHatchList.FullRowSelect = true;
            this.lstHatchList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstHatchList.Location = new System.Drawing.Point(6, 6);
            this.lstHatchList.MultiSelect = false;
            this.lstHatchList.Name = "lstHatchList";
            this.lstHatchList.Size = new System.Drawing.Size(319, 398);
            this.lstHatchList.SmallImageList = this.imageList1;
            this.lstHatchList.TabIndex = 37;
            this.lstHatchList.UseCompatibleStateImageBehavior = false;
            this.lstHatchList.View = System.Windows.Forms.View.Details;
            this.lstHatchList.SelectedIndexChanged += new System.EventHandler(this.lstHatch_SelectedIndexChanged);
            // 
            // colCoordinates
            // 
            this.colCoordinates.Text = "避難区域";
            this.colCoordinates.Width = 300;
            // 
            // pnlHatchLayerControl
            // 
            this.pnlHatchLayerControl.Controls.Add(this.btnHatch);
            this.pnlHatchLayerControl.Controls.Add(this.btnUnselectHatch);
            this.pnlHatchLayerControl.Controls.Add(this.btnDeleteHatch);
            this.pnlHatchLayerControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHatchLayerControl.Location = new System.Drawing.Point(0, 0);
            this.pnlHatchLayerControl.Name = "pnlHatchLayerControl";
            this.pnlHatchLayerControl.Size = new System.Drawing.Size(331, 30);
            this.pnlHatchLayerControl.TabIndex = 0;
            // 
            // btnHatch
            // 
            this.btnHatch.Location = new System.Drawing.Point(3, 3);
            this.btnHatch.Name = "btnHatch";
            this.btnHatch.Size = new System.Drawing.Size(75, 23);
            this.btnHatch.TabIndex = 3;
            this.btnHatch.Text = "ハッチ";
            this.btnHatch.UseVisualStyleBackColor = true;
            this.btnHatch.Click += new System.EventHandler(this.btnHatch_Click);
            // 
            // btnUnselectHatch
            // 
            this.btnUnselectHatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnselectHatch.Location = new System.Drawing.Point(248, 3);
            this.btnUnselectHatch.Name = "btnUnselectHatch";
            this.btnUnselectHatch.Size = new System.Drawing.Size(75, 23);
            this.btnUnselectHatch.TabIndex = 2;
            this.btnUnselectHatch.Text = "選択解除";
            this.btnUnselectHatch.UseVisualStyleBackColor = true;
            this.btnUnselectHatch.Click += new System.EventHandler(this.btnUnselect_Click);
            // 
            // btnDeleteHatch
            // 
            this.btnDeleteHatch.Location = new System.Drawing.Point(84, 3);
            this.btnDeleteHatch.Name = "btnDeleteHatch";
            this.btnDeleteHatch.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteHatch.TabIndex = 1;
            this.btnDeleteHatch.Text = "削除";
            this.btnDeleteHatch.UseVisualStyleBackColor = true;
            this.btnDeleteHatch.Click += new System.EventHandler(this.btnDeleteHatch_Click);
            // 
            // pnlLegend
            // 
            this.pnlLegend.Controls.Add(this.grpLegend);
            this.pnlLegend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlLegend.Location = new System.Drawing.Point(0, 466);
            this.pnlLegend.Name = "pnlLegend";
            this.pnlLegend.Padding = new System.Windows.Forms.Padding(5);
            this.pnlLegend.Size = new System.Drawing.Size(339, 150);
            this.pnlLegend.TabIndex = 7;
            // 
            // grpLegend
            // 
            this.grpLegend.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLegend.Location = new System.Drawing.Point(5, 5);
            this.grpLegend.Name = "grpLegend";
            this.grpLegend.Size = new System.Drawing.Size(329, 140);
            this.grpLegend.TabIndex = 0;
            this.grpLegend.TabStop = false;
            this.grpLegend.Text = "凡例：浸水深[m]";
            // 
            // btnOutputImage
            // 
            this.btnOutputImage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOutputImage.Location = new System.Drawing.Point(0, 616);
            this.btnOutputImage.Name = "btnOutputImage";
            this.btnOutputImage.Size = new System.Drawing.Size(339, 34);
            this.btnOutputImage.TabIndex = 6;
            this.btnOutputImage.Text = "画像出力";
            this.btnOutputImage.UseVisualStyleBackColor = true;
            this.btnOutputImage.Click += new System.EventHandler(this.OutputImage_Click);
            // 
            // tpAdminBoundaryLayer
            // 
            this.tpAdminBoundaryLayer.Controls.Add(this.pnlAdminBoundaryLayer);
            this.tpAdminBoundaryLayer.Location = new System.Drawing.Point(4, 22);
            this.tpAdminBoundaryLayer.Name = "tpAdminBoundaryLayer";
            this.tpAdminBoundaryLayer.Padding = new System.Windows.Forms.Padding(3);
            this.tpAdminBoundaryLayer.Size = new System.Drawing.Size(303, 406);
            this.tpAdminBoundaryLayer.TabIndex = 2;
            this.tpAdminBoundaryLayer.Text = "行政界";
            this.tpAdminBoundaryLayer.UseVisualStyleBackColor = true;
            // 
            // pnlAdminBoundaryLayer
            // 
            this.pnlAdminBoundaryLayer.Description = "行政界Shpファイル";
            this.pnlAdminBoundaryLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdminBoundaryLayer.Enabled = false;
            this.pnlAdminBoundaryLayer.FileName = "";
            this.pnlAdminBoundaryLayer.Filter = null;
            this.pnlAdminBoundaryLayer.Location = new System.Drawing.Point(3, 3);
            this.pnlAdminBoundaryLayer.Name = "pnlAdminBoundaryLayer";
            this.pnlAdminBoundaryLayer.Size = new System.Drawing.Size(297, 400);
            this.pnlAdminBoundaryLayer.TabIndex = 0;
            this.pnlAdminBoundaryLayer.Reflect += new HazardMapCore.View.Panel.LayerSettingFileSelectPanel.ReflectCallback(this.pnlAdminBoundaryLayer_Reflect);
            this.pnlAdminBoundaryLayer.Clear += new HazardMapCore.View.Panel.LayerSettingPanel.ClearCallback(this.pnlAdminBoundaryLayer_Clear);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1098, 676);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "ハザードマップ作成支援ツール";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
        this.menuStrip1.ResumeLayout(false);
        this.menuStrip1.PerformLayout();
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
        this.splitContainer1.ResumeLayout(false);
        this.pnlMain.ResumeLayout(false);
        this.pnlHatchMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pbMapImage)).EndInit();
        this.pbMapImage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pbHatch)).EndInit();
        this.pbHatch.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pbPoints)).EndInit();
        this.pnlControlPanel.ResumeLayout(false);
        this.pnlControlPanelLayer.ResumeLayout(false);
        this.pnlLayerSetting.ResumeLayout(false);
        this.tbLayerSetting.ResumeLayout(false);
        this.tpMapLayer.ResumeLayout(false);
        this.tpMapLayer.PerformLayout();
        this.tpMeshLayer.ResumeLayout(false);
        this.tpMeshLayer.PerformLayout();
        this.splitContainerDepth.Panel1.ResumeLayout(false);
        this.splitContainerDepth.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainerDepth)).EndInit();
        this.splitContainerDepth.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.nudMeshOpacity)).EndInit();
        this.tpDzoneLayer.ResumeLayout(false);
        this.tpDzoneLayer.PerformLayout();
        this.panel5.ResumeLayout(false);
        this.panel7.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.nudDzoneOpacity)).EndInit();
        this.tpSymbolLayer.ResumeLayout(false);
        this.tpSymbolLayer.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudFloorNumber)).EndInit();
        this.gbSymbolNamePosition.ResumeLayout(false);
        this.gbSymbolNamePosition.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolNamePositionLat)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolNamePositionLon)).EndInit();
        this.gbSymbolPosition.ResumeLayout(false);
        this.gbSymbolPosition.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolPositionLat)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nudSymbolPositionLon)).EndInit();
        this.tpHatch.ResumeLayout(false);
        this.pnlHatchLayer.ResumeLayout(false);
        this.pnlHatchList.ResumeLayout(false);
        this.pnlHatchLayerControl.ResumeLayout(false);
        this.pnlLegend.ResumeLayout(false);
        this.tpAdminBoundaryLayer.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
  }
}
