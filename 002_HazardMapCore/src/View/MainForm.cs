/*
 * Hosts the hazard-map editor: a browser-based map (MapController) placed in the main panel, plus
 * layer, symbol, legend and hatch controls around it. At construction the form builds its
 * controls, writes a stylesheet from the symbol master, creates the map from an HTML page in the
 * Html folder next to the assembly, and subscribes to the map's Loaded, Pointed and Hatched
 * events. When the form is shown it probes the map server, passes the proxy on to MapController,
 * then creates a project if none is saved, or asks which saved project to open. Creating or
 * opening a project goes through ConfirmSave and then Reflesh, which clears the layers, opens the
 * project file, rewrites the stylesheet and reloads the browser; the browser's Loaded event then
 * applies the tile map and the project on the UI thread. Shape and KML conversions go through
 * GdalUtil, write into the temporary folder, and turn each failure code into a log entry, a
 * message and a null return.
 */
using CefSharp.WinForms;
using HazardMapCore.Common;
using HazardMapCore.Entity.Master;
using HazardMapCore.Entity.Project;
using HazardMapCore.Manager;
using HazardMapCore.Map;
using HazardMapCore.Setting;
using HazardMapCore.Utility;
using HazardMapCore.View.Panel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace HazardMapCore.View
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class MainForm : BaseForm
    {
        #region 定数

        /// <summary>
        /// 追加可能な最大ファイル数
        /// </summary>
        private const int MaxFileCount = 100;

        /// <summary>
        /// 追加可能な域内ファイル数
        /// </summary>
        private const int MaxDepthFileCount = 1000;

        /// <summary>
        /// CSSファイル名
        /// </summary>
        private const string CssFileName = "hazardmap.css";

        /// <summary>
        /// タブ名_浸水深
        /// </summary>
        private const string TabNameSinsui = "浸水深";

        /// <summary>
        /// タブ名_危険区域
        /// </summary>
        private const string TabNameDZone = "危険区域";

        /// <summary>
        /// キャプチャ間隔
        /// </summary>
        private const int CaputureInterval = 1000;

        /// <summary>
        /// BitBltのラスタオペレーション(コピー)
        /// </summary>
        private const int SRCCOPY = 0x00CC0020;

        #endregion


        #region protertyメンバ

        /// <summary>
        /// プロジェクトマネージャー
        /// </summary>
        protected ProjectManager ProjMngr
        {
            // The initializer creates a manager before the constructor body runs, so Init and the
            // Shown handler can use it at once. The setter lets CreateNewProject put a new manager
            // in place when this one has been set to null.
            get;
            set;
        } = new ProjectManager();

        #endregion


        #region メンバ変数

        /// <summary>
        /// シンボル編集エンティティ
        /// </summary>
        private LayerSymbolEntity editingSymbol = null;

        /// <summary>
        /// 地図コントロール
        /// </summary>
        private MapController browserCtrl = null;

        /// <summary>
        /// 凡例作成用域内色文字列
        /// </summary>
        private string depthColors = null;

        /// <summary>
        /// 凡例作成用等高線色文字列
        /// </summary>
        private string contourColors = null;

        /// <summary>
        /// 凡例作成用危険区域色文字列
        /// </summary>
        private string dzoneColors = null;

        /// <summary>
        /// 選択された座標情報
        /// </summary>
        private CoordinateEntity pointedCoordinate = null;

        /// <summary>
        /// 選択して領域を囲った解除用の座標リスト
        /// </summary>
        private List<CoordinateEntity> hatchedCoordinates = null;

        /// <summary>
        /// DBFファイルのエンコーディング
        /// </summary>
        private Encoding DbfEnc = Encoding.GetEncoding( 932 );

        /// <summary>
        /// 保存済み出力フォルダ
        /// </summary>
        private string savedOutPutFolders = string.Empty;

        #endregion

        #region コントロール

        /// <summary>
        /// The controls below are created and laid out by InitializeComponent, which the
        /// constructor calls before Init reads any of them, for example the size of pnlMapMain and
        /// the children of grpLegend.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiSymbol;
        private System.Windows.Forms.ToolStripMenuItem tsmiNewProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAsProject;
        private System.Windows.Forms.ToolStripMenuItem tsmiCloseProject;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSymbolImport;
        private System.Windows.Forms.ToolStripMenuItem tsmiSymbolExport;
        private System.Windows.Forms.ToolStripMenuItem tsmiMaster;
        private System.Windows.Forms.ToolStripMenuItem tsmiSymbolMaster;
        private System.Windows.Forms.ToolStripMenuItem tsmiOutputImage;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TabPage tpAdminBoundaryLayer;
        private System.Windows.Forms.ImageList imageList1;
        private HazardMapCore.View.Panel.LayerSettingFileSelectPanel pnlAdminBoundaryLayer;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpecificSymbolImport;
        /// <summary>
        /// pnlHatchMain and pnlMapMain share the main area; tabControlPanel_SelectedIndexChanged
        /// hides this panel and shows the map panel.
        /// </summary>
        private System.Windows.Forms.Panel pnlHatchMain;
        private System.Windows.Forms.PictureBox pbMapImage;
        private System.Windows.Forms.PictureBox pbPoints;
        private System.Windows.Forms.PictureBox pbHatch;
        /// <summary>
        /// Host of the browser control. InitMainPanel copies this panel's width and height to the
        /// browser once, when the browser is added.
        /// </summary>
        private System.Windows.Forms.Panel pnlMapMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiSetting;
        private System.Windows.Forms.Panel pnlControlPanel;
        private System.Windows.Forms.Panel pnlControlPanelLayer;
        private System.Windows.Forms.Panel pnlLayerSetting;
        /// <summary>
        /// RefreshLegends reads this control: tabs at index 1 and 2 get a legend, and any other tab
        /// collapses the legend panel.
        /// </summary>
        private System.Windows.Forms.TabControl tbLayerSetting;
        private System.Windows.Forms.TabPage tpMapLayer;
        private System.Windows.Forms.ComboBox cbTileList;
        private System.Windows.Forms.CheckBox cbTileMap;
        private System.Windows.Forms.Button btnAddMap;
        private System.Windows.Forms.Button btnDeleteMap;
        private System.Windows.Forms.Button btnUpMap;
        private System.Windows.Forms.Button btnDownMap;
        private System.Windows.Forms.ListView lstMapFiles;
        private System.Windows.Forms.Button btnReflectMapLayer;
        private HazardMapCore.View.Panel.LayerSettingPanel pnlMapLayer;
        private System.Windows.Forms.TabPage tpMeshLayer;
        private System.Windows.Forms.Button btnReflectMeshLayer;
        private System.Windows.Forms.SplitContainer splitContainerDepth;
        private System.Windows.Forms.ListView lstDepthFiles;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAddMesh;
        private System.Windows.Forms.Button btnDeleteMesh;
        private System.Windows.Forms.ListView lstContourFiles;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnAddContour;
        private System.Windows.Forms.Button btnDeleteContour;
        private System.Windows.Forms.NumericUpDown nudMeshOpacity;
        private System.Windows.Forms.Label lblMeshOpacity;
        private HazardMapCore.View.Panel.LayerSettingPanel pnlMeshLayer;
        private System.Windows.Forms.TabPage tpDzoneLayer;
        private System.Windows.Forms.Button btnReflectDzoneLayer;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ListView lstDzoneFiles;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Button btnAddDzone;
        private System.Windows.Forms.Button btnDeleteDzone;
        private System.Windows.Forms.Label lblDzoneType;
        private System.Windows.Forms.NumericUpDown nudDzoneOpacity;
        private System.Windows.Forms.Label lblDzoneOpacity;
        private System.Windows.Forms.ComboBox cbDzoneKind;
        private HazardMapCore.View.Panel.LayerSettingPanel pnlDzoneLayer;
        private System.Windows.Forms.TabPage tpSymbolLayer;
        private System.Windows.Forms.Button btnSymbolImport;
        private System.Windows.Forms.Button btnSymbolExport;
        private System.Windows.Forms.Button btnConfirmSymbol;
        private System.Windows.Forms.NumericUpDown nudFloorNumber;
        private System.Windows.Forms.Label lblFloorNumber;
        private System.Windows.Forms.GroupBox gbSymbolNamePosition;
        private System.Windows.Forms.NumericUpDown nudSymbolNamePositionLat;
        private System.Windows.Forms.NumericUpDown nudSymbolNamePositionLon;
        private System.Windows.Forms.Label lblSymbolNamePositionLon;
        private System.Windows.Forms.Label lblSymbolNamePositionLat;
        private System.Windows.Forms.GroupBox gbSymbolPosition;
        private System.Windows.Forms.NumericUpDown nudSymbolPositionLat;
        private System.Windows.Forms.NumericUpDown nudSymbolPositionLon;
        private System.Windows.Forms.Label lblSymbolPositionLon;
        private System.Windows.Forms.Label lblSymbolPositionLat;
        private System.Windows.Forms.ComboBox cbSymbolType;
        private System.Windows.Forms.Label lblSymbolType;
        private System.Windows.Forms.TextBox txtSymbolName;
        private System.Windows.Forms.Label lblSymbolName;
        private System.Windows.Forms.Button btnDeleteSymbol;
        private System.Windows.Forms.Button btnEditSymbol;
        private System.Windows.Forms.Button btnAddSymbol;
        private System.Windows.Forms.ListView lstSymbolList;
        private HazardMapCore.View.Panel.LayerSettingPanel pnlSymbolLayer;
        /// <summary>
        /// The legend panel is collapsed by setting its Height to 0, not by hiding it.
        /// </summary>
        private System.Windows.Forms.Panel pnlLegend;
        private System.Windows.Forms.GroupBox grpLegend;
        private System.Windows.Forms.Button btnOutputImage;
        private System.Windows.Forms.TabPage tpHatch;
        private System.Windows.Forms.Panel pnlHatchLayer;
        private System.Windows.Forms.Panel pnlHatchLayerControl;
        private System.Windows.Forms.Button btnUnselectHatch;
        private System.Windows.Forms.Button btnDeleteHatch;
        private System.Windows.Forms.Panel pnlHatchList;
        private System.Windows.Forms.ListView lstHatchList;
        private System.Windows.Forms.ColumnHeader colCoordinates;
        /// <summary>
        /// Its Enabled state also decides whether BrowserCtrl_Pointed accepts a clicked point, so
        /// it acts as a switch for map input as well as a button.
        /// </summary>
        private System.Windows.Forms.Button btnHatch;
        private System.Windows.Forms.ToolStripMenuItem tsmiGisOutput;
        private System.Windows.Forms.ToolStripMenuItem tsmiHinansyoOutput;
        private System.Windows.Forms.ToolStripMenuItem tsmiHatchOutput;

        #endregion

        #region 外部関数

        /// <summary>
        /// ビットブロック転送
        /// </summary>
        [DllImport( "gdi32.dll", EntryPoint = "BitBlt" )]
        private static extern bool BitBlt( IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop );

        #endregion

        #region publicメソッド

        /// <summary>
        /// コンストラクタ
        /// メインフォーム
        /// </summary>
        public MainForm()
        {
            // InitializeComponent must come first because Init reads designer controls; InitHatch
            // runs only after Init has created the browser control.
            InitializeComponent();
            this.Init();
            this.InitHatch();
        }

        #endregion

        #region イベント

        /// <summary>
        /// 起動時
        /// </summary>
        private void InitSetting()
        {
            // The GET is only a reachability probe through the system proxy. The response body is
            // never read.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create( testuri );
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Method = "GET";

            // 地理院地図serverに接続不可の場合
            try
            {
                // The response is closed at once so that the connection is released; only the
                // status of the call matters.
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                response.Close();
            }
            catch( WebException e )
            {
                // A WebException is logged and shown but not rethrown, so the proxy below is still
                // set when the server cannot be reached. Any other exception leaves this method.
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, testuri.AbsoluteUri, e);
                MessageBox.Show("地理院地図サーバーに接続できませんでした。\n地理院地図を表示できません。");
            }

            // GetProxy returns null when the system proxy bypasses the probe URI, so MapController
            // is told to connect directly.
            MapController.Proxy = this.GetProxy( request.Proxy, testuri );
        }

        /// <summary>
        /// MainForm表示イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void MainForm_Shown( object sender, EventArgs e )
        {
            // The outer try catches what the inner WebException handler does not, such as a
            // failure while creating or opening a project, and shows it without closing the form.
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create( testuri );
                request.Proxy = WebRequest.GetSystemWebProxy();
                request.Method = "GET";

                // 地理院地図serverに接続不可の場合
                try
                {
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    response.Close();
                }
                catch( WebException e1 )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, testuri.AbsoluteUri, e1 );
                    MessageBox.Show("地理院地図サーバーに接続できませんでした。\n地理院地図を表示できません。");
                }

                // The proxy is set before any project is created or opened, so it is already in
                // place when Reflesh reloads the browser.
                MapController.Proxy = this.GetProxy( request.Proxy, testuri );

                // When no project has been saved, the new-project dialog opens; otherwise the
                // selection dialog opens. Cancelling either one leaves the form without a project
                // until the user picks one from the menu.
                if( !ProjMngr.GetProjects().Any() )
                {
                    this.CreateNewProject();
                }
                else
                {
                    this.OpenProject();
                }
            }
            catch( Exception e2 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e2);
                this.ShowErrorMessage("エラーが発生しました。", e2);
            }
        }

        /// <summary>
        /// MainFormクロージングイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void MainForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            try
            {
                // ConfirmSave may call SaveProject. An error is logged and shown, but e.Cancel is
                // not set, so the form still closes.
                this.ConfirmSave();
            }
            catch( Exception e1 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e1);
                this.ShowErrorMessage("エラーが発生しました。", e1);
            }
        }

        /// <summary>
        /// MapControllerのロード完了イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        private void BrowserCtrl_Loaded( object sender )
        {
            try
            {
                // Loaded may be raised off the UI thread, so both actions are marshalled. When
                // they are queued with BeginInvoke they run later, in this order, so the tile map
                // is applied before the project is shown. In that case this try only covers the
                // queuing, and ShowProject has its own handler.
                InvokeUiThreadRequired( this, ReflectTileMap );
                InvokeUiThreadRequired( this, this.ShowProject );
            }
            catch( Exception e )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e);
                this.ShowErrorMessage("エラーが発生しました。", e);
            }
        }

        /// <summary>
        /// MapControllerの指定完了イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="coordinate">座標</param>
        private void BrowserCtrl_Pointed( object sender, CoordinateEntity coordinate )
        {
            try
            {
                // Clicked points are accepted only while btnHatch is enabled. Otherwise the event
                // is ignored and no field changes.
                if (this.btnHatch.Enabled)
                {
                    // 座標を保持
                    this.pointedCoordinate = coordinate;

                    // The coordinate is passed through a field because the Action given to
                    // InvokeUiThreadRequired takes no arguments.
                    InvokeUiThreadRequired(this, SetSymbolPoint);
                }
            }
            catch (Exception e)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e);
                this.ShowErrorMessage("エラーが発生しました。", e);
            }
        }

        /// <summary>
        /// MapControllerの領域指定完了イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="coordinates">座標リスト</param>
        private void BrowserCtrl_Hatched(object sender, List<CoordinateEntity> coordinates)
        {
            try
            {
                // 座標を保持
                this.hatchedCoordinates = coordinates;

                // AddHatch may be queued for the UI thread, but EndHatch is called right away on
                // the calling thread. When an invoke is needed, EndHatch can therefore run before
                // AddHatch.
                this.InvokeUiThreadRequired(this, AddHatch);
                EndHatch();
            }
            catch (Exception e)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e);
                this.ShowErrorMessage("エラーが発生しました。", e);
            }
        }

        /// <summary>
        /// 表示対象の選択イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void tbLayerSetting_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Changing layer tabs rebuilds the legend for the new tab and resets the hatch state.
            // This handler has no try block of its own.
            this.RefreshLegends();
            this.ResetHatch();
        }

        /// <summary>
        /// タブ切替えイベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void tabControlPanel_SelectedIndexChanged( object sender, EventArgs e )
        {
            try
            {
                // Switching the control tab always returns to the map view and enables the menu
                // again, whatever was shown before.
                this.pnlHatchMain.Visible = false;
                this.pnlMapMain.Visible = true;

                this.menuStrip1.Enabled = true;
            }
            catch( Exception e1 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e1);
                ShowErrorMessage("エラーが発生しました。", e1);
            }
        }

        /// <summary>
        /// 凡例更新
        /// </summary>
        private void RefreshLegends()
        {
            // The old legend controls are removed first, so legends from the previous tab never
            // stay in place alongside the new ones.
            this.grpLegend.Controls.Clear();

            var dzoneType = this.tbLayerSetting.SelectedTab.Text;

            // Only the second and third layer tabs have legends. The caption of the selected tab
            // is passed as the legend type; for example, selecting index 0 or 3 sets the panel
            // height to 0 and adds nothing.
            if( this.tbLayerSetting.SelectedIndex == 1 || this.tbLayerSetting.SelectedIndex == 2 )
            {
                this.SetLegends( dzoneType );
            }
            else
            {
                this.pnlLegend.Height = 0;
            }
        }

        #endregion

        #region privateメソッド
        /// <summary>
        /// NumericUpDownに値を設定する
        /// </summary>
        /// <param name="nud">NumericUpDown</param>
        /// <param name="value">value</param>
        private void SetNumericUpDown( NumericUpDown nud, decimal value )
        {
            // Setting Value outside Minimum to Maximum raises ArgumentOutOfRangeException in
            // WinForms, so the value is clamped first. For example, with a range of 0 to 100, a
            // value of 150 becomes 100 and -5 becomes 0.
            if( nud.Maximum < value )
            {
                nud.Value = nud.Maximum;
            }
            else if( nud.Minimum > value )
            {
                nud.Value = nud.Minimum;
            }
            else
            {
                nud.Value = value;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            // The symbol controls stay disabled until ShowProject runs for a loaded project. The
            // main panel is created before the layer and legend setup.
            this.SetSymbolLayerEnabled( false );

            this.InitMainPanel();

            this.InitLayerSetting();

            this.InitLegend();
        }

        /// <summary>
        /// 凡例初期化
        /// </summary>
        private void InitLegend()
        {
            // The depth and danger-zone colour files are named in Setting; the contour colours
            // always come from a fixed CSV file. The strings are kept in fields to be used when
            // legends are built.
            this.depthColors = ColorCSVReader.GetColors( Setting.Setting.Instance.DepthLegend.FileName );
            this.contourColors = ColorCSVReader.GetColors( "legend_depthcontour.csv" );
            this.dzoneColors = ColorCSVReader.GetColors( Setting.Setting.Instance.DzoneLegend.FileName );

            // Legend colours are read first, then the legend group is emptied and collapsed until
            // a legend tab is chosen.
            this.InitLegendSetting();
        }

        /// <summary>
        /// 表示情報のクリア
        /// </summary>
        private void Clear()
        {
            // Clears the map, mesh, danger-zone and symbol layers. Hatches are not cleared here;
            // CloseProject clears them separately.
            this.ClearMapLayer();

            this.ClearMeshLayer();

            this.ClearDzoneLayer();

            this.ClearSymbolLayer();
        }

        /// <summary>
        /// 再描画
        /// </summary>
        /// <param name="projFilePath">プロジェクトファイルパス</param>
        private void Reflesh( string projFilePath )
        {
            // The current display is cleared before the new project is opened, so layers from the
            // previous project do not remain.
            this.Clear();

            this.ProjMngr.Open( projFilePath );

            // The stylesheet is rewritten after Open because its rules come from the symbol master
            // of the project just opened. Relaod then raises Loaded, and the Loaded handler shows
            // the project.
            string cssFilePath = System.IO.Path.Combine( this.GetHtmlFolder(), CssFileName );
            CreateCss( cssFilePath );
            this.browserCtrl.Relaod();
        }

        /// <summary>
        /// メイン画面初期化
        /// </summary>
        private void InitMainPanel()
        {
            // The stylesheet is written before the browser loads the page that uses it. If SymMngr
            // is still null at this point, CreateCss writes nothing and the existing file is left
            // as it is.
            string cssFilePath = System.IO.Path.Combine( this.GetHtmlFolder(), CssFileName );
            this.CreateCss( cssFilePath );

            string htmlFilePath = System.IO.Path.Combine( this.GetHtmlFolder(), "hazardmap.html" );
            // The handlers are attached before the browser is added to the panel, so no Loaded,
            // Pointed or Hatched event is missed.
            this.browserCtrl = new MapController( htmlFilePath );
            this.browserCtrl.Loaded += new MapController.LoadedHandler( this.BrowserCtrl_Loaded );
            this.browserCtrl.Pointed += new MapController.PointedHandler(this.BrowserCtrl_Pointed);
            this.browserCtrl.Hatched += new MapController.HatchedHandler(this.BrowserCtrl_Hatched);
            // The size is copied once, and no docking or anchoring is set here, so later panel
            // resizes are not applied to the browser by this code.
            this.browserCtrl.Browser.Width = this.pnlMapMain.Width;
            this.browserCtrl.Browser.Height = this.pnlMapMain.Height;
            this.pnlMapMain.Controls.Add( this.browserCtrl.Browser );
        }

        /// <summary>
        /// CSSファイル生成
        /// </summary>
        /// <param name="filePath">CSSファイルパス</param>
        private void CreateCss( string filePath )
        {
            // With no symbol manager the method returns without touching the file, so the previous
            // stylesheet stays in use.
            if( this.ProjMngr.SymMngr == null )
            {
                return;
            }

            // The file is overwritten (append is false) in UTF-8, so it holds exactly one rule per
            // symbol type in the current master and none from an earlier project.
            using( var writer = new StreamWriter( filePath, false, Encoding.UTF8 ) )
            {
                foreach( SymbolTypeEntity symbolType in this.ProjMngr.SymMngr.SymbolMaster.SymbolTypes )
                {
                    string str = CreateSymbolTypeClassName( symbolType.SymbolTypeId );

                    writer.WriteLine( "." + str + " {" );
                    // Each symbol type gets one class rule built from its font. For example, red
                    // 255, green 0, blue 0 and size 12 give "color: rgba(255,0,0,1);" and
                    // "font-size: 12px;", shown bold on a half-transparent white background.
                    writer.WriteLine( "color: rgba(" + symbolType.Font.ForeColorRed + "," + symbolType.Font.ForeColorGreen + "," + symbolType.Font.ForeColorBlue + ",1);" );
                    writer.WriteLine( "font-family: '" + symbolType.Font.Name + "';" );
                    writer.WriteLine( "font-size: " + symbolType.Font.Size + "px;" );
                    writer.WriteLine( "font-weight: bold;" );
                    writer.WriteLine( "padding: 0px;" );
                    writer.WriteLine( "margin: 0px;" );
                    writer.WriteLine( "background-color: rgba(255,255,255,0.5);" );
                    writer.WriteLine( "}" );
                }
            }
        }

        /// <summary>
        /// 最新情報反映
        /// </summary>
        private void ShowProject()
        {
            try
            {
                // Returns without changes when Loaded fires with no project open, for example
                // after CloseProject or a cancelled dialog.
                if( this.ProjMngr.Project == null )
                {
                    return;
                }

                // The layer settings are applied first, then the symbol controls are enabled, then
                // the title shows the project name.
                this.SetLayerSetting();

                this.SetSymbolLayerEnabled( true );

                this.SetTitle();
            }
            catch( Exception e )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e);
                ShowErrorMessage("エラーが発生しました。", e);
            }
        }

        /// <summary>
        /// Shape変換
        /// </summary>
        /// <param name="shapeFilePath">Shapeファイルパス</param>
        /// <param name="geojsonFileName">Geojsonファイル名</param>
        /// <param name="field">項目</param>
        /// <returns>Geojsonファイルパス(エラー時はnull)</returns>
        private string ShapeToGeojson( string shapeFilePath, string geojsonFileName, string field )
        {
            // The output always goes to the temporary folder. For example, the name "depth1" gives
            // TempFolder\depth1.geojson, and an earlier file of that name is the one the converter
            // is asked to write.
            string geojsonFilePath = Path.Combine( Constant.TempFolder, geojsonFileName + ".geojson" );

            OgrResult retRes = GdalUtil.Shape2Geojson( shapeFilePath, geojsonFilePath, field );

            // Every non-success result returns null. Only the five codes below also log and show a
            // message; any other code returns null silently, so callers must check for null.
            if( retRes != OgrResult.Success )
            {
                if( retRes == OgrResult.Failed )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("Shape2Geojson: failed. [{0}] -> [{1}]", shapeFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "Shapeの描画に失敗しました。" );
                }
                else if( retRes == OgrResult.CmdNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("Shape2Geojson: ogr2ogr does't exist. [{0}] -> [{1}]", shapeFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "ogr2ogrコマンドが存在しません。" );
                }
                else if( retRes == OgrResult.ShpNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("Shape2Geojson: shp does't exist. [{0}] -> [{1}]", shapeFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "SHPファイルが存在しません。" );
                }
                else if( retRes == OgrResult.ShxNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("Shape2Geojson: shx does't exist. [{0}] -> [{1}]", shapeFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "SHXファイルが存在しません。" );
                }
                else if( retRes == OgrResult.DbfNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("Shape2Geojson: dbf does't exist. [{0}] -> [{1}]", shapeFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "DBFファイルが存在しません。" );
                }

                return null;
            }

            return geojsonFilePath;
        }

        /// <summary>
        /// Shape変換(Shape.prj更新)
        /// </summary>
        /// <param name="shapeSrcFilePath">Shapeファイルパス</param>
        /// <param name="shapeDestFileName">Shape保存ファイル名</param>
        /// <returns>Shapeファイルパス(エラー時はnull)</returns>
        private string ShapeToShapeProjectionConvert( string shapeSrcFilePath, string shapeDestFileName )
        {
            // Writes the reprojected shape into the temporary folder under the given name plus
            // ".shp", so the source files are not changed.
            string shapeDestFilePath = Path.Combine( Constant.TempFolder, shapeDestFileName + ".shp" );

            OgrResult retRes = GdalUtil.ShapeProjectionConvert( shapeSrcFilePath, shapeDestFilePath );

            // The failure codes map to the same messages as ShapeToGeojson, and every failure
            // returns null.
            if( retRes != OgrResult.Success )
            {
                if( retRes == OgrResult.Failed )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToShapeProjectionConvert: failed. [{0}] -> [{1}]", shapeSrcFilePath, shapeDestFilePath ) );
                    this.ShowErrorMessage( "Shapeの描画に失敗しました。" );
                }
                else if( retRes == OgrResult.CmdNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToShapeProjectionConvert: ogr2ogr does't exist. [{0}] -> [{1}]", shapeSrcFilePath, shapeDestFilePath ) );
                    this.ShowErrorMessage( "ogr2ogrコマンドが存在しません。" );
                }
                else if( retRes == OgrResult.ShpNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToShapeProjectionConvert: shp does't exist. [{0}] -> [{1}]", shapeSrcFilePath, shapeDestFilePath ) );
                    this.ShowErrorMessage( "SHPファイルが存在しません。" );
                }
                else if( retRes == OgrResult.ShxNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToShapeProjectionConvert: shx does't exist. [{0}] -> [{1}]", shapeSrcFilePath, shapeDestFilePath ) );
                    this.ShowErrorMessage( "SHXファイルが存在しません。" );
                }
                else if( retRes == OgrResult.DbfNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToShapeProjectionConvert: dbf does't exist. [{0}] -> [{1}]", shapeSrcFilePath, shapeDestFilePath ) );
                    this.ShowErrorMessage( "DBFファイルが存在しません。" );
                }

                return null;
            }

            return shapeDestFilePath;
        }

        /// <summary>
        /// KML→Geojson変換
        /// </summary>
        /// <param name="kmlFilePath">Kmlファイルパス</param>
        /// <param name="geojsonFileName">Geojsonファイル名</param>
        /// <returns>Geojsonファイルパス</returns>
        private string KmlToGeojson( string kmlFilePath, string geojsonFileName )
        {
            // Like ShapeToGeojson, the output is the given name plus ".geojson" in the temporary
            // folder.
            string geojsonFilePath = Path.Combine( Constant.TempFolder, geojsonFileName + ".geojson" );

            OgrResult retRes = GdalUtil.Kml2Geojson( kmlFilePath, geojsonFilePath );

            // Only Failed and CmdNotExists produce a message here; any other non-success code
            // returns null with no log entry and no message.
            if( retRes != OgrResult.Success )
            {
                if( retRes == OgrResult.Failed )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("KmlToGeojson: failed. [{0}] -> [{1}]", kmlFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "Kmlの描画に失敗しました。" );
                }
                else if( retRes == OgrResult.CmdNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("KmlToGeojson: ogr2ogr does't exist. [{0}] -> [{1}]", kmlFilePath, geojsonFilePath ) );
                    this.ShowErrorMessage( "ogr2ogrコマンドが存在しません。" );
                }
                return null;
            }

            return geojsonFilePath;
        }

        /// <summary>
        /// Shape→KML変換
        /// </summary>
        /// <param name="shapeFilePath">Shapeファイルパス</param>
        /// <returns>Kmlファイルパス</returns>
        private string ShapeToKML( string shapeFilePath )
        {
            // The caller passes a path without an extension. ".SHP" is appended for the input, in
            // the upper case CreateShp writes, and the KML is written next to it with ".kml", so
            // it lands in the same folder as the source.
            string _shapeFilePath = shapeFilePath + ".SHP";
            string kmlFilePath = shapeFilePath + ".kml";

            // For example, a base path ending in "hatch" reads "hatch.SHP" and writes "hatch.kml"
            // in the same folder. Failures return null after a message, like the other converters.
            OgrResult retRes = GdalUtil.Shape2KML( _shapeFilePath, kmlFilePath );

            if( retRes != OgrResult.Success )
            {
                if( retRes == OgrResult.Failed )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToKML: failed. [{0}] -> [{1}]", _shapeFilePath, kmlFilePath ) );
                    this.ShowErrorMessage( "Shapeの描画に失敗しました。" );
                }
                else if( retRes == OgrResult.CmdNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToKML: ogr2ogr does't exist. [{0}] -> [{1}]", _shapeFilePath, kmlFilePath ) );
                    this.ShowErrorMessage( "ogr2ogrコマンドが存在しません。" );
                }
                else if( retRes == OgrResult.ShpNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToKML: shp does't exist. [{0}] -> [{1}]", _shapeFilePath, kmlFilePath ) );
                    this.ShowErrorMessage( "SHPファイルが存在しません。" );
                }
                else if( retRes == OgrResult.ShxNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToKML: shx does't exist. [{0}] -> [{1}]", _shapeFilePath, kmlFilePath ) );
                    this.ShowErrorMessage( "SHXファイルが存在しません。" );
                }
                else if( retRes == OgrResult.DbfNotExists )
                {
                    LogWriter.Log.Write( LoggerLib.LogLevel.ERROR, string.Format("ShapeToKML: dbf does't exist. [{0}] -> [{1}]", _shapeFilePath, kmlFilePath ) );
                    this.ShowErrorMessage( "DBFファイルが存在しません。" );
                }

                return null;
            }

            return kmlFilePath;
        }

        /// <summary>
        /// Htmlファイル格納フォルダパス取得
        /// </summary>
        /// <returns>Htmlファイル格納フォルダパス</returns>
        private string GetHtmlFolder()
        {
            // Resolves to a folder named Html beside the executing assembly; for example, an
            // assembly in C:\App gives C:\App\Html. This is where the HTML page and the stylesheet
            // are found.
            return Path.Combine( Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ), "Html" );
        }

        /// <summary>
        /// UIスレッドでの処理実行
        /// </summary>
        /// <param name="ctrl">対象コントロール</param>
        /// <param name="act">処理</param>
        private void InvokeUiThreadRequired( Control ctrl, Action act )
        {
            // From another thread the action is queued with BeginInvoke and this method returns
            // before it runs. On the UI thread the action runs at once and synchronously.
            if( ctrl.InvokeRequired )
            {
                ctrl.BeginInvoke( act );
            }
            else
            {
                act.Invoke();
            }
        }

        /// <summary>
        /// 表示対象の選択
        /// </summary>
        /// <param name="propName">属性</param>
        /// <param name="layers">カラム名リスト</param>
        /// <returns>選択した属性</returns>
        private string SelectPropertyName( string propName, List<string> layers )
        {
            // A name already among the columns is returned without asking. For example, "depth"
            // with the columns ["depth","rank"] returns "depth" directly; any other name opens the
            // selection dialog.
            if( layers.Contains( propName ) )
            {
                return propName;
            }

            var selectForm = new SelectForm();
            selectForm.Caption = "プロパティ選択";
            selectForm.Items = layers;
            if( selectForm.ShowDialog() == DialogResult.OK )
            {
                return selectForm.SelectedItem;
            }
            else
            {
                // Cancelling the dialog returns null, so callers must handle a missing property.
                return null;
            }
        }

        /// <summary>
        /// 変更の保存確認
        /// </summary>
        /// <returns>true：変更あり、false：変更なし</returns>
        private bool NotifySave()
        {
            // Only warns, with an OK button, and returns true so the caller can stop. Unlike
            // ConfirmSave, it does not treat a project file that does not exist yet as a change.
            if( ( this.ProjMngr.Project != null ) && this.ProjMngr.Project.IsEdited( this.ProjMngr.ProjectFile ) )
            {
                MessageBox.Show(
                    string.Format("'{0}' は変更されています。\n変更内容を保存してください。", this.ProjMngr.ProjectName),
                    "ハザードマップ作成支援ツール",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning );

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 変更の保存確認
        /// </summary>
        private void ConfirmSave()
        {
            if( this.ProjMngr.Project != null )
            {
                // A project whose file does not exist yet, such as a new one never saved, counts
                // as changed. Answering No discards nothing but also does not stop the action that
                // called this method.
                if( !File.Exists( this.ProjMngr.ProjectFile ) || this.ProjMngr.Project.IsEdited( this.ProjMngr.ProjectFile ) )
                {
                    if( MessageBox.Show(
                        string.Format("'{0}' は変更されています。\n変更内容を保存しますか?", this.ProjMngr.ProjectName),
                        "ハザードマップ作成支援ツール",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes )
                    {
                        this.SaveProject();
                    }
                }
            }
        }

        /// <summary>
        /// 凡例初期化
        /// </summary>
        private void InitLegendSetting()
        {
            // Empties the legend group and sets the panel height to 0; RefreshLegends later grows
            // the panel again through SetLegends.
            this.grpLegend.Controls.Clear();
            this.pnlLegend.Height = 0;
        }

        /// <summary>
        /// ファイル一覧のリスト初期化
        /// </summary>
        /// <param name="lst">リスト</param>
        /// <param name="name">項目名</param>
        private void InitFileList( ListView lst, string name )
        {
            // Items and columns are both cleared before the single 500-pixel column is added, so
            // repeated calls never add duplicate columns.
            lst.Items.Clear();
            lst.Columns.Clear();
            lst.Columns.AddRange( new ColumnHeader[] { new ColumnHeader { Text = name, Width = 500 }, } );
        }

        /// <summary>
        /// プロキシ文字列の取得
        /// </summary>
        /// <param name="proxy">プロキシサーバー情報</param>
        /// <param name="destination">通信先URI</param>
        /// <returns>プロキシ文字列</returns>
        private string GetProxy( IWebProxy proxy, Uri destination )
        {
            // IWebProxy.GetProxy returns the destination itself when the proxy is bypassed. For
            // example, with no proxy configured the two URIs are equal and null is returned; with
            // a proxy host and port, that proxy URI is returned.
            string proxyUri = proxy.GetProxy( destination ).AbsoluteUri;

            if( proxyUri == destination.AbsoluteUri )
            {
                return null;
            }
            else
            {
                return proxyUri;
            }
        }

        #endregion

        #region プロジェクトメニュー

        /// <summary>
        /// 新規プロジェクト作成
        /// </summary>
        /// <param name="sender">発火元</param>
        /// <param name="e">イベント発生の引数</param>
        private void tsmiNewProject_Click( object sender, EventArgs e )
        {
            try
            {
                // Hatching is enabled only when CreateNewProject returns without an exception; on
                // an exception the catch skips this line.
                this.CreateNewProject();
                this.btnHatch.Enabled = true;
            }
            catch( Exception e1 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e1);
                this.ShowErrorMessage("エラーが発生しました。", e1);
            }
        }

        /// <summary>
        /// プロジェクトオープン
        /// </summary>
        /// <param name="sender">発火元</param>
        /// <param name="e">イベント発生の引数</param>
        private void tsmiOpenProject_Click( object sender, EventArgs e )
        {
            try
            {
                // Same as for a new project: hatching is enabled only when OpenProject returns
                // without an exception.
                this.OpenProject();
                this.btnHatch.Enabled = true;
            }
            catch( Exception e1 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e1);
                this.ShowErrorMessage("エラーが発生しました。", e1);
            }
        }

        /// <summary>
        /// プロジェクト保存
        /// </summary>
        /// <param name="sender">発火元</param>
        /// <param name="e">イベント発生の引数</param>
        private void tsmiSaveProject_Click( object sender, EventArgs e )
        {
            try
            {
                // Saves only when a project is open; with none open, SaveProject returns without
                // doing anything.
                this.SaveProject();
            }
            catch( Exception e1 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e1);
                this.ShowErrorMessage("エラーが発生しました。", e1);
            }
        }

        /// <summary>
        /// プロジェクトクローズ
        /// </summary>
        /// <param name="sender">発火元</param>
        /// <param name="e">イベント発生の引数</param>
        private void tsmiCloseProject_Click( object sender, EventArgs e )
        {
            try
            {
                this.CloseProject();
            }
            catch( Exception e1 )
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Utility.Util.GetCurrentMethodFullName(), e1);
                this.ShowErrorMessage("エラーが発生しました。", e1);
            }
        }

        /// <summary>
        /// 新規プロジェクト作成
        /// </summary>
        private void CreateNewProject()
        {
            // Offers to save the current project before asking for a name. Cancelling the dialog
            // keeps the current project open and unchanged.
            this.ConfirmSave();

            NewProjectForm form = new NewProjectForm();

            if( form.ShowDialog() != DialogResult.OK )
            {
                return;
            }

            if( this.ProjMngr == null )
            {
                this.ProjMngr = new ProjectManager();
            }

            // The new project goes into the common projects folder, and Reflesh then opens it from
            // the file path the manager reports.
            this.ProjMngr.CreateNew( form.ProjectName, Constant.ProjectsFolder );

            this.Reflesh( this.ProjMngr.ProjectFile );
        }

        /// <summary>
        /// プロジェクトオープン
        /// </summary>
        private void OpenProject()
        {
            this.ConfirmSave();

            // The result maps project names to file paths: the names fill the selection list, and
            // the chosen name looks up the file to open.
            var prjs = this.ProjMngr.GetProjects();
            if( prjs.Count() == 0 )
            {
                MessageBox.Show(
                    "保存されたプロジェクトがありません。",
                    this.Text,
                    MessageBoxButtons.OK);

                return;
            }

            SelectForm form = new SelectForm();
            form.Caption = "プロジェクト選択";
            form.Items = prjs.Keys.ToList();
            // Cancelling leaves the current project open, even though ConfirmSave may already have
            // saved it.
            if( form.ShowDialog() == DialogResult.OK )
            {
                var prjFile = prjs[form.SelectedItem];

                this.Reflesh( prjFile );
            }
        }

        /// <summary>
        /// プロジェクト上書き保存
        /// </summary>
        private void SaveProject()
        {
            // Both checks make saving a no-op when there is no manager or no open project, so it
            // is safe to call from ConfirmSave and from the menu.
            if( this.ProjMngr == null )
            {
                return;
            }

            if( this.ProjMngr.Project == null )
            {
                return;
            }

            this.ProjMngr.Save();
        }

        /// <summary>
        /// プロジェクトクローズ
        /// </summary>
        private void CloseProject()
        {
            // With no project open, closing does nothing; this also skips the save prompt.
            if( this.ProjMngr == null )
            {
                return;
            }

            if( this.ProjMngr.Project == null )
            {
                return;
            }

            // Edits are offered for saving first. The layers, hatches, symbol controls and title
            // of the closed project are then cleared, and the panels disabled as at start.
            this.ConfirmSave();

            this.Clear();
            // The hatch list and the hatches drawn on the map are cleared together, so the list
            // stays in step with the map.
            this.lstHatchList.Items.Clear();
            this.browserCtrl.ClearHatch();

            // The manager is closed after the display is cleared; SetTitle below then finds no
            // project name.
            this.ProjMngr.Close();

            // The layer panel and the symbol controls are disabled so that nothing can be edited
            // without a project.
            this.pnlControlPanelLayer.Enabled = false;
            this.SetSymbolLayerEnabled( false );

            this.SetTitle();
        }

        /// <summary>
        /// タイトル反映
        /// </summary>
        private void SetTitle()
        {
            // With a project named "Sample" the title becomes "ハザードマップ作成支援ツール - [Sample]"; with a
            // null or empty name only the tool name is shown.
            string title = "ハザードマップ作成支援ツール";
            if( !string.IsNullOrEmpty( this.ProjMngr.ProjectName ) )
            {
                title = title + " - [" + this.ProjMngr.ProjectName + "]";
            }

            this.Text = title;
        }
        #endregion

    }
}
