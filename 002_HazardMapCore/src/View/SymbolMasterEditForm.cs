/*
 * Lets the user edit a project's list of symbol types in a list view and save it back. Init fills
 * the list from the project's symbol manager, and each row's Tag holds its type entity. Add,
 * EditStart/EditConfirm and Delete change only the list rows and the image list, which is keyed by
 * type id. Nothing is written until OK is confirmed: Apply then copies icon files for types whose
 * IconPath is empty, replaces the master's type list with the rows in list order, and saves the
 * master file. EditStart must come before EditConfirm, and the list and OK stay disabled between
 * the two calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HazardMapCore.Entity.Config;
using HazardMapCore.Entity.Master;
using HazardMapCore.Manager;
using HazardMapCore.Utility;
using LoggerLib;

namespace HazardMapCore.View
{
    /// <summary>
    /// シンボルマスターの編集フォームです。
    /// </summary>
    public partial class SymbolMasterEditForm : BaseForm
    {
        #region メンバ

        /// <summary>
        /// Supplies the symbol manager (list, images, folders, master file) and answers whether a
        /// type id is used by placed symbols.
        /// </summary>
        private ProjectManager ProjMngr;

        /// <summary>
        /// Holds the image list created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;
        private Button btnCancel;
        private Button btnOK;
        private Button btnDeleteSymbolMaster;
        private Button btnEditSymbolMaster;
        private Button btnAddSymbolMaster;
        private ListView lstSymbolMaster;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ImageList imageList1;
        private Label lblIcon;
        private TextBox txtType;
        private Label lblType;
        private ComboBox cbFontName;
        private Label lblFontName;
        private NumericUpDown nudFontSize;
        private Label lblFontSize;
        private Label lblFontColor;
        private HazardMapCore.View.Panel.FileSelectPanel pnlIcon;
        private System.Windows.Forms.Panel pnlFontColor;
        private Button btnColorRef;
        private Button btnConfirmSymbolMaster;
        private Label lblFontSizeUnit;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="proj">プロジェクトマネージャ</param>
        public SymbolMasterEditForm(ProjectManager proj)
        {
            this.InitializeComponent();
            this.ProjMngr = proj;

            // Init reads ProjMngr, so it must run after the field is assigned.
            this.Init();
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// [追加]ボタンが押下された時に発生
        /// </summary>
        private void btnAddSymbolMaster_Click(object sender, EventArgs e)
        {
            // Any exception is logged with the method name and shown, and the form stays open; the
            // other button and list handlers below follow the same pattern.
            try
            {
                this.Add();
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// [編集]ボタンが押下された時に発生
        /// </summary>
        private void btnEditSymbolMaster_Click(object sender, EventArgs e)
        {
            try
            {
                this.EditStart();
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// [確定]ボタンが押下された時に発生
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                this.EditConfirm();
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// [削除]ボタンが押下された時に発生
        /// </summary>
        private void btnDeleteSymbolMaster_Click(object sender, EventArgs e)
        {
            try
            {
                this.Delete();
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// [OK]ボタンが押下された時に発生
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Answering No returns before Apply, so nothing is saved and the form stays open.
                if(MessageBox.Show("シンボルマスターを保存し、再描画します。\nよろしいですか？", "ハザードマップ作成支援ツール", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // Apply saves before the result is set, so if it throws, Close is skipped and
                // DialogResult keeps the Cancel set in Init.
                this.Apply();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// [キャンセル]ボタンが押下された時に発生
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// [...]ボタンが押下された時に発生
        /// </summary>
        private void btnColorRef_Click(object sender, EventArgs e)
        {
            try
            {
                var dialog = new ColorDialog();

                // The dialog opens on the current swatch colour, and the swatch panel's BackColor
                // is where the chosen font colour is kept.
                dialog.Color = this.pnlFontColor.BackColor;

                if(dialog.ShowDialog() == DialogResult.OK)
                {
                    this.pnlFontColor.BackColor = dialog.Color;
                }
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// 選択アイテムが変更された時に発生
        /// </summary>
        private void lstSymbolMaster_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When the selection moves to another row, the event can fire first with nothing
                // selected, which briefly disables Edit and Delete until the new row is reported.
                if(this.lstSymbolMaster.SelectedItems.Count > 0)
                {
                    this.SetEnabled(true);
                    var entity = this.lstSymbolMaster.SelectedItems[0].Tag as SymbolTypeEntity;
                    // Selecting a row loads it into the input controls, so Add starts from a copy
                    // of that type.
                    this.SetControls(entity);
                }
                else
                {
                    this.SetEnabled(false);
                }
            }
            catch(Exception ex)
            {
                LogWriter.Log.Write(LogLevel.Error, HazardMapCore.Utility.Util.GetCurrentMethodFullName(), ex);
                ShowErrorMessage("エラーが発生しました。", ex);
            }
        }

        /// <summary>
        /// テキスト変更時に発生
        /// </summary>
        private void txtType_TextChanged(object sender, EventArgs e)
        {
            // The handler is detached while it trims the text, because setting Text inside the
            // loop would otherwise call it again recursively; it is attached again at the end.
            this.txtType.TextChanged -= new EventHandler(this.txtType_TextChanged);

            // The limit is in bytes of code page 932, not characters. An ASCII letter counts one
            // byte and a kanji two, so ten kanji already reach 20 bytes.
            int byteCount = Encoding.GetEncoding(932).GetByteCount(txtType.Text);
            while(byteCount > 20)
            {
                // Each pass removes the character just before the caret, which is usually the one
                // just typed. With the caret at 0, the first character is removed instead.
                // Example: adding an eleventh kanji at the end gives 22 bytes, and one pass
                // removes it.
                int selectStart = txtType.SelectionStart - 1;
                if(selectStart < 0)
                {
                    selectStart = 0;
                }
                txtType.Text = txtType.Text.Remove(selectStart, 1);
                txtType.SelectionStart = selectStart;
                byteCount = Encoding.GetEncoding(932).GetByteCount(txtType.Text);
            }

            this.txtType.TextChanged += new EventHandler(this.txtType_TextChanged);
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// Disposeメソッドです。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合true</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 初期化します。
        /// </summary>
        protected void Init()
        {
            // Starts as Cancel; only btnOK_Click changes it to OK, so every other way of closing
            // reports Cancel.
            this.DialogResult = DialogResult.Cancel;

            this.SetEnabled(false);

            // The Confirm button sits at the same place as Edit and is shown only in edit mode.
            this.btnConfirmSymbolMaster.Visible = false;

            // With a configured filter of, for example, "*.png;*.bmp", the dialog filter becomes
            // "label(*.png;*.bmp)|*.png;*.bmp", so the same pattern is both shown and applied.
            this.pnlIcon.Filter = string.Format("シンボル画像({0})|{0}", HazardMapConfigEntity.Config.SymbolMaster.SymbolImageFilter);

            this.cbFontName.Items.Clear();
            this.cbFontName.Items.AddRange(HazardMapConfigEntity.Config.SymbolMaster.Fonts.ToArray());
            // SelectedIndex is set only when fonts exist, because setting index 0 on an empty
            // combo box throws.
            if(this.cbFontName.Items.Count > 0)
            {
                this.cbFontName.SelectedIndex = 0;
            }

            this.pnlFontColor.BackColor = Color.Black;

            this.lstSymbolMaster.Items.Clear();

            // Runs last, after the list is cleared and the defaults are set, so a first row it
            // selects overwrites those defaults.
            this.SetSymbolMaster();
        }

        /// <summary>
        /// 入力値検証を行います。
        /// </summary>
        /// <returns>true：OK, false：NG</returns>
        protected bool ValidateInput()
        {
            // Checks run in order and stop at the first failure, so the user sees only one message
            // at a time.
            if(string.IsNullOrEmpty(this.pnlIcon.Value))
            {
                this.ShowValidateError("アイコンファイルパスを入力してください。");
                return false;
            }

            if(!File.Exists(this.pnlIcon.Value))
            {
                this.ShowValidateError("アイコンファイルパスは存在するファイルパスを入力してください。");
                return false;
            }

            if(!this.IsAllowExtension(Path.GetExtension(this.pnlIcon.Value)))
            {
                this.ShowValidateError(string.Format("アイコンファイルは以下のいずれかを指定してください。\n[{0}]", HazardMapConfigEntity.Config.SymbolMaster.SymbolImageFilter));
                return false;
            }

            if(string.IsNullOrEmpty(this.txtType.Text))
            {
                this.ShowValidateError("種別を入力してください。");
                return false;
            }

            // The type name must be unique, compared with ordinal, case-sensitive ==. In edit mode
            // (Confirm visible) the selected row is skipped, so a type can keep its own name. When
            // adding, every row is compared.
            foreach(ListViewItem item in this.lstSymbolMaster.Items)
            {
                var entity = item.Tag as SymbolTypeEntity;

                if(!this.btnConfirmSymbolMaster.Visible || !item.Selected)
                {
                    if(this.txtType.Text == entity.Type)
                    {
                        this.ShowValidateError("指定の種別は既に登録されています。");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 拡張子が取込み許可されているか判断します。
        /// </summary>
        /// <param name="ext">拡張子</param>
        /// <returns>true:許可済, false:未許可</returns>
        protected bool IsAllowExtension(string ext)
        {
            // Each filter entry is reduced to its extension, so "*.png;*.bmp" gives ".png" and
            // ".bmp"; case is ignored as Windows file names do, so ".PNG" matches ".png".
            return HazardMapConfigEntity.Config.SymbolMaster.SymbolImageFilter.Split(';').Select<string, string>(f => Path.GetExtension(f)).Contains<string>(ext, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 検証エラーメッセージを表示します。
        /// </summary>
        /// <param name="msg">検証エラーメッセージ</param>
        protected void ShowValidateError(string msg)
        {
            // The message has no owner window and uses the form title as caption.
            MessageBox.Show(msg, this.Text);
        }

        /// <summary>
        /// コントロールをエンティティに変換します。
        /// </summary>
        /// <returns>エンティティ</returns>
        protected SymbolTypeEntity Controls2Entity()
        {
            // Sets no IconPath. GetIconPath and Apply treat an empty IconPath as an icon that
            // still has to be imported from SourceIconPath.
            return new SymbolTypeEntity()
            {
                SourceIconPath = this.pnlIcon.Value,
                Type = this.txtType.Text,
                Font = new FontEntity()
                {
                    Name = this.cbFontName.Text,
                    Size = (int)this.nudFontSize.Value,
                    ForeColor = this.pnlFontColor.BackColor
                }
            };
        }

        /// <summary>
        /// コントロールに値を設定します。
        /// </summary>
        /// <param name="entity">種別エンティティ</param>
        protected void SetControls(SymbolTypeEntity entity)
        {
            this.pnlIcon.Value = this.GetIconPath(entity);
            this.txtType.Text = entity.Type;
            // A font name not in the configured list is replaced by the first listed font, so the
            // combo box never shows a name it cannot offer.
            if(HazardMapConfigEntity.Config.SymbolMaster.Fonts.Contains(entity.Font.Name))
            {
                this.cbFontName.Text = entity.Font.Name;
            }
            else if(this.cbFontName.Items.Count > 0)
            {
                this.cbFontName.SelectedIndex = 0;
            }
            // NumericUpDown throws if the size lies outside its range (minimum 6 in the designer);
            // the calling handler catches it and shows the error.
            this.nudFontSize.Value = entity.Font.Size;
            this.pnlFontColor.BackColor = entity.Font.ForeColor;
        }

        /// <summary>
        /// 種別エンティティをリストビューアイテムに変換します。
        /// </summary>
        /// <param name="entity">種別エンティティ</param>
        /// <returns>リストビューアイテム</returns>
        protected ListViewItem Entity2ListViewItem(SymbolTypeEntity entity)
        {
            // The first column has no text and only shows the icon found under the id key. The
            // whole row is drawn in the type's font colour.
            return new ListViewItem(new string[] { string.Empty, entity.Type, this.GetDisplayFontValue(entity.Font) }) { ForeColor = entity.Font.ForeColor, ImageKey = entity.SymbolTypeId.ToString(), Tag = entity };
        }

        /// <summary>
        /// リストビューアイテムを設定します。
        /// </summary>
        /// <param name="entity">種別エンティティ</param>
        /// <param name="item">リストビューアイテム</param>
        protected void SetListViewItem(SymbolTypeEntity entity, ListViewItem item)
        {
            // The key comes from the id of the entity being passed in, which EditConfirm has
            // already set to the id of the item's type.
            item.ImageKey = entity.SymbolTypeId.ToString();
            item.SubItems[1].Text = entity.Type;
            item.SubItems[2].Text = this.GetDisplayFontValue(entity.Font);
            item.ForeColor = entity.Font.ForeColor;
            // The edited entity takes over the id of the entity it replaces; this keeps the placed
            // symbols that refer to the id pointing at the same type.
            entity.SymbolTypeId = (item.Tag as SymbolTypeEntity).SymbolTypeId;
            item.Tag = entity;
        }

        /// <summary>
        /// フォントの表示値を取得します。
        /// </summary>
        /// <param name="entity">フォントエンティティ</param>
        /// <returns>フォントの表示値</returns>
        protected string GetDisplayFontValue(FontEntity entity)
        {
            // Example: Name "serif" and Size 16 give "serif,16px".
            return string.Format("{0},{1}px", entity.Name, entity.Size);
        }

        /// <summary>
        /// イメージリストに追加します。
        /// </summary>
        /// <param name="entity">種別エンティティ</param>
        protected void AddImageList(SymbolTypeEntity entity)
        {
            // Any image already under this id is removed first, so a lookup by the key finds the
            // new icon, for instance after an edit.
            Image image = Util.LoadImage(this.GetIconPath(entity));
            if(this.lstSymbolMaster.SmallImageList.Images.ContainsKey(entity.SymbolTypeId.ToString()))
            {
                this.lstSymbolMaster.SmallImageList.Images.RemoveByKey(entity.SymbolTypeId.ToString());
            }
            this.lstSymbolMaster.SmallImageList.Images.Add(entity.SymbolTypeId.ToString(), image);
        }

        /// <summary>
        /// アイコンファイルパスを取得します。
        /// </summary>
        /// <param name="entity">種別エンティティ</param>
        /// <returns>アイコンファイルパス</returns>
        protected string GetIconPath(SymbolTypeEntity entity)
        {
            // Types added or edited in this session have no IconPath yet, so their preview comes
            // from the chosen source file. Saved types use the copy the symbol manager keeps in
            // the project folder for their id.
            if(string.IsNullOrEmpty(entity.IconPath))
            {
                return entity.SourceIconPath;
            }
            else
            {
                return ProjMngr.SymMngr.GetSymbolImageFilePath(entity.SymbolTypeId, ProjMngr.ProjectFolder);
            }
        }

        /// <summary>
        /// 各種ボタンを活性化、不活性化します。
        /// </summary>
        /// <param name="enable">false:不活性化, true:活性化</param>
        protected void SetEnabled(bool enable)
        {
            // Only Edit and Delete depend on a selection; Add stays available.
            this.btnEditSymbolMaster.Enabled = enable;
            this.btnDeleteSymbolMaster.Enabled = enable;

        }

        /// <summary>
        /// システムに影響を与えないId値を払い出します。
        /// </summary>
        /// <returns>システムに影響を与えないId値</returns>
        protected long GetNewId()
        {
            // Ticks count 100-nanosecond steps since year 1, so the value is far above 10000 and
            // Delete never treats an added type as reserved.
            return DateTime.Now.Ticks;
        }

        /// <summary>
        /// シンボルマスターのデータをフォーム上に表示します。
        /// </summary>
        protected void SetSymbolMaster()
        {
            // The list switches to the symbol manager's image list, whose keys are the id strings
            // that Entity2ListViewItem uses as ImageKey.
            this.lstSymbolMaster.SmallImageList = ProjMngr.SymMngr.GetImageList();
            foreach(SymbolTypeEntity entity in ProjMngr.SymMngr.SymbolMaster.SymbolTypes)
            {
                var item = this.Entity2ListViewItem(entity);
                this.lstSymbolMaster.Items.Add(item);
            }
            if(this.lstSymbolMaster.Items.Count > 0)
            {
                // Selecting the first row raises SelectedIndexChanged, which enables Edit and
                // Delete and loads that type into the controls.
                this.lstSymbolMaster.Items[0].Selected = true;
            }
            this.lstSymbolMaster.Select();
        }

        /// <summary>
        /// 入力値に従って種別を追加します。
        /// </summary>
        protected void Add()
        {
            if(!this.ValidateInput())
            {
                return;
            }

            var entity = this.Controls2Entity();
            // The id is assigned before AddImageList and Entity2ListViewItem, because both use it
            // as the image key.
            entity.SymbolTypeId = this.GetNewId();

            // The image is added before the row, so the row's ImageKey already resolves when it is
            // shown.
            this.AddImageList(entity);

            var item = this.Entity2ListViewItem(entity);
            this.lstSymbolMaster.Items.Add(item);
        }

        /// <summary>
        /// 種別の編集を開始します。
        /// </summary>
        protected void EditStart()
        {
            if(this.lstSymbolMaster.Items.Count == 0)
            {
                return;
            }

            // Reads the first selected row; Edit is enabled only while SelectedIndexChanged sees a
            // selection.
            var entity = this.lstSymbolMaster.SelectedItems[0].Tag as SymbolTypeEntity;

            // A type that placed symbols use may still be edited, but only after the user agrees
            // that those symbols will change.
            if(ProjMngr.ExistType(entity.SymbolTypeId))
            {
                if(MessageBox.Show("指定の種別は使用されています。\n配置済のシンボルが更新されますがよろしいですか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Edit mode disables the list, so the selection cannot move before EditConfirm reads
            // the same row back.
            this.SetEditMode(true);
            this.SetControls(entity);
        }

        /// <summary>
        /// 入力値に従って種別を更新します。
        /// </summary>
        protected void EditConfirm()
        {
            if(!this.ValidateInput())
            {
                return;
            }

            // IconPath is left empty, so Apply imports the chosen file again for the edited type
            // even if it was not changed. The fresh entity takes the edited type's id first, so
            // its image is keyed under that id.
            var entity = this.Controls2Entity();
            var item = this.lstSymbolMaster.SelectedItems[0];
            entity.SymbolTypeId = (item.Tag as SymbolTypeEntity).SymbolTypeId;

            this.AddImageList(entity);

            SetListViewItem(entity, item);
            this.SetEditMode(false);
        }

        /// <summary>
        /// 編集ボタン及び確定ボタンの表示状態に変更します。
        /// </summary>
        /// <param name="isEditing">true:編集中, false:編集中でない</param>
        protected void SetEditMode(bool isEditing)
        {
            // Add, Delete and OK stay off while an edit is open, so a half-finished edit can
            // neither be saved nor overlap another change.
            this.btnAddSymbolMaster.Enabled = !isEditing;
            this.btnDeleteSymbolMaster.Enabled = !isEditing;
            this.btnOK.Enabled = !isEditing;
            this.btnEditSymbolMaster.Visible = !isEditing;
            this.lstSymbolMaster.Enabled = !isEditing;
            this.btnConfirmSymbolMaster.Visible = isEditing;
        }

        /// <summary>
        /// 種別を削除します。
        /// </summary>
        protected void Delete()
        {
            if(this.lstSymbolMaster.SelectedItems.Count == 0)
            {
                return;
            }

            var item = this.lstSymbolMaster.SelectedItems[0];
            var entity = item.Tag as SymbolTypeEntity;

            // Ids of 10000 or less are refused as system-reserved types.
            if(entity.SymbolTypeId <= 10000)
            {
                this.ShowValidateError("指定の種別はシステムで予約されているため削除できません。");
                return;
            }

            // A type that placed symbols still use cannot be removed.
            if(ProjMngr.ExistType(entity.SymbolTypeId))
            {
                this.ShowValidateError("指定の種別は配置されているため削除できません。");
                return;
            }

            var index = item.Index;

            // Only the list row goes away; the master file changes when OK runs Apply.
            this.lstSymbolMaster.Items.RemoveAt(index);
        }

        /// <summary>
        /// 種別を設定します。
        /// </summary>
        private void Apply()
        {
            var entities = this.GetEntities();

            foreach(var entity in entities)
            {
                // Only types with an empty IconPath (added or edited since the form opened) get
                // their file copied; saved types keep their existing icon.
                if(string.IsNullOrEmpty(entity.IconPath))
                {
                    entity.IconPath = this.ImportIcon(entity.SourceIconPath, ProjMngr.SymMngr.SymbolMasterImageFolder);
                }
            }
            // The saved list is exactly the rows in display order, so deleted rows drop out and
            // edited rows replace their old entities.
            ProjMngr.SymMngr.SymbolMaster.SymbolTypes = entities;
            ProjMngr.SymMngr.SymbolMaster.Save(ProjMngr.SymMngr.SymbolMasterFile);
        }

        /// <summary>
        /// コントロールに設定された種別を取得します。
        /// </summary>
        /// <returns>設定された種別</returns>
        private List<SymbolTypeEntity> GetEntities()
        {
            // Tags are collected as they are, so changes Apply makes to these entities also affect
            // the rows' entities.
            List <SymbolTypeEntity> list = new List<SymbolTypeEntity>();

            foreach(ListViewItem item in this.lstSymbolMaster.Items)
            {
                list.Add(item.Tag as SymbolTypeEntity);
            }

            return list;
        }

        /// <summary>
        /// アイコン画像を取込みます。
        /// </summary>
        /// <param name="sourceFilePath">元ファイルパス</param>
        /// <param name="destFolderPath">先フォルダパス</param>
        /// <returns>ファイル名</returns>
        private string ImportIcon(string sourceFilePath, string destFolderPath)
        {
            string ext = Path.GetExtension(sourceFilePath);
            string dest = Path.GetFileNameWithoutExtension(sourceFilePath);

            int i = 0;
            string fileName = string.Empty;
            // Tries the plain name first, then adds a counter until a free name is found. Example:
            // if "flag.png" exists, it tries "flag_1.png", then "flag_2.png", and so on.
            while(true)
            {
                if(i == 0)
                {
                    fileName = dest + ext;
                }
                else
                {
                    fileName = string.Format("{0}_{1}{2}", dest, i, ext);
                }

                string destFilePath = Path.Combine(destFolderPath, fileName);

                if(!File.Exists(destFilePath))
                {
                    // Existing files are never overwritten, because File.Copy runs only after the
                    // name is checked as unused.
                    File.Copy(sourceFilePath, destFilePath);
                    break;
                }
                i++;
            }

            // Returns only the file name, not the full path; Apply stores it as IconPath.
            return fileName;
        }

        #endregion
    }
}
