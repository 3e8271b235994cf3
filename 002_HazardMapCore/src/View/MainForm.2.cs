/*
 * Handles the main form's settings and symbol master menu items and the layer panel for the map,
 * mesh and elevation layers. The map and mesh layers keep their files in ListViews, and each
 * item's Tag holds its LayerShapeEntity. After an add, delete, move or recolour, the project's
 * layer entity is rebuilt from the list, so the list view decides the project's files and their
 * order. The map and mesh Reflect methods clear the browser control's layers and redraw every
 * listed file, converting shapefiles and KML to GeoJSON first. InitLayerSetting disables the layer
 * panel and SetLayerSetting loads a project's layers and enables it again, so the two run in that
 * order. Most handlers wrap their work in a try block that logs any exception and shows an error
 * message.
 */
using HazardMapCore.Common;
using HazardMapCore.Config;
using HazardMapCore.Entity.Config;
using HazardMapCore.Entity.Project;
using HazardMapCore.Map;
using HazardMapCore.Setting;
using HazardMapCore.Utility;
using ShapeLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using KmlLib.Entity;
using HazardMapCore.Entity.Config;
using KmlLib;

namespace HazardMapCore.View {
	public partial class MainForm : BaseForm {

		/// <summary>
		/// 設定
		/// </summary>
		private void tsmiSetting_Click(object sender, EventArgs e) {
			// The settings dialog leads to legend reloading and layer redrawing, so any failure
			// there is logged and shown here.
			try {
				SetSetting();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 設定
		/// </summary>
		private void SetSetting() {
			using(SettingForm frm = new SettingForm()) {
				// Only an OK close changes anything; cancelling leaves legends, layers and proxy
				// as they were.
				if(frm.ShowDialog() == DialogResult.OK) {
					// Legends are reloaded and the legend panel rebuilt before the mesh and
					// elevation layers are redrawn; ReflectDepthShape reads the depth legend kind
					// from the settings when choosing its column.
					SinsuiConfig.LoadLegends();
					InitLegend();
					RefreshLegends();
					ReflectMeshLayer();
					ReflectDzoneLayer();

					// The proxy is recomputed from the system proxy against testuri, so
					// MapController picks up the proxy as it stands after the dialog closes.
					MapController.Proxy = GetProxy(WebRequest.GetSystemWebProxy(), testuri);
				}
			}
		}

		/// <summary>
		/// 記号マスター作成
		/// </summary>
		private void tsmiSymbolMaster_Click(object sender, EventArgs e) {
			try {
				// When NotifySave returns true the symbol master editor is not opened.
				if(NotifySave()) {
					return;
				}
				using(SymbolMasterEditForm frm = new SymbolMasterEditForm(ProjMngr)) {
					if(frm.ShowDialog() == DialogResult.OK) {
						// After an OK close the form is refreshed from the project file, so edits
						// made in the dialog are shown.
						this.Reflesh(ProjMngr.ProjectFile);
					}
				}
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// レイヤ設定の初期化を行います。
		/// </summary>
		private void InitLayerSetting() {
			// The layer panel stays disabled from here until SetLayerSetting has loaded the
			// project's layers, so layer controls cannot be used in between.
			pnlControlPanelLayer.Enabled = false;

			// レイヤ「地図」初期化
			InitMapLayer();
			// レイヤ「メッシュ」初期化
			InitMeshLayer();
			// レイヤ「ディジタル標高地形図」初期化
			InitDzoneLayer();
			// レイヤ「行政界」初期化
			InitAdminBoundaryLayer();
			// レイヤ「記号」初期化
			InitSymbolLayer();
		}

		/// <summary>
		/// レイヤ設定を行います。
		/// </summary>
		private void SetLayerSetting() {
			// レイヤ「地図」設定
			SetMapLayer(ProjMngr.Project.LayerMap);
			// レイヤ「メッシュ」設定
			SetMeshLayer(ProjMngr.Project.LayerMesh);
			// レイヤ「ディジタル標高地形図」設定
			SetDzoneLayer(ProjMngr.Project.LayerDzone);
			// レイヤ「記号」設定
			SetSymbolLayer();
			// レイヤ「ハッチング」設定
			SetHatchLayer();

			// Enabled only after every layer has been set and drawn.
			pnlControlPanelLayer.Enabled = true;
		}

		#region レイヤ「地図」イベント

		/// <summary>
		/// レイヤ「地図」反映イベント
		/// </summary>
		private void btnReflectMapLayer_Click(object sender, EventArgs e) {
			ReflectMapLayer();
		}

		/// <summary>
		/// MapLayerControl:チェック「反映」
		/// </summary>
		private void pnlMapLayer_Reflect() {

		}

		/// <summary>
		/// MapLayerControl:Clearカスタムイベント
		/// </summary>
		private void pnlMapLayer_Clear() {
			try {
				ClearMapLayer();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// クリックイベント
		/// </summary>
		private void cbTileMap_CheckedChanged(object sender, EventArgs e) {
			try {
				// With no project loaded, only the checkbox changes; nothing is stored and the
				// tile list visibility is left as it is.
				if(ProjMngr.Project == null) {
					return;
				}
				// A project without a map layer gets an empty one, so the tile flag has somewhere
				// to be stored.
				if(ProjMngr.Project.LayerMap == null) {
					ProjMngr.Project.LayerMap = new LayerMapEntity();
				}
				ProjMngr.Project.LayerMap.IsShowTile = cbTileMap.Checked;
				// The tile list is shown only while tile display is on.
				cbTileList.Visible = cbTileMap.Checked;
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 選択変更イベント
		/// </summary>
		private void cbTileList_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				if(ProjMngr.Project == null) {
					return;
				}
				// A null selection stores nothing and keeps the previous TileMapName.
				if(cbTileList.SelectedItem == null) {
					return;
				}

				if(ProjMngr.Project.LayerMap == null) {
					ProjMngr.Project.LayerMap = new LayerMapEntity();
				}
				// Only the name is stored; SetMapLayer later looks the config up by this name to
				// restore the selection.
				ProjMngr.Project.LayerMap.TileMapName = ((TileMapConfigEntity)cbTileList.SelectedItem).Name;
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 追加イベント
		/// </summary>
		private void btnAddMap_Click(object sender, EventArgs e) {
			try {
				// Adding is refused once the list holds MaxFileCount files, before the dialog and
				// again for each file that one dialog picked.
				if(lstMapFiles.Items.Count >= MaxFileCount) {
					MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
					return;
				}

				// A file already in the project's map list, compared by exact FilePath text, is
				// skipped silently, so picking the same file twice adds it once.
				foreach(var shapeFile in this.SelectShapeFile()) {
					if(lstMapFiles.Items.Count >= MaxFileCount) {
						MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
						break;
					}
					if(ProjMngr.Project.LayerMap.ShapeMaps.Any(m => m.FilePath == shapeFile)) {
						continue;
					}

					// Each new entry gets a fresh id, which becomes its browser layer key
					// map_{Id}, and a colour from a dialog that opens once per file, starting at
					// black.
					var entity = new LayerShapeEntity {
						Id = ProjMngr.GetNewMapId(),
						FilePath = shapeFile,
						Color = GetColor(Color.Black),
					};
					// The list item and the project list hold the same entity object, so later
					// colour changes made through the item Tag are seen by the project too.
					this.AddMapItem(entity);
					ProjMngr.Project.LayerMap.ShapeMaps.Add(entity);
				}
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 削除イベント
		/// </summary>
		private void btnDeleteMap_Click(object sender, EventArgs e) {
			try {
				// Each list-changing handler rebuilds ShapeMaps from the list afterwards, so the
				// project follows the list's contents and order.
				DeleteMapItem();
				ProjMngr.Project.LayerMap.ShapeMaps = this.MapLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 上へ移動イベント
		/// </summary>
		private void btnUpMap_Click(object sender, EventArgs e) {
			try {
				UpMapItem();
				ProjMngr.Project.LayerMap.ShapeMaps = this.MapLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 下へ移動イベント
		/// </summary>
		private void btnDownMap_Click(object sender, EventArgs e) {
			try {
				DownMapItem();
				ProjMngr.Project.LayerMap.ShapeMaps = this.MapLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 線色変更
		/// </summary>
		private void lstMapFiles_MouseDoubleClick(object sender, MouseEventArgs e) {
			try {
				this.ChangeMapColor();
				ProjMngr.Project.LayerMap.ShapeMaps = this.MapLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// The dialog result is not checked; the dialog starts at c, and whatever colour it holds
		/// on closing is returned.
		/// </summary>
		private Color GetColor(Color c)
		{
			ColorDialog cd = new ColorDialog();
			cd.Color = c;
			cd.ShowDialog();
			return cd.Color;
		}
		
		private void ChangeMapColor() {
			// Only the first selected item is recoloured; with no selection, nothing happens.
			if(this.lstMapFiles.SelectedItems.Count == 0) {
				return;
			}
			ListViewItem lstView = this.lstMapFiles.SelectedItems[0];
			LayerShapeEntity entity = lstView.Tag as LayerShapeEntity;

			// The entity's colour and the item's text colour are updated together; the project
			// already holds this same entity.
			Color c = GetColor(entity.Color);
			entity.Color = c;
			lstView.ForeColor = c;
		}
		

		/// <summary>
		/// 初期化
		/// </summary>
		private void InitMapLayer() {
			// The combo is bound to the configured tile maps, showing Name and using Url as
			// SelectedValue, which SetMapLayer relies on when restoring the choice.
			this.cbTileList.DataSource = HazardMapConfigEntity.Config.TileMapInfos;
			this.cbTileList.DisplayMember = "Name";
			this.cbTileList.ValueMember = "Url";

			this.SetMapListHeader();
		}

		/// <summary>
		/// リストビューヘッダを設定します。
		/// </summary>
		private void SetMapListHeader() {
			InitFileList(this.lstMapFiles, "地図シェープファイル");
		}

		/// <summary>
		/// 地図レイヤーを設定します。
		/// </summary>
		/// <param name="entity">設定内容</param>
		private void SetMapLayer(LayerMapEntity entity) {
			// A project with no map layer leaves the map controls untouched and draws nothing.
			if(entity == null) {
				return;
			}

			// The flag is read from the project's map layer, not from the parameter;
			// SetLayerSetting passes that same object. A change raises CheckedChanged, and
			// cbTileMap_CheckedChanged writes the value back and sets the tile list visibility.
			cbTileMap.Checked = ProjMngr.Project.LayerMap.IsShowTile;
			// A saved name that no tile config has any more (or an empty one) keeps the current
			// choice; SingleOrDefault still throws if two configs share the name.
			TileMapConfigEntity tileMap = HazardMapConfigEntity.Config.TileMapInfos.SingleOrDefault(t => t.Name == ProjMngr.Project.LayerMap.TileMapName);
			if(tileMap != null) {
				// When the selection changes, cbTileList_SelectedIndexChanged writes the matching
				// Name back into TileMapName.
				cbTileList.SelectedValue = tileMap.Url;
			}
			// Items are added in saved order, which is the order the browser layers are drawn in
			// below.
			foreach(LayerShapeEntity map in entity.ShapeMaps) {
				AddMapItem(map);
			}

			// Drawing also refills ShapeMaps from the list that was just filled.
			this.ReflectMapLayer();
		}

		/// <summary>
		/// 地図レイヤーを地図画面に反映します。
		/// </summary>
		private void ReflectMapLayer() {
			// 初期化
			browserCtrl.ClearMapLayer();
			// タイル地図を描画
			this.ReflectTileMap();

			// 地図レイヤーを地図画面に反映
			ProjMngr.Project.LayerMap.ShapeMaps.Clear();
			// ShapeMaps was emptied just above and is refilled here in list order while each file
			// is drawn.
			foreach(ListViewItem item in lstMapFiles.Items) {
				LayerShapeEntity entity = item.Tag as LayerShapeEntity;
				ProjMngr.Project.LayerMap.ShapeMaps.Add(entity);
				ReflectMapLayer(entity);
			}
		}

		/// <summary>
		/// タイル地図を地図画面に反映します。
		/// </summary>
		private void ReflectTileMap() {
			// With nothing selected, an empty URL is passed, and the checkbox alone says whether
			// tiles are shown.
			string tilemap = (cbTileList.SelectedItem == null) ? string.Empty : ((TileMapConfigEntity)cbTileList.SelectedItem).Url;
			browserCtrl.setTileMap(cbTileMap.Checked, tilemap);
		}

		/// <summary>
		/// 地図レイヤーを地図画面に反映します。
		/// </summary>
		/// <param name="entity">地図レイヤー</param>
		private void ReflectMapLayer(LayerShapeEntity entity) {

			// shp情報
			ShapeInfo info = ShapeInfo.GetShapeInfo(entity.FilePath, this.DbfEnc);

			// Map shapefiles are converted whole (no property selected), and every feature in one
			// file gets the single line colour of its entity.
			string property = string.Empty;
			// A null result means no GeoJSON was produced, and this file is then skipped without
			// drawing.
			string shape = this.ShapeToGeojson(entity.FilePath, "map", property);
			if(shape == null) {
				return;
			}

			CoordinateEntity center = new CoordinateEntity {
				Lon = info.CenterLon,
				Lat = info.CenterLat
			};

			// 地図レイヤーを表示
			string colorRGB = string.Format("{0},{1},{2}", entity.Red, entity.Green, entity.Blue);
			// The key map_{Id} ties the drawn layer to its entity; the colour goes as text, e.g.
			// red 255, green 0, blue 0 becomes "255,0,0".
			browserCtrl.DrawPolylineLayer(string.Format("map_{0}", entity.Id), shape, 0, center, colorRGB, MaxFileCount);
		}

		/// <summary>
		/// 地図レイヤーを初期化します。
		/// </summary>
		private void ClearMapLayer() {
			// Clears the browser layer, the list and the project's entries; the project part is
			// skipped when there is no project or no map layer.
			browserCtrl.ClearMapLayer();
			lstMapFiles.Items.Clear();
			if(ProjMngr.Project != null && ProjMngr.Project.LayerMap != null) {
				ProjMngr.Project.LayerMap.ShapeMaps.Clear();
			}
		}

		/// <summary>
		/// 地図エリアを追加します。
		/// </summary>
		/// <param name="entity">地図エリア</param>
		private void AddMapItem(LayerShapeEntity entity) {
			// The item shows the full path and carries the entity in Tag, which every rebuild from
			// the list reads back.
			ListViewItem item = new ListViewItem(entity.FilePath);
			item.Tag = entity;
			item.ForeColor = entity.Color;

			lstMapFiles.Items.Add(item);
		}


		/// <summary>
		/// 地図エリアを削除します。
		/// </summary>
		private void DeleteMapItem() {
			foreach(ListViewItem item in this.lstMapFiles.SelectedItems) {
				this.lstMapFiles.Items.Remove(item);
			}
		}

		/// <summary>
		/// 選択項目を上へと移動します。
		/// </summary>
		private void UpMapItem() {
			if(this.lstMapFiles.SelectedItems.Count == 0) {
				return;
			}

			var item = this.lstMapFiles.SelectedItems[0];
			// The first item cannot move up.
			if(item.Index == 0) {
				return;
			}

			// The index is taken before Remove; for A,B,C with C selected at 2, index is 1, and
			// after removing C, inserting at 1 gives A,C,B.
			var index = item.Index - 1;

			this.lstMapFiles.Items.Remove(item);
			this.lstMapFiles.Items.Insert(index, item);

			// Remove drops the selection, so it is set again after the project order is rebuilt,
			// and repeated clicks keep moving the same item.
			this.SetLayerMapEntity();
			item.Selected = true;
		}

		/// <summary>
		/// 選択項目を下へ移動します。
		/// </summary>
		private void DownMapItem() {
			if(this.lstMapFiles.SelectedItems.Count == 0) {
				return;
			}
			var item = this.lstMapFiles.SelectedItems[0];
			// The last item cannot move down.
			if(item.Index == this.lstMapFiles.Items.Count - 1) {
				return;
			}
			
			// Remove shifts the following items up by one; for A,B,C with A selected at 0, index
			// is 1, removing A leaves B,C, and inserting at 1 gives B,A,C.
			var index = item.Index + 1;

			this.lstMapFiles.Items.Remove(item);
			this.lstMapFiles.Items.Insert(index, item);

			this.SetLayerMapEntity();
			item.Selected = true;
		}

		/// <summary>
		/// 地図レイヤーを再設定します。
		/// </summary>
		private void SetLayerMapEntity() {
			// Replaces ShapeMaps with a new list in list view order; the move handlers then assign
			// MapLayer2Entity's equal list again.
			ProjMngr.Project.LayerMap.ShapeMaps = new List<LayerShapeEntity>();

			foreach(ListViewItem item in this.lstMapFiles.Items) {
				ProjMngr.Project.LayerMap.ShapeMaps.Add(item.Tag as LayerShapeEntity);
			}
		}

		/// <summary>
		/// 地図レイヤーを取得します。
		/// </summary>
		/// <returns>地図レイヤー</returns>
		private List<LayerShapeEntity> MapLayer2Entity() {
			// Returns a new list each call, holding the entity objects from the item Tags
			// themselves.
			List<LayerShapeEntity> list = new List<LayerShapeEntity>();

			foreach(ListViewItem item in this.lstMapFiles.Items) {
				list.Add(item.Tag as LayerShapeEntity);
			}
			return list;
		}
		#endregion

		#region レイヤ「メッシュ」イベント

		/// <summary>
		/// レイヤ「メッシュ」反映イベント
		/// </summary>
		private void btnReflectMeshLayer_Click(object sender, EventArgs e) {
			try {
				ReflectMeshLayer();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// MeshLayerControl:クリアボタン押下イベント
		/// </summary>
		private void pnlMeshLayer_Clear() {
			try {
				ClearMeshLayer();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// MeshLayerControl:ファイル選択イベント
		/// </summary>
		private void pnlMeshLayer_FileSelected(object sender, string path) {
			try {
				// The whole mesh layer is rebuilt from the controls, replacing the project's
				// LayerMesh object.
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// nudMeshOpacity.ValueChanged
		/// </summary>
		private void nudMeshOpacity_ValueChanged(object sender, EventArgs e) {
			try {
				// Each opacity change replaces LayerMesh with a fresh entity built from the
				// current controls.
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// MeshLayerControl:ファイル選択イベント
		/// </summary>
		private void pnlContourFile_FileSelected(object sender, string path) {
			try {
				// A contour file choice rebuilds the same mesh entity as a depth file choice.
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 追加イベント
		/// </summary>
		private void btnAddMesh_Click(object sender, EventArgs e) {
			try {
				// Depth files use a fixed limit of 1000 rather than MaxFileCount, checked the same
				// way before the dialog and for each picked file.
				if(lstDepthFiles.Items.Count >= 1000) {
					MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
					return;
				}

				// Depth files may be KML, KMZ or shapefiles; duplicates by FilePath are skipped as
				// for map files.
				foreach(var file in this.SelectFile("Kmlファイル(*.kml,*.kmz)|*.kml;*.kmz|ESRI Shapefile(*.shp)|*.shp")) {
					if(lstDepthFiles.Items.Count >= 1000) {
						MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
						break;
					}
					if(ProjMngr.Project.LayerMesh.ShapeDepths.Any(d => d.FilePath == file)) {
						continue;
					}

					// Depth entries carry no colour; shapefile depths use depthColors and KML
					// depths use the file's own styles.
					var entity = new LayerShapeEntity {
						Id = ProjMngr.GetNewDepthId(),
						FilePath = file
					};
					this.AddDepthItem(entity);
					ProjMngr.Project.LayerMesh.ShapeDepths.Add(entity);
				}
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 削除イベント
		/// </summary>
		private void btnDeleteMesh_Click(object sender, EventArgs e) {
			try {
				DeleteDepthItem();
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 追加イベント
		/// </summary>
		private void btnAddContour_Click(object sender, EventArgs e) {
			try {
				// Contour files share MaxFileCount with the map list, unlike the 1000 used for
				// depth files.
				if(lstContourFiles.Items.Count >= MaxFileCount) {
					MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
					return;
				}

				foreach(var file in this.SelectShapeFile()) {
					if(lstContourFiles.Items.Count >= MaxFileCount) {
						MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
						break;
					}
					if(ProjMngr.Project.LayerMesh.ShapeContours.Any(c => c.FilePath == file)) {
						continue;
					}

					// Contour ids come from GetNewContourId, and the browser key prefix
					// meshcontour keeps them apart from depth layers keyed mesh.
					var entity = new LayerShapeEntity {
						Id = ProjMngr.GetNewContourId(),
						FilePath = file
					};
					this.AddContourItem(entity);
					ProjMngr.Project.LayerMesh.ShapeContours.Add(entity);
				}
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 削除イベント
		/// </summary>
		private void btnDeleteContour_Click(object sender, EventArgs e) {
			try {
				DeleteContourItem();
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void InitMeshLayer() {
			this.SetMeshListHeader();
		}

		/// <summary>
		/// リストビューヘッダを設定します。
		/// </summary>
		private void SetMeshListHeader() {
			InitFileList(this.lstDepthFiles, "浸水深KML(KMZ)・シェープファイル");
			InitFileList(this.lstContourFiles, "コンターシェープファイル");
		}
		

		/// <summary>
		/// シェープファイルを選択します。
		/// </summary>
		/// <returns>選択されたファイル名</returns>
		private List<string> SelectShapeFile() {

			// Shapefile-only filter, used for map and contour files.
			return this.SelectFile("ESRI Shapefile(*.shp)|*.shp");
		}

		/// <summary>
		/// ファイルを選択します。
		/// </summary>
		/// <returns>選択されたファイル名</returns>
		private List<string> SelectFile(string filter) {
			List<string> files = new List<string>();

			// Multiselect lets one dialog add several files; RestoreDirectory puts the working
			// directory back after the dialog closes.
			var dialog = new OpenFileDialog {
				Title = "ファイルを選択してください。",
				Filter = filter,
				RestoreDirectory = true,
				Multiselect = true
			};

			// Cancel returns an empty list, so the add loops run zero times.
			if(dialog.ShowDialog() == DialogResult.OK) {
				var dir = Path.GetDirectoryName(dialog.FileName);
				foreach(var file in dialog.FileNames) {
					// FileNames already holds full paths, and Path.Combine returns its second
					// argument when that is rooted, so each entry comes out as picked.
					files.Add(Path.Combine(dir, file));
				}
			}
			return files;
		}

		/// <summary>
		/// 浸水深エリアを追加します。
		/// </summary>
		/// <param name="entity">浸水深エリア</param>
		private void AddDepthItem(LayerShapeEntity entity) {
			// Unlike map items, depth items keep the default text colour.
			ListViewItem item = new ListViewItem(entity.FilePath);
			item.Tag = entity;

			lstDepthFiles.Items.Add(item);
		}

		/// <summary>
		/// 浸水深エリアを削除します。
		/// </summary>
		private void DeleteDepthItem() {
			foreach(ListViewItem item in this.lstDepthFiles.SelectedItems) {
				this.lstDepthFiles.Items.Remove(item);
			}
		}

		/// <summary>
		/// コンターエリアを追加します。
		/// </summary>
		/// <param name="entity">コンターエリア</param>
		private void AddContourItem(LayerShapeEntity entity) {
			ListViewItem item = new ListViewItem(entity.FilePath);
			item.Tag = entity;

			lstContourFiles.Items.Add(item);
		}

		/// <summary>
		/// コンターエリアを削除します。
		/// </summary>
		private void DeleteContourItem() {
			foreach(ListViewItem item in this.lstContourFiles.SelectedItems) {
				this.lstContourFiles.Items.Remove(item);
			}
		}

		/// <summary>
		/// メッシュレイヤーを設定します。
		/// </summary>
		/// <param name="entity">設定内容</param>
		private void SetMeshLayer(LayerMeshEntity entity) {
			// A project without a mesh layer leaves the mesh controls empty and draws nothing.
			if(entity == null) {
				return;
			}

			// NumericUpDown throws if Opacity lies outside its Minimum..Maximum, which aborts
			// loading the rest of the mesh layer. A changed value raises ValueChanged, which
			// rebuilds the project's mesh layer from the still empty lists.
			nudMeshOpacity.Value = entity.Opacity;

			foreach(LayerShapeEntity depth in entity.ShapeDepths) {
				AddDepthItem(depth);
			}

			foreach(LayerShapeEntity contour in entity.ShapeContours) {
				AddContourItem(contour);
			}
			// The filled lists are taken back into the project's mesh layer.
			ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();

			// Draws every depth and contour file now listed.
			ReflectMeshLayer();
		}

		/// <summary>
		/// メッシュレイヤーを地図画面に反映します。
		/// </summary>
		private void ReflectMeshLayer() {
			// 初期化
			browserCtrl.ClearDepth();
			browserCtrl.ClearContour();

			// 浸水深エリアをリストから取得			
			foreach(ListViewItem depth in lstDepthFiles.Items) {
				// Depth files are drawn before contours, each in list order, after both browser
				// layers were cleared so that removed files disappear.
				ReflectDepth(depth.Tag as LayerShapeEntity);
			}

			// コンターエリアをリストから取得
			foreach(ListViewItem item in lstContourFiles.Items) {
				ReflectContour(item.Tag as LayerShapeEntity);
			}
		}

		/// <summary>
		/// 浸水深を地図画面に反映します。
		/// </summary>
		/// <param name="entity">浸水深</param>
		private void ReflectDepth(LayerShapeEntity entity) {
			// The extension is compared in lower case, so .SHP and .Kml match; any other extension
			// is skipped without a message.
			var ext = Path.GetExtension(entity.FilePath).ToLower();
			if(".shp".Equals(ext)) {
				this.ReflectDepthShape(entity);
			} else if(".kml".Equals(ext)) {
				this.ReflectDepthKml(entity.FilePath);
			} else if(".kmz".Equals(ext)) {
				this.ReflectDepthKmz(entity.FilePath);
			}
		}

		/// <summary>
		/// 浸水深(shapefile)を地図画面に反映します。
		/// </summary>
		/// <param name="entity">浸水深</param>
		private void ReflectDepthShape(LayerShapeEntity entity) {
			// shp情報
			ShapeInfo info = ShapeInfo.GetShapeInfo(entity.FilePath, this.DbfEnc);

			// メッシュレイヤーを表示			
			string key = string.Format("{0}_{1}", "mesh", entity.Id);

			LegendKind kind = Setting.Setting.Instance.DepthLegend.Kind;
			string tabName = string.Empty;
			// Legend kind Nlni uses the column name A31_001, and any other kind uses
			// TabNameSinsui; SelectPropertyName then returns the field to draw by from the file's
			// fields.
			if(kind == Setting.LegendKind.Nlni) {
				tabName = "A31_001";
			} else {
				tabName = TabNameSinsui;
			}
			// 参照する列名を制定する
			string property = SelectPropertyName(tabName, info.Fields);

			string shape = this.ShapeToGeojson(entity.FilePath, "mesh", property);
			// Nothing is drawn when conversion failed or no column was found, and the project's
			// mesh layer is then left as it was.
			if(shape != null && !string.IsNullOrEmpty(property)) {
				CoordinateEntity center = new CoordinateEntity {
					Lon = info.CenterLon,
					Lat = info.CenterLat
				};

				// The key mesh_{Id}, the chosen column and depthColors go to the browser together
				// with the current opacity from nudMeshOpacity.
				browserCtrl.DrawDepth(key, shape, property, 20, center,
						depthColors, nudMeshOpacity.Value);

				// 表示順設定
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			}
		}

		/// <summary>
		/// 浸水深(kml)を地図画面に反映します。
		/// </summary>
		/// <param name="kml">kml</param>
		private void ReflectDepthKml(string kml) {
			// The layer key is the file name without extension rather than an entity id, and each
			// KML extracted from a KMZ is drawn under its own name.
			var name = Path.GetFileNameWithoutExtension(kml);

			// geojson格納先パスを取得
			var folder = this.GetKmlFolder();
			// The kml folder under the HTML folder is created when missing.
			if(!Directory.Exists(folder)) {
				Directory.CreateDirectory(folder);
			}

			// Both the styles, which give the colours, and the boundary, which gives the centre,
			// are read from the KML file itself.
			var styles = KmlLib.KmlUtil.GetStyles(kml);
			var boundaty = KmlLib.KmlUtil.GetBoundary(kml);
			var colors = this.Styles2String(styles);

			var shape = KmlToGeojson(kml, name);
			if(shape != null) {
				CoordinateEntity center = new CoordinateEntity {
					Lon = boundaty.Center.Lon,
					Lat = boundaty.Center.Lat
				};

				// KML depths pass the Name property, the style colour string and UTF-8 encoding,
				// where shapefile depths pass a table column and depthColors.
				browserCtrl.DrawDepth(name, shape, "Name"
								, 20, center, colors, 
								nudMeshOpacity.Value, Encoding.UTF8);

				// 表示順設定
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			}
		}

		/// <summary>
		/// スタイル情報を色情報の文字列に変換します。
		/// </summary>
		/// <param name="styles">スタイル情報</param>
		/// <returns>色情報</returns>
		private string Styles2String(List<Style> styles) {
			var list = new List<string>();
			foreach(var style in styles) {
				// Alpha is always 255 here; DrawDepth receives the opacity separately.
				var alpha = "255";
				var color = string.Format("{0},{1},{2},{3},{4}", style.Poly.ColorRed, style.Poly.ColorGreen, style.Poly.ColorBlue, alpha, style.Id);
				list.Add(color);
			}
			// Entries are joined with semicolons; e.g. style ids s1 (red) and s2 (blue) give
			// "255,0,0,255,s1;0,0,255,255,s2", and no styles give an empty string.
			return string.Join(";", list.ToArray());
		}

		/// <summary>
		/// 浸水深(kmz)を地図画面に反映します。
		/// </summary>
		/// <param name="kmz">kmz</param>
		private void ReflectDepthKmz(string kmz) {
			// Every KML extracted from the KMZ into the temp folder is drawn as its own depth
			// layer.
			foreach(var kml in KmlUtil.Extract(kmz, HazardMapCore.Common.Constant.TempFolder)) {
				this.ReflectDepthKml(kml);
			}
		}

		/// <summary>
		/// kmlの配置先を取得します。
		/// </summary>
		/// <returns>kmlを配置するフォルダ</returns>
		private string GetKmlFolder() {
			return Path.Combine(this.GetHtmlFolder(), "kml");
		}

		/// <summary>
		/// コンター(shapefile)を地図画面に反映します。
		/// </summary>
		/// <param name="entity">コンター</param>
		private void ReflectContour(LayerShapeEntity entity) {
			// shp情報
			ShapeInfo info = ShapeInfo.GetShapeInfo(entity.FilePath, this.DbfEnc);

			// メッシュレイヤーを表示			
			string key = string.Format("{0}_{1}", "meshcontour", entity.Id);

			// 参照する列名を制定する
			string property = SelectPropertyName(TabNameSinsui, info.Fields);

			// Contours always use the TabNameSinsui column name, whatever the depth legend kind.
			string shape = this.ShapeToGeojson(entity.FilePath, "meshcontour", property);
			if(shape != null && !string.IsNullOrEmpty(property)) {
				CoordinateEntity center = new CoordinateEntity {
					Lon = info.CenterLon,
					Lat = info.CenterLat
				};
				// Contours use contourColors with the fixed arguments 21 and 1, where depth layers
				// pass 20 and the mesh opacity.
				browserCtrl.DrawContour(key, shape, property, 21, center, contourColors, 1);
			}
		}

		/// <summary>
		/// メッシュレイヤーを初期化します。
		/// </summary>
		private void ClearMeshLayer() {
			browserCtrl.ClearDepth();
			browserCtrl.ClearContour();

			// When the value changes, ValueChanged rebuilds LayerMesh while the lists still hold
			// their files; the rebuild below then records the emptied lists.
			nudMeshOpacity.Value = 100;
			lstDepthFiles.Items.Clear();
			lstContourFiles.Items.Clear();
			// The final rebuild runs only when a project and its mesh layer exist.
			if(ProjMngr.Project != null && ProjMngr.Project.LayerMesh != null) {
				ProjMngr.Project.LayerMesh = this.MeshLayer2Entity();
			}
		}

		/// <summary>
		/// メッシュレイヤーを取得します。
		/// </summary>
		/// <returns>メッシュレイヤー</returns>
		private LayerMeshEntity MeshLayer2Entity() {
			// Builds a new entity each call, with opacity from nudMeshOpacity and files in list
			// order, holding the same entity objects as the item Tags.
			LayerMeshEntity entity = new LayerMeshEntity();
			entity.Opacity = nudMeshOpacity.Value;
			foreach(ListViewItem item in lstDepthFiles.Items) {
				entity.ShapeDepths.Add(item.Tag as LayerShapeEntity);
			}
			foreach(ListViewItem item in lstContourFiles.Items) {
				entity.ShapeContours.Add(item.Tag as LayerShapeEntity);
			}
			return entity;
		}

		#endregion

		#region レイヤ「ディジタル標高地形図」イベント

		/// <summary>
		/// 反映イベント
		/// </summary>
		private void btnReflectDzoneLayer_Click(object sender, EventArgs e) {
			try {
				ReflectDzoneLayer();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// クリアイベント
		/// </summary>
		private void pnlDzoneLayer_Clear() {
			try {
				ClearDzoneLayer();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// ファイル選択イベント
		/// </summary>
		private void pnlDzoneLayer_FileSelected(object sender, string path) {
			try {
				// Replaces LayerDzone with the entity DzoneLayer2Entity builds.
				ProjMngr.Project.LayerDzone = this.DzoneLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// nudDzoneOpacity.ValueChanged
		/// </summary>
		private void nudDzoneOpacity_ValueChanged(object sender, EventArgs e) {
			try {
				ProjMngr.Project.LayerDzone = this.DzoneLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		/// <summary>
		/// 標高凡例の変更時の処理を行います。
		/// </summary>
		private void cbDzoneKind_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				// The kind combo can change with no project loaded; nothing is stored then.
				if(ProjMngr.Project == null) {
					return;
				}

				ProjMngr.Project.LayerDzone = this.DzoneLayer2Entity();
			} catch(Exception ex) {
				LogWriter.Log.Write(LoggerLib.LogLevel.ERROR, Util.GetCurrentMethodFullName(), ex);
				ShowErrorMessage("エラーが発生しました。", ex);
			}
		}

		#endregion
	}
}
