/*
 * Wires up the map layer panels of the main form: the administrative boundary shapefile, the
 * shelter and evacuation site symbols, the danger zone shapefiles and the evacuation area
 * hatching. For symbols and danger zones, the ListView rows are the working copy. Each row's Tag
 * holds its entity, browserCtrl draws the same entities on the map, and ProjMngr.Project's layer
 * lists are rebuilt from the rows after each change. Symbol editing shares the editingSymbol
 * field: EditStartSymbol sets it, control change events then push every change live through
 * EditSymbol, and EditEndSymbol clears it. Every event handler wraps its work so that an exception
 * is logged with the method name and shown to the user instead of escaping.
 */
using CefSharp.WinForms;
using KmlLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HazardMapCore.Entity.Project;
using HazardMapCore.Map;
using HazardMapCore.Common;
using HazardMapCore.Utility;
using HazardMapCore.Entity.Master;
using HazardMapCore.View.Panel;

namespace HazardMapCore.View
{
    public partial class MainForm : BaseForm
    {
        #region メニュー行政界のロジック

        #region 行政界レイヤ

        /// <summary>メニュー行政界チェック時処理</summary>
        private void pnlAdminBoundaryLayer_Reflect()
        {
            // Same pattern as every handler here: any exception from the work is logged at Error
            // level under the current method's full name, then shown in an error dialog, so the
            // form keeps running.
            try
            {
                ReflectAdminBoundaryLayer();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>メニュー行政界チェック解除時処理</summary>
        private void pnlAdminBoundaryLayer_Clear()
        {
            try
            {
                ClearAdminBoundaryLayer();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>行政界レイヤ初期化</summary>
        private void InitAdminBoundaryLayer()
        {
            // Restricts the panel's file dialog to .shp files; the chosen path is later read back
            // from FileName by ReflectAdminBoundaryLayer.
            pnlAdminBoundaryLayer.Filter = "ESRI Shapefile(*.shp)|*.shp";
        }

        /// <summary>行政界レイヤ反映</summary>
        private void ReflectAdminBoundaryLayer()
        {
            // Converts the selected shapefile with layer key "adminboundary" and "1" where
            // ReflectDzone passes a property name; the result is not checked here.
            ShapeToGeojson(pnlAdminBoundaryLayer.FileName, "adminboundary", "1");
        }

        /// <summary>行政界レイヤクリア</summary>
        private void ClearAdminBoundaryLayer()
        {
        }

        #endregion

        #region 避難所・避難場所レイヤ

        /// <summary>メニュー避難所・避難場所レイヤチェック解除時処理</summary>
        private void pnlSymbolLayer_Clear()
        {
            try
            {
                ClearSymbolLayer();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>追加ボタン押下時処理</summary>
        private void btnAddSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                // Passing false means no row is skipped, so a new symbol's name must differ from
                // every symbol already listed.
                if (!ValidateSymbolInput(false))
                    return;

                var entity = Controls2SymbolEntity();
                // The id is assigned before the entity goes anywhere, so the project list, the map
                // marker and the list row all see the same id.
                entity.Id = ProjMngr.GetNewSymbolId();
                // The project list is appended here, while AddSymbol draws the marker and adds the
                // row with this same instance as its Tag.
                ProjMngr.Project.LayerSymbol.Add(entity);
                AddSymbol(entity); //シンボル追加
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>編集ボタン押下時処理</summary>
        private void btnEditSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                EditStartSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>確定ボタン押下時処理</summary>
        private void btnConfirmSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                EditEndSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>削除ボタン押下時処理</summary>
        private void btnDeleteSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                DeleteSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>リスト選択変更時処理</summary>
        private void lstSymbolList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Edit and delete stay enabled only while at least one row is selected; clearing
                // the selection disables both.
                var isEditable = false;
                if (lstSymbolList.SelectedItems.Count > 0)
                {
                    isEditable = true;
                    //表示更新
                    var entity = lstSymbolList.SelectedItems[0].Tag as LayerSymbolEntity;
                    // Filling the controls raises their change events, which reach EditSymbol; it
                    // returns at once unless an edit has been started, so browsing the list
                    // changes nothing.
                    SymbolEntity2Controls(entity);
                    //地図中心変更
                    browserCtrl.Move2Center(entity.Coordinate);
                }

                //ボタン押下状態変更
                btnEditSymbol.Enabled = isEditable;
                btnDeleteSymbol.Enabled = isEditable;
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>シンボル名称変更時処理</summary>
        private void txtSymbol_TextChanged(object sender, EventArgs e)
        {
            try
            {
                //半角英数40文字に切り取る
                txtSymbolName.TextChanged -= new EventHandler(txtSymbol_TextChanged);
                // Code page 932 is Shift_JIS, where half-width characters take one byte and
                // full-width ones two, so the limit is 40 half-width or 20 full-width characters;
                // typing a 21st full-width character gives 42 bytes and one pass of the loop
                // brings it back to 40.
                var byteCount = Encoding.GetEncoding(932).GetByteCount(txtSymbolName.Text);
                while (byteCount > 40)
                {
                    // Removes the character just before the caret, normally the one just typed;
                    // with the caret at position 0 the first character is removed instead, so the
                    // loop always shortens the text.
                    var idx = txtSymbolName.SelectionStart - 1;
                    if (idx < 0) idx = 0;
                    txtSymbolName.Text = txtSymbolName.Text.Remove(idx, 1);
                    txtSymbolName.SelectionStart = idx;
                    byteCount = Encoding.GetEncoding(932).GetByteCount(txtSymbolName.Text);
                }
                // The handler was detached above so the Text assignments in the loop don't
                // re-enter this method; it must be reattached here or later typing would go
                // unchecked.
                txtSymbolName.TextChanged += new EventHandler(txtSymbol_TextChanged);

                // Runs after the trimming so a live edit only ever receives a name within the byte
                // limit.
                EditSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>シンボル種別変更時処理</summary>
        private void cbSymbolType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                EditSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>シンボル情報変更時処理</summary>
        private void nudSymbol_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                EditSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>避難所・避難場所エクスポートボタン押下時処理</summary>
        private void btnSymbolExport_Click(object sender, EventArgs e)
        {
            try
            {
                ExportSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>オリジナル避難所・避難場所インポートボタン押下時処理</summary>
        private void btnSymbolImport_Click(object sender, EventArgs e)
        {
            try
            {
                ImportOriginalSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>指定避難所・避難場所インポートボタン押下時処理</summary>
        private void tsmiSpecificSymbolImport_Click(object sender, EventArgs e)
        {
            try
            {
                ImportSpecificSymbol();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>避難所・避難場所レイヤ初期化</summary>
        private void InitSymbolLayer()
        {
            // The confirm button only appears in edit mode; SetSymbolEditMode swaps it with the
            // edit button.
            btnConfirmSymbol.Visible = false;
            // Longitude and latitude inputs are bounded by the Constant extents, and the symbol
            // and name-label positions share the same bounds.
            SetLonLatNumericUpdown(nudSymbolPositionLon, Constant.MaxCoordinate.Lon, Constant.MinCoordinate.Lon);
            SetLonLatNumericUpdown(nudSymbolPositionLat, Constant.MaxCoordinate.Lat, Constant.MinCoordinate.Lat);
            SetLonLatNumericUpdown(nudSymbolNamePositionLon, Constant.MaxCoordinate.Lon, Constant.MinCoordinate.Lon);
            SetLonLatNumericUpdown(nudSymbolNamePositionLat, Constant.MaxCoordinate.Lat, Constant.MinCoordinate.Lat);

            // Columns are appended, so this must run once; a second call would add a second set of
            // headers.
            SetSymbolListHeader();
        }

        /// <summary>避難所・避難場所レイヤクリア</summary>
        private void ClearSymbolLayer()
        {
            // Markers are removed from the map through each row's Tag entity, which is why this
            // happens before the rows are cleared.
            foreach (ListViewItem item in lstSymbolList.Items)
            {
                browserCtrl.DeleteSymbol(item.Tag as LayerSymbolEntity);
            }
            lstSymbolList.Items.Clear();

            txtSymbolName.Text = string.Empty;
            // Resetting the controls raises their change events too; EditSymbol ignores them while
            // no edit is running.
            nudFloorNumber.Value = nudFloorNumber.Minimum;
            nudSymbolPositionLon.Value = nudSymbolPositionLon.Minimum;
            nudSymbolPositionLat.Value = nudSymbolPositionLat.Minimum;
            nudSymbolNamePositionLon.Value = nudSymbolNamePositionLon.Minimum;
            nudSymbolNamePositionLat.Value = nudSymbolNamePositionLat.Minimum;
            if (cbSymbolType.Items.Count > 0)
            {
                cbSymbolType.SelectedIndex = 0;
            }

            // The list is empty by now, so an existing project is left with an empty symbol list;
            // with no project loaded nothing is written.
            if(ProjMngr.Project != null)
            {
                ProjMngr.Project.LayerSymbol = GetSymbolEntities();
            }
        }
 
        /// <summary>避難所・避難場所レイヤ設定</summary>
        private void SetSymbolLayer()
        {
            // The combo holds type id and type name pairs: ValueMember "Key" lets
            // SymbolEntity2Controls select by id, and GetSelectedSymbolType casts SelectedItem
            // back to this pair type.
            cbSymbolType.DataSource = ProjMngr.SymMngr.SymbolMaster.SymbolTypes.Select(s
                => new KeyValuePair<long, string>(s.SymbolTypeId, s.Type)).ToList();
            cbSymbolType.ValueMember = "Key";
            cbSymbolType.DisplayMember = "Value";
            if (cbSymbolType.Items.Count > 0)
            {
                cbSymbolType.SelectedIndex = 0;
            }

            lstSymbolList.Items.Clear();
            // Rows pick their icon through ImageKey, which is set to the symbol type id as text.
            lstSymbolList.SmallImageList = ProjMngr.SymMngr.GetImageList();
            // Each stored symbol is drawn on the map and listed in the order the project holds
            // them.
            ProjMngr.Project.LayerSymbol.ForEach(s =>
            {
                AddSymbol(s);
            });
            if (lstSymbolList.Items.Count > 0)
            {
                lstSymbolList.Items[0].EnsureVisible();
            }

            // Reloading leaves no selection, so edit and delete start disabled.
            btnEditSymbol.Enabled = false;
            btnDeleteSymbol.Enabled = false;
        }

        /// <summary>シンボルエンティティ関連付け対象取得</summary>
        /// <returns>シンボルエンティティリスト（リストインデックス順）</returns>
        private List<LayerSymbolEntity> GetSymbolEntities()
        {
            // The result follows row order, and the project list is replaced by it, so the saved
            // order always matches what the list shows.
            var entities = new List<LayerSymbolEntity>();
            foreach (var item in lstSymbolList.Items)
            {
                // ListView.Items enumerates as object, hence the cast back to ListViewItem before
                // reading the Tag.
                var entity = (item as ListViewItem).Tag as LayerSymbolEntity;
                entities.Add(entity);
            }

            return entities;
        }

        /// <summary> 経度緯度ヌメリックアップダウン設定 </summary>
        /// <param name="nud">ヌメリックアップダウン</param>
        /// <param name="max">最大値</param>
        /// <param name="min">最小値</param>
        private void SetLonLatNumericUpdown(NumericUpDown nud, double max, double min)
        {
            nud.Maximum = (decimal)max;
            nud.Minimum = (decimal)min;
            // Values show eight decimal places, and each arrow press moves by 0.0002 degrees.
            nud.DecimalPlaces = 8;
            nud.Increment = 0.0002m;
        }

        /// <summary>避難所・避難場所リストヘッダ設定</summary>
        private void SetSymbolListHeader()
        {
            // The column order must match the array built by SymbolEntity2Array: name, type,
            // floor, symbol lon/lat, then name lon/lat.
            lstSymbolList.Columns.AddRange(new[] {
                new ColumnHeader { Text = "名称", Width = 100 },
                new ColumnHeader { Text = "種別", Width = 75 },
                new ColumnHeader { Text = "階数", Width = 40 },
                new ColumnHeader { Text = "シンボル経度", Width = 80 },
                new ColumnHeader { Text = "シンボル緯度", Width = 80 },
                new ColumnHeader { Text = "名称経度", Width = 80 },
                new ColumnHeader { Text = "名称緯度", Width = 80 },
            });
        }

        /// <summary>シンボル種別クラス名作成</summary>
        /// <param name="symbolTypeId">シンボル種別ID</param>
        /// <returns>シンボル種別クラス名</returns>
        private string CreateSymbolTypeClassName(long symbolTypeId)
        {
            // For example, type id 3 gives "s3", the class name passed to browserCtrl with the
            // marker.
            return string.Concat("s", symbolTypeId);
        }

        /// <summary> シンボル追加 </summary>
        /// <param name="entity">避難所・避難場所</param>
        private void AddSymbol(LayerSymbolEntity entity)
        {
            // The icon file is resolved per symbol type relative to the project folder.
            var imagePath = ProjMngr.SymMngr.GetSymbolImageFilePath(entity.SymbolTypeId, ProjMngr.ProjectFolder);
            browserCtrl.AddSymbol(imagePath, entity, CreateSymbolTypeClassName(entity.SymbolTypeId));
            lstSymbolList.Items.Add(SymbolEntity2ListViewItem(entity));
        }

        /// <summary> シンボル編集開始</summary>
        private void EditStartSymbol()
        {
            // Edit mode disables the list, so the selected row cannot change until confirm.
            SetSymbolEditMode(true);

            var item = lstSymbolList.SelectedItems[0];
            // editingSymbol holds the entity from the row's Tag; later edits replace that Tag with
            // a new entity but keep this one's Id.
            editingSymbol = item.Tag as LayerSymbolEntity;

            // Now that editingSymbol is set, the change events raised by filling the controls go
            // through EditSymbol and redraw the symbol.
            SymbolEntity2Controls(editingSymbol);
        }

        /// <summary> シンボル編集</summary>
        private void EditSymbol()
        {
            // Every symbol control's change event calls this method, so it must do nothing outside
            // edit mode.
            if (editingSymbol == null)
                return;

            // Passing true skips the selected row in the duplicate check so the symbol's own name
            // is not a clash; any failing check shows a message and leaves the map and list
            // unchanged, and this runs on each keystroke.
            if (!ValidateSymbolInput(true))
                return;

            // A fresh entity is built from the controls and keeps the edited symbol's Id, so
            // browserCtrl and the project can match it to the existing marker.
            var entity = Controls2SymbolEntity();
            entity.Id = editingSymbol.Id;
            var newImagePath = ProjMngr.SymMngr.GetSymbolImageFilePath(entity.SymbolTypeId, ProjMngr.ProjectFolder);
            // The marker is redrawn with the image and class name of the possibly changed type.
            browserCtrl.EditSymbol(newImagePath, entity, CreateSymbolTypeClassName(entity.SymbolTypeId));
            // Rewrites the selected row, whose Tag becomes the new entity, before the project list
            // is rebuilt from the Tags.
            UpdateSymbol(entity);

            //プロジェクト情報に避難所・避難場所情報をセットする
            ProjMngr.Project.LayerSymbol = GetSymbolEntities();
        }

        /// <summary> シンボル編集完了</summary>
        private void EditEndSymbol()
        {
            // Invalid input keeps the form in edit mode; only valid input ends the edit.
            if (!ValidateSymbolInput(true))
                return;

            // editingSymbol is cleared before the controls are unlocked, so later control changes
            // no longer edit anything.
            editingSymbol = null;
            SetSymbolEditMode(false);
        }

        /// <summary> シンボル更新</summary>
        /// <param name="entity">避難所・避難場所</param>
        private void UpdateSymbol(LayerSymbolEntity entity)
        {
            // Applies the entity to each selected row; while editing, the list is disabled, so
            // this is the row the edit started on.
            foreach (var index in GetSelectedIndices())
            {
                SetListViewItem(lstSymbolList.Items[index], entity);
            }
        }

        /// <summary> シンボル削除</summary>
        private void DeleteSymbol()
        {
            // Only the first selected row is deleted; the delete button is enabled only when a row
            // is selected.
            var item = lstSymbolList.SelectedItems[0];
            // The map marker is removed through the Tag entity before the row, and with it the
            // Tag, leaves the list.
            browserCtrl.DeleteSymbol(item.Tag as LayerSymbolEntity);
            lstSymbolList.Items.Remove(item);

            //プロジェクト情報に避難所・避難場所情報をセットする
            ProjMngr.Project.LayerSymbol = GetSymbolEntities();
        }

        /// <summary>シンボル入力検証</summary>
        /// <param name="isExpectedSelectRow">選択行を除外するかどうか</param>
        /// <returns>入力検証結果（true:正常、false:異常）</returns>
        private bool ValidateSymbolInput(bool isExpectedSelectRow)
        {
            // Names made only of spaces count as empty.
            if (string.IsNullOrEmpty(txtSymbolName.Text.Trim()))
            {
                ShowErrorMessage("名称を入力してください。");
                return false;
            }

            // Selected indices are read once, before the loop, for the duplicate check.
            var selectedIndices = GetSelectedIndices();
            for (var i = 0; i < lstSymbolList.Items.Count; i++)
            {
                //選択したシンボルは除外する
                if (isExpectedSelectRow && selectedIndices.Any(s => s == i))
                    continue;
                // Both names are compared trimmed, so a name that differs only by leading or
                // trailing spaces from an existing one is a duplicate.
                if (lstSymbolList.Items[i].SubItems[0].Text.Trim() == txtSymbolName.Text.Trim())
                {
                    ShowErrorMessage("名称が重複しています。一意となる名称にしてください。");
                    return false;
                }
            }

            // The type is checked last; an empty combo text means no type is selected.
            if (string.IsNullOrEmpty(cbSymbolType.Text.Trim()))
            {
                ShowErrorMessage("種別を選択してください。");
                return false;
            }

            return true;
        }

        /// <summary> リスト内で選択されている位置を取得</summary>
        /// <returns>インデックス配列</returns>
        private List<int> GetSelectedIndices()
        {
            var list = new List<int>();
            foreach (var selectedIndex in lstSymbolList.SelectedIndices)
            {
                // SelectedIndices enumerates as object, so each index is cast to int.
                list.Add((int)selectedIndex);
            }
            return list;
        }

        /// <summary> 編集領域からエンティティに変換</summary>
        /// <returns>エンティティ</returns>
        private LayerSymbolEntity Controls2SymbolEntity()
        {
            // The Id is left unset here; btnAddSymbol_Click assigns a new one and EditSymbol
            // copies the edited symbol's one.
            return new LayerSymbolEntity
            {
                Name = txtSymbolName.Text,
                SymbolTypeId = GetSelectedSymbolType().Key,
                FloorNumber = (int)nudFloorNumber.Value,
                Coordinate = new CoordinateEntity
                {
                    Lon = (double)nudSymbolPositionLon.Value,
                    Lat = (double)nudSymbolPositionLat.Value,
                },
                NameCoordinate = new CoordinateEntity
                {
                    Lon = (double)nudSymbolNamePositionLon.Value,
                    Lat = (double)nudSymbolNamePositionLat.Value,
                }
            };
        }

        /// <summary> エンティティから編集領域に変換</summary>
        /// <param name="entity">エンティティ</param>
        private void SymbolEntity2Controls(LayerSymbolEntity entity)
        {
            txtSymbolName.Text = entity.Name;
            // Selecting by SelectedValue matches the pair's Key, the type id, because ValueMember
            // is "Key".
            cbSymbolType.SelectedValue = entity.SymbolTypeId;
            nudFloorNumber.Value = (decimal)entity.FloorNumber;
            // NumericUpDown rejects values outside its Minimum and Maximum, so stored coordinates
            // must lie within the Constant extents set in InitSymbolLayer.
            nudSymbolPositionLon.Value = (decimal)entity.Coordinate.Lon;
            nudSymbolPositionLat.Value = (decimal)entity.Coordinate.Lat;
            nudSymbolNamePositionLon.Value = (decimal)entity.NameCoordinate.Lon;
            nudSymbolNamePositionLat.Value = (decimal)entity.NameCoordinate.Lat;
        }

        /// <summary> エンティティからListViewアイテムに変換 </summary>
        /// <param name="entity">エンティティ</param>
        /// <returns>ListViewアイテム</returns>
        private ListViewItem SymbolEntity2ListViewItem(LayerSymbolEntity entity)
        {
            // The first array element becomes the item text and the remaining six its sub-items;
            // ImageKey picks the type's icon.
            return new ListViewItem(SymbolEntity2Array(entity))
            {
                ImageKey =  entity.SymbolTypeId.ToString(),
                Tag = entity
            };
        }

        /// <summary> ListViewアイテムにエンティティをセットする</summary>
        /// <param name="item">ListViewアイテム</param>
        /// <param name="entity">エンティティ</param>
        private void SetListViewItem(ListViewItem item, LayerSymbolEntity entity)
        {
            var array = SymbolEntity2Array(entity);
            // The first element is dropped because it becomes the item text rather than a
            // sub-item.
            var subItems = array.Where((itm, idx) => idx > 0).ToArray();
            item.SubItems.Clear();
            // Text is set after Clear so the name becomes the first sub-item, with the other six
            // following in column order.
            item.Text = array.First();
            item.SubItems.AddRange(subItems);
            item.ImageKey = entity.SymbolTypeId.ToString();
            item.Tag = entity;
        }

        /// <summary>シンボルエンティティから配列に変換</summary>
        /// <param name="entity">シンボルエンティティ</param>
        /// <returns>配列</returns>
        private string[] SymbolEntity2Array(LayerSymbolEntity entity)
        {
            // Single requires exactly one master type with this id, so an entity whose type id is
            // missing from the master cannot be turned into a row.
            var symbolType = ProjMngr.SymMngr.SymbolMaster.SymbolTypes.Single(s => s.SymbolTypeId == entity.SymbolTypeId);
            // Coordinates are formatted with Constant.LonLatFormat; the element order follows the
            // list headers.
            return new[] {
                entity.Name,
                symbolType.Type,
                entity.FloorNumber.ToString(),
                entity.Coordinate.Lon.ToString(Constant.LonLatFormat),
                entity.Coordinate.Lat.ToString(Constant.LonLatFormat),
                entity.NameCoordinate.Lon.ToString(Constant.LonLatFormat),
                entity.NameCoordinate.Lat.ToString(Constant.LonLatFormat),
            };
        }

        /// <summary> シンボル編集モード設定 </summary>
        /// <param name="isEditing">編集モード（true:編集中、false:編集中でない）</param>
        private void SetSymbolEditMode(bool isEditing)
        {
            // While editing, add, delete, the list and project saving are locked, and the edit
            // button is replaced by confirm, so an edit can only end through EditEndSymbol.
            btnAddSymbol.Enabled = !isEditing;
            btnEditSymbol.Visible = !isEditing;
            btnConfirmSymbol.Visible = isEditing;
            btnDeleteSymbol.Enabled = !isEditing;
            lstSymbolList.Enabled = !isEditing;
            // The list is greyed while editing and gets the normal window colour back afterwards.
            lstSymbolList.BackColor = isEditing ? System.Drawing.Color.Silver : System.Drawing.SystemColors.Window;

            tsmiSaveProject.Enabled = !isEditing;
        }

        /// <summary> 選択されているシンボル種別取得</summary>
        /// <returns>シンボル種別</returns>
        private KeyValuePair<long, string> GetSelectedSymbolType()
        {
            // SelectedItem is the key/value pair built in SetSymbolLayer.
            return (KeyValuePair<long, string>)cbSymbolType.SelectedItem;
        }

        /// <summary>
        /// シンボル緯度経度をセットする
        /// </summary>
        public void SetSymbolPoint()
        {
            //注目緯度経度をシンボル緯度経度にセットする
            var lon = (decimal)pointedCoordinate.Lon;
            // pointedCoordinate is a field of the form; its point becomes the new symbol position.
            var lat = (decimal)pointedCoordinate.Lat;
            // The offset is taken before the symbol inputs change, so the name label keeps its
            // place relative to the symbol. For example, symbol lon 139.7000, label 139.7010 and
            // point 139.7500 give an offset of 0.0500 and a label at 139.7510.
            var metricLon = lon - nudSymbolPositionLon.Value;
            var metricLat = lat - nudSymbolPositionLat.Value;

            //シンボル緯度経度をセット
            SetNumericUpDown(nudSymbolPositionLon, lon);
            // The symbol position is set first through SetNumericUpDown, then the label is moved
            // by the same offset.
            SetNumericUpDown(nudSymbolPositionLat, lat);

            //名称緯度経度もセットする
            SetNumericUpDown(nudSymbolNamePositionLon, nudSymbolNamePositionLon.Value + metricLon);
            SetNumericUpDown(nudSymbolNamePositionLat, nudSymbolNamePositionLat.Value + metricLat);
        }
        #endregion

        #endregion

        #region メニュー危険区域の処理

        #region イベントハンドラ

        /// <summary> シェープファイル 追加ボタン押下時処理 </summary>
		private void btnAddDzone_Click(object sender, EventArgs e)
        {
            try
            {
                // Adding is refused once the list holds MaxFileCount files, before the dialog and
                // again for each file that one selection picked.
                if (lstDzoneFiles.Items.Count >= MaxFileCount)
                {
                    MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
                    return;
                }

                // One selection may return several paths, and each is handled in turn.
                foreach (var dzoneFilePath in SelectShapeFile())
                {
                    // The limit is checked again for each file, so a selection that would overflow
                    // the list adds files up to the limit and drops the rest with one message.
                    if (lstDzoneFiles.Items.Count >= MaxFileCount)
                    {
                        MessageBox.Show("これ以上追加できません。", "ハザードマップ作成支援ツール");
                        break;
                    }
                    // A path already in the project's danger zone list is skipped without a
                    // message.
                    if (ProjMngr.Project.LayerDzone.ShapeDzones.Any(d => d.FilePath == dzoneFilePath))
                        continue;

                    var entity = new LayerShapeEntity
                    {
                        Id = ProjMngr.GetNewDzoneId(),
                        FilePath = dzoneFilePath
                    };
                    // The list row and the project list share this entity instance.
                    AddDzoneItem(entity);
                    ProjMngr.Project.LayerDzone.ShapeDzones.Add(entity);
                }
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary> シェープファイル 削除ボタン押下時処理 </summary>
		private void btnDeleteDzone_Click(object sender, EventArgs e)
        {
            try
            {
                // Selected rows are removed first; the project layer is then rebuilt from the
                // remaining rows together with the current kind and opacity.
                DeleteDzoneItem();
                ProjMngr.Project.LayerDzone = DzoneLayer2Entity();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        #endregion

        #region レイヤ操作ロジック

        /// <summary> 危険区域設定を初期化する </summary>
		private void InitDzoneLayer()
        {
            cbDzoneKind.Items.Clear();
            // The combo shows each kind's display name and starts on the first; other methods find
            // the kind again by display name with Single, so each display name must be unique.
            cbDzoneKind.Items.AddRange(DzoneKinds.Select(d => d.DisplayName).ToArray());
            cbDzoneKind.SelectedIndex = 0;

            SetDzoneListHeader();
        }

        /// <summary> 危険区域リストヘッダ設定</summary>
		private void SetDzoneListHeader()
        {
            // Sets up the file list with a column titled for danger zone shapefiles.
            InitFileList(lstDzoneFiles, "危険区域シェープファイル");
        }

        /// <summary> 危険区域リストアイテム追加</summary>
        /// <param name="entity">危険区域</param>
		private void AddDzoneItem(LayerShapeEntity entity)
        {
            // Each row shows the file path, and its Tag holds the entity for ReflectDzone and
            // DzoneLayer2Entity.
            var item = new ListViewItem(entity.FilePath);
            item.Tag = entity;
            lstDzoneFiles.Items.Add(item);
        }

        /// <summary> 危険区域リストアイテム削除</summary>
		private void DeleteDzoneItem()
        {
            foreach (ListViewItem item in lstDzoneFiles.SelectedItems)
            {
                lstDzoneFiles.Items.Remove(item);
            }
        }

        /// <summary> 危険区域レイヤ設定 </summary>
        /// <param name="entity">危険区域レイヤ</param>
		private void SetDzoneLayer(LayerDzoneEntity entity)
        {
            // A null layer leaves the controls and map untouched.
            if (entity == null)
                return;

            nudDzoneOpacity.Value = entity.Opacity;

            // The combo is set to the display name of the stored kind, so the saved Kind must
            // match exactly one entry in DzoneKinds.
            cbDzoneKind.Text = DzoneKinds.Single(d => d.Kind == entity.Kind).DisplayName;
            // Stored files are appended to whatever rows the list already holds, then all rows are
            // drawn.
            foreach (var item in entity.ShapeDzones)
            {
                AddDzoneItem(item);
            }
            ReflectDzoneLayer();
        }

        /// <summary> 危険区域レイヤ反映</summary>
		private void ReflectDzoneLayer()
        {
            // All danger zone drawings are removed first, then each listed file is redrawn in list
            // order.
            browserCtrl.ClearDzone();
            foreach (ListViewItem dzoneItem in lstDzoneFiles.Items)
            {
                ReflectDzone(dzoneItem.Tag as LayerShapeEntity);
            }
        }

        /// <summary> 危険区域 反映</summary>
        /// <param name="entity">危険区域</param>
		private void ReflectDzone(LayerShapeEntity entity)
        {
            // Shapefile metadata, including the attribute fields and centre point, is read using
            // DbfEnc.
            var shape = ShapeLib.ShapeInfo.GetShapeInfo(entity.FilePath, DbfEnc);
            // For example, an entity with Id 5 is drawn as layer "dzone_5".
            var dzoneLayerName = string.Format("{0}_{1}", "dzone", entity.Id);
            // The attribute to colour by is chosen from the file's fields using the selected
            // kind's property name; an empty result means the file has no suitable field and is
            // skipped without drawing.
            var dzonePropName = SelectPropertyName(DzoneKinds.Single(d => d.DisplayName == cbDzoneKind.Text).PropertyName, shape.Fields);

            if (string.IsNullOrEmpty(dzonePropName))
                return;

            // A null conversion result also skips the file.
            var propStr = ShapeToGeojson(entity.FilePath, "dzone", dzonePropName);
            if (propStr == null)
                return;

            var dzoneCoord = new CoordinateEntity
            {
                Lon = shape.CenterLon,
                Lat = shape.CenterLat
            };
            // The layer is drawn centred on the shapefile's centre, with dzoneColors and the
            // current opacity; the project layer is then rebuilt from the list.
            browserCtrl.DrawDzone(dzoneLayerName, propStr, dzonePropName, 30, dzoneCoord, dzoneColors, nudDzoneOpacity.Value);
            ProjMngr.Project.LayerDzone = DzoneLayer2Entity();
        }

        /// <summary> 危険区域 クリア </summary>
		private void ClearDzoneLayer()
        {
            browserCtrl.ClearDzone();
            // Opacity goes back to 100 and the file list is emptied.
            nudDzoneOpacity.Value = 100;
            lstDzoneFiles.Items.Clear();

            // The project is only written when it and its danger zone layer exist.
            if (ProjMngr.Project != null && ProjMngr.Project.LayerDzone != null)
            {
                ProjMngr.Project.LayerDzone = DzoneLayer2Entity();
            }
        }

        /// <summary> 危険区域レイヤエンティティ構築</summary>
        /// <returns>危険区域レイヤエンティティ</returns>
		private LayerDzoneEntity DzoneLayer2Entity()
        {
            // The kind comes from the combo text, so it must match exactly one display name in
            // DzoneKinds.
            var kind = DzoneKinds.Single(d => d.DisplayName == cbDzoneKind.Text);
            var entity = new LayerDzoneEntity()
            {
                Opacity = nudDzoneOpacity.Value,
                Kind = kind.Kind
            };

            // Files are stored in list order, with the Tag entities taken as they are.
            foreach (ListViewItem item in lstDzoneFiles.Items)
            {
                entity.ShapeDzones.Add(item.Tag as LayerShapeEntity);
            }

            return entity;
        }

        #endregion

        #endregion

        #region 避難域ハッチングのロジック
        #region イベントハンドラ

        /// <summary> リスト選択変更時処理</summary>
        private void lstHatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Delete and unselect are enabled whenever a row is selected; SelectHatch is
                // called in every case.
                if (lstHatchList.SelectedItems.Count > 0)
                {
                    btnDeleteHatch.Enabled = true;
                    btnUnselectHatch.Enabled = true;
                }

                SelectHatch();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary> 削除ボタン押下時処理</summary>
        private void btnDeleteHatch_Click(object sender, EventArgs e)
        {
            try
            {
                // After deleting, UnselectHatch clears both the list and browser selection and
                // disables the row buttons.
                DeleteHatch();
                UnselectHatch();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary> 選択解除ボタン押下時処理</summary>
        private void btnUnselect_Click(object sender, EventArgs e)
        {
            try
            {
                UnselectHatch();
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary> ハッチングボタン押下時処理</summary>
        private void btnHatch_Click(object sender, EventArgs e)
        {
            try
            {
                // Any selection is cleared before the browser enters hatch mode; the hatch button
                // stays disabled until InitHatch enables it again.
                UnselectHatch();
                browserCtrl.SetHatchMode(true);
                btnHatch.Enabled = false;
            }
            catch (Exception ex)
            {
                LogWriter.Log.Write(LoggerLib.LogLevel.Error, Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }
        #endregion

        #region 避難域ハッチング設定

        /// <summary> 避難域ハッチング設定</summary>
        private void SetHatchLayer()
        {
            lstHatchList.Items.Clear();
            // Each stored hatch is listed and drawn on the map in project order.
            foreach (var hatch in ProjMngr.Project.LayerHatch)
            {
                AddHatchList(hatch);
                browserCtrl.AddHatch(hatch.Hatch);
            }
        }

        /// <summary>ハッチングリストへの追加 </summary>
        private void AddHatchList(LayerHatchEntity hatch)
        {
            // The row text lists each point as "lon,lat", separated by spaces; for example, points
            // (139.7, 35.6) and (139.8, 35.7) give "139.7,35.6 139.8,35.7".
            var item = new ListViewItem(string.Join(" ", hatch.Hatch.Select(c => string.Format("{0},{1}", c.Lon, c.Lat))));
            item.Tag = hatch;

            lstHatchList.Items.Add(item);
        }

        /// <summary> 避難域ハッチング設定初期化</summary>
		private void InitHatch()
        {
            // Starts with hatching available and the row buttons disabled until a row is selected.
            btnHatch.Enabled = true;
            btnDeleteHatch.Enabled = false;
            btnUnselectHatch.Enabled = false;
        }

        /// <summary> 選択解除</summary>
        private void UnselectHatch()
        {
            btnDeleteHatch.Enabled = false;
            btnUnselectHatch.Enabled = false;
            // Clears the selection in both the list and the browser, so they stay in step.
            lstHatchList.SelectedItems.Clear();
            browserCtrl.UnselectHatch();
        }

        /// <summary> ハッチング追加</summary>
        private void AddHatch()
        {
            // The entity is built from the form's hatchedCoordinates field, then listed and added
            // to the project.
            var entity = new LayerHatchEntity()
            {
                Hatch = hatchedCoordinates
            };

            AddHatchList(entity);
            ProjMngr.Project.LayerHatch.Add(entity);
        }
        #endregion
        #endregion 

    }
}
