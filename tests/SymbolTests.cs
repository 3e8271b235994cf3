/*
 * Tests symbol import and export, designated-format CSV import, editing symbols on the symbol tab,
 * map clicks and the symbol master editor. OpenNewProject creates project 河川A and shows it on a
 * new MainForm. ImportCsv writes the given lines, invokes a ProjectManager importer by name and
 * hands its result to ReflectImportResult, returning the dialog texts. Describe flattens a symbol
 * into one string so whole symbol lists compare directly. PageCalls captures what the map page is
 * told to add, edit, delete or centre.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HazardMapCore.Common;
using HazardMapCore.Entity.Project;
using HazardMapCore.Manager;
using HazardMapCore.Map;
using HazardMapCore.View;
using Xunit;
using static HazardMapCore.Tests.TestEnvironment;

namespace HazardMapCore.Tests
{
    /// <summary>
    /// シンボルのインポート・エクスポート、指定様式CSVのインポート、シンボルレイヤの編集と地図クリック、シンボルマスター編集
    /// </summary>
    public class SymbolTests
    {
        /// <summary>
        /// Header of the tool's own symbol CSV: name, type, floor count, longitude, latitude, then
        /// an optional name position.
        /// </summary>
        private const string Header = "名称,種別,階数,経度,緯度,名称経度,名称緯度";
        /// <summary>
        /// Header of the designated shelter list; here latitude comes before longitude, the reverse
        /// of Header.
        /// </summary>
        private const string Hinansyo = "No,名称,住所,連絡先,重複,法,収容,緯度,経度";

        [Fact]
        public void ImportReplacesSymbolsAndDrawsThem()
        {
            using (var form = OpenNewProject(out var proj))
            {
                // A first import seeds one symbol with id 1, so the next import must delete it
                // from the map.
                ImportCsv(form, "ImportOriginalSymbol", Header, "旧公民館,避難所,1,139,35");

                List<string> dialogs = null;
                var calls = PageCalls(() => dialogs = ImportCsv(form, "ImportOriginalSymbol",
                    Header, "第一小学校,避難所,2,139.1,35.1,139.2,35.2", "中央広場,避難場所,0,139.3,35.3"));

                Assert.Contains("インポートが完了しました。", dialogs.Single());
                // When the name position is omitted it defaults to the symbol's own position, as
                // 中央広場 shows with 139.3,35.3 twice. 避難所 maps to type 124 and 避難場所 to 224.
                Assert.Equal(new[] { "第一小学校:124:2:139.1,35.1:139.2,35.2", "中央広場:224:0:139.3,35.3:139.3,35.3" }, proj.Project.LayerSymbol.Select(Describe));
                Assert.Contains("deleteSymbol(1)", calls);
                var adds = calls.Where(c => c.StartsWith("addSymbol(")).ToList();
                // The map label adds the floor as (2階), and the class is s plus the type id. With
                // floor 0 the label is the bare name. Assert.Collection also fixes the add order
                // to the row order.
                Assert.Collection(adds, a => Assert.Contains("'第一小学校 (2階)', 's124', 139.1, 35.1, 139.2, 35.2)", a),
                    a => Assert.Contains("Hinanbasyo.png', '中央広場', 's224'", a));
                Assert.Equal(2, Get<ListView>(form, "lstSymbolList").Items.Count);
            }
        }

        [Fact]
        public void ImportReportsBadRowsByLineAndKeepsSymbols()
        {
            using (var form = OpenNewProject(out var proj))
            {
                ImportCsv(form, "ImportOriginalSymbol", Header, "旧公民館,避難所,1,139,35");

                List<string> dialogs = null;
                var calls = PageCalls(() => dialogs = ImportCsv(form, "ImportOriginalSymbol", Header,
                    "体育館A,体育館,1,139,35", "", "公民館,避難所,1,139,35", "公民館,避難場所,1,139.1,35.1", "港,避難所,1,170,35", "駅,避難所,1,139,35,139,61"));

                var text = dialogs.Single();
                Assert.Contains("2行目 - 種別: 体育館 は存在しません。", text);
                Assert.Contains("5行目 - 名称: 公民館 は重複しています。", text);
                Assert.Contains("6行目 - シンボル経度には 110 ～ 160 を入力してください。", text);
                Assert.Contains("7行目 - 名称緯度には 10 ～ 60 を入力してください。", text);
                Assert.DoesNotContain("4行目", text);
                // Any row error rejects the whole file: nothing is deleted or added, and the
                // earlier symbol stays.
                Assert.DoesNotContain(calls, c => c.StartsWith("addSymbol(") || c.StartsWith("deleteSymbol("));
                Assert.Equal(new[] { "旧公民館:124:1:139,35:139,35" }, proj.Project.LayerSymbol.Select(Describe));
            }
        }

        [Fact]
        public void ExportedCsvImportsBackToSameSymbols()
        {
            using (var form = OpenNewProject(out var proj))
            {
                // Eight decimal places and a separate name position check that the export keeps
                // full precision and both positions.
                ImportCsv(form, "ImportOriginalSymbol", Header, "第一小学校,避難所,3,139.12345678,35.87654321,139.2,35.2", "中央広場,避難場所,0,139.3,35.3");
                var before = proj.Project.LayerSymbol.Select(Describe).ToList();
                var path = Path.Combine(Constant.AppRootFolder, "out", "symbols.csv");

                // Exporting in SymbolAndName mode must yield a file that imports back in Header's
                // format to the same symbols.
                proj.ExportSymbol(path, OutputMode.SymbolAndName);
                var dialogs = ImportCsv(form, "ImportOriginalSymbol", File.ReadAllLines(path, Encoding.GetEncoding(932)));

                Assert.Contains("インポートが完了しました。", dialogs.Single());
                Assert.Equal(before, proj.Project.LayerSymbol.Select(Describe));
            }
        }

        [Fact]
        public void DesignatedCsvReplacesOnlyItsReservedType()
        {
            using (var form = OpenNewProject(out var proj))
            {
                ImportCsv(form, "ImportOriginalSymbol", Header, "旧避難所,避難所,2,139,35", "旧広場,避難場所,0,139.5,35.5");

                // The shelter list replaces only type 124 symbols and the open-space list only
                // type 224. Each designated row imports with floor 1 and the name placed on the
                // symbol itself.
                ImportCsv(form, "ImportHinansyoSymbol", Hinansyo,
                    "1,第一小学校,本町1,000,○,○,300,35.1,139.1", "2,第二小学校,本町2,000,,○,200,35.2,139.2");
                // This header puts hazard columns between contact and the duplicate flag; latitude
                // and longitude still come last.
                var dialogs = ImportCsv(form, "ImportHinanbasyoSymbol", "No,名称,住所,連絡先,洪水,崖崩れ,高潮,地震,津波,火災,内水,火山,重複,収容,緯度,経度",
                    "1,河川敷公園,川町1,000,○,,,○,,,,,,500,35.3,139.3");

                Assert.Contains("インポートが完了しました。", dialogs.Single());
                Assert.Equal(new[] { "第一小学校:124:1:139.1,35.1:139.1,35.1", "第二小学校:124:1:139.2,35.2:139.2,35.2", "河川敷公園:224:1:139.3,35.3:139.3,35.3" },
                    proj.Project.LayerSymbol.Select(Describe));
            }
        }

        [Fact]
        public void DesignatedCsvRefusesNameOfKeptSymbolAndBadRows()
        {
            using (var form = OpenNewProject(out var proj))
            {
                ImportCsv(form, "ImportOriginalSymbol", Header, "中央広場,避難場所,0,139.5,35.5");

                var clash = ImportCsv(form, "ImportHinansyoSymbol", Hinansyo,
                    "1,第一小学校,本町1,000,○,○,300,35.1,139.1", "", "2,中央広場,本町2,000,,○,200,35.2,139.2").Single();
                var bad = ImportCsv(form, "ImportHinansyoSymbol", Hinansyo,
                    "1,第一小学校,本町1,000,○,○,300,35.1", "2,,本町2,000,,○,200,35.2,139.2").Single();

                Assert.Contains("4行目 - 名称: 中央広場 は重複しています。", clash);
                Assert.Contains("2行目 - 2列目:名称、8列目:緯度、9列目:経度 を入力してください。", bad);
                Assert.Contains("3行目 - 名称を入力してください。", bad);
                // Neither rejected import changes the symbols.
                Assert.Equal(new[] { "中央広場:224:0:139.5,35.5:139.5,35.5" }, proj.Project.LayerSymbol.Select(Describe));
            }
        }

        [Fact]
        public void SymbolTabAddsEditsAndDeletesSymbols()
        {
            using (var form = OpenNewProject(out var proj))
            {
                var name = Get<TextBox>(form, "txtSymbolName");
                var list = Get<ListView>(form, "lstSymbolList");
                ImportCsv(form, "ImportOriginalSymbol", Header, "第一小学校,避難所,1,139,35");
                name.Text = "中央広場";
                // SymbolTypeId values are long, so 224L is needed for the selected value to match
                // by Equals.
                Get<ComboBox>(form, "cbSymbolType").SelectedValue = 224L;
                Get<NumericUpDown>(form, "nudFloorNumber").Value = 2;
                Get<NumericUpDown>(form, "nudSymbolPositionLon").Value = 139.1m;
                Get<NumericUpDown>(form, "nudSymbolPositionLat").Value = 35.1m;

                // The first add succeeds as id 2. The second, with the same name, is refused with
                // a dialog.
                var added = PageCalls(() => Click(form, "btnAddSymbol_Click"));
                var refused = Click(form, "btnAddSymbol_Click");
                // Monoのリストビューはハンドルが無いと選択を返さない
                _ = list.Handle;
                // Selecting the second list item centres the map on that symbol.
                var centred = PageCalls(() => WithDialogs(() => list.Items[1].Selected = true));
                Click(form, "btnEditSymbol_Click");
                // While editing, changing the name text already redraws the symbol through
                // editSymbol, before the edit is confirmed.
                var edited = PageCalls(() => WithDialogs(() => name.Text = "河川敷広場"));
                Click(form, "btnConfirmSymbol_Click");
                var listed = list.Items[1].Text;
                // Deleting the selected symbol removes id 2 from both the map and the project,
                // leaving the first.
                var deleted = PageCalls(() => Click(form, "btnDeleteSymbol_Click"));

                Assert.Contains(added, c => c.StartsWith("addSymbol(2, ") && c.Contains("'中央広場 (2階)', 's224', 139.1, 35.1"));
                Assert.Contains("名称が重複しています。", refused.Single());
                Assert.Contains("moveToCenter(139.1, 35.1)", centred);
                Assert.Contains(edited, c => c.StartsWith("editSymbol(2, ") && c.Contains("'河川敷広場 (2階)'"));
                Assert.Equal("河川敷広場", listed);
                Assert.Contains("deleteSymbol(2)", deleted);
                Assert.Equal(new[] { "第一小学校" }, proj.Project.LayerSymbol.Select(s => s.Name));
                Assert.True(list.Enabled);
            }
        }

        [Fact]
        public void MapClickSetsSymbolPositionUnlessHatching()
        {
            using (var form = OpenNewProject(out var proj))
            {
                // callbackObj is the object the page calls back into; Pointed takes the clicked
                // position as a "lon, lat" string.
                var callback = (MapController.CallbackForJs)Get<MapController>(form, "browserCtrl").Browser.JsObjects["callbackObj"];
                var nuds = new[] { "nudSymbolPositionLon", "nudSymbolPositionLat", "nudSymbolNamePositionLon", "nudSymbolNamePositionLat" }
                    .Select(n => Get<NumericUpDown>(form, n)).ToArray();
                nuds[0].Value = 139m;
                nuds[1].Value = 35m;
                // The name sits 0.001 east and 0.001 south of the symbol. A click moves the symbol
                // and keeps that offset: 139.5 + 0.001 = 139.501 and 35.5 − 0.001 = 35.499.
                nuds[2].Value = 139.001m;
                nuds[3].Value = 34.999m;

                WithDialogs(() => callback.Pointed("139.5, 35.5"));
                var afterClick = nuds.Select(n => n.Value).ToArray();
                // After btnHatch_Click the next click must leave all four values unchanged.
                Click(form, "btnHatch_Click");
                WithDialogs(() => callback.Pointed("140, 36"));

                Assert.Equal(new[] { 139.5m, 35.5m, 139.501m, 35.499m }, afterClick);
                Assert.Equal(afterClick, nuds.Select(n => n.Value));
            }
        }

        [Fact]
        public void SymbolMasterAddsTypeSavedWithIconAndCss()
        {
            using (var form = OpenNewProject(out var proj))
            {
                var icon = WriteIcon("bousai.png");
                string editedKeys = null;

                var dialogs = WithDialogs(() => Call(form, "tsmiSymbolMaster_Click", null, EventArgs.Empty), dialog =>
                {
                    // The callback sees both the editor and any message boxes; every other dialog
                    // is answered Yes.
                    if (dialog is SymbolMasterEditForm editor)
                    {
                        // 避難所のアイコンを差し替えて確定すると、その種別のIDでアイコンが登録される
                        var list = Get<ListView>(editor, "lstSymbolMaster");
                        list.Items[0].Selected = true;
                        Call(editor, "EditStart");
                        Get<HazardMapCore.View.Panel.FileSelectPanel>(editor, "pnlIcon").Value = WriteIcon("hinanjo2.png");
                        Call(editor, "EditConfirm");
                        // The item keeps image key 124, and the image list still holds exactly 124
                        // and 224, so replacing an icon adds no key.
                        editedKeys = list.Items[0].ImageKey + ":" + string.Join(",", list.SmallImageList.Images.Keys.Cast<string>().OrderBy(k => k));

                        // A new type is added with its own icon and font colour, then OK triggers
                        // the save-and-redraw prompt.
                        Get<HazardMapCore.View.Panel.FileSelectPanel>(editor, "pnlIcon").Value = icon;
                        Get<TextBox>(editor, "txtType").Text = "防災倉庫";
                        Get<System.Windows.Forms.Panel>(editor, "pnlFontColor").BackColor = Color.FromArgb(200, 10, 20);
                        Call(editor, "Add");
                        Call(editor, "btnOK_Click", null, EventArgs.Empty);
                    }
                    else
                    {
                        dialog.DialogResult = DialogResult.Yes;
                    }
                });

                Assert.StartsWith("シンボルマスター編集:", dialogs[0]);
                Assert.Contains("シンボルマスターを保存し、再描画します。", dialogs[1]);
                Assert.Equal("124:124,224", editedKeys);
                var reopened = new ProjectManager();
                reopened.Open(proj.ProjectFile);
                var type = reopened.SymMngr.SymbolMaster.SymbolTypes.Single(t => t.Type == "防災倉庫");
                // A user-added type gets an id above the reserved range.
                Assert.True(type.SymbolTypeId > Constant.SymbolTypeId.ReservedMax);
                Assert.True(File.Exists(reopened.SymMngr.GetSymbolImageFilePath(type.SymbolTypeId, reopened.ProjectFolder)));
                var css = File.ReadAllText(Path.Combine((string)Call(form, "GetHtmlFolder"), "hazardmap.css"));
                // The font colour is written to hazardmap.css as a rule for class s plus the type
                // id, with alpha 1.
                Assert.Contains(".s" + type.SymbolTypeId + " {" + Environment.NewLine + "color: rgba(200,10,20,1);", css);
            }
        }

        [Fact]
        public void SymbolMasterValidatesTypeAndIconAndKeepsReservedTypes()
        {
            using (var form = OpenNewProject(out var proj))
            using (var editor = new SymbolMasterEditForm(proj))
            {
                var list = Get<ListView>(editor, "lstSymbolMaster");
                // As in the symbol tab test, the list view's handle is created before any item is
                // selected.
                _ = list.Handle;
                // Each input is type:icon file. They give a reserved name already in use, a GIF
                // icon, and a new type with an upper-case .PNG icon that must pass, so the
                // extension check ignores case.
                var messages = new[] { "避難所:BOUSAI.PNG", "防災倉庫:bousai.gif", "防災倉庫:BOUSAI.PNG" }.Select(input =>
                {
                    Get<HazardMapCore.View.Panel.FileSelectPanel>(editor, "pnlIcon").Value = WriteIcon(input.Split(':')[1]);
                    Get<TextBox>(editor, "txtType").Text = input.Split(':')[0];
                    return string.Join(";", WithDialogs(() => Call(editor, "Add")));
                }).ToList();
                list.Items[0].Selected = true;
                // The first item is a reserved type, so deleting it is refused.
                var reserved = WithDialogs(() => Call(editor, "Delete"));

                Assert.Contains("指定の種別は既に登録されています。", messages[0]);
                Assert.Contains("アイコンファイルは以下のいずれかを指定してください。", messages[1]);
                Assert.Equal(string.Empty, messages[2]);
                Assert.Contains("指定の種別はシステムで予約されているため削除できません。", reserved.Single());
                // Only the valid add reached the list, after the two reserved types.
                Assert.Equal(new[] { "避難所", "避難場所", "防災倉庫" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            }
        }

        // 新しい作業フォルダにプロジェクトを作り、メニューの新規作成と同じく画面に反映する
        private static MainForm OpenNewProject(out ProjectManager proj)
        {
            Start();
            var form = new MainForm();
            proj = Get<ProjectManager>(form, "ProjMngr");
            proj.CreateNew("河川A", Constant.ProjectsFolder);
            Call(form, "Reflesh", proj.ProjectFile);
            Call(form, "ShowProject");
            return form;
        }

        // CSVをShift_JISで書き、LoadCsvと同じく読んでインポートし、結果画面の文言を返す
        private static List<string> ImportCsv(MainForm form, string importer, params string[] lines)
        {
            // Every call overwrites the same import.csv.
            var path = Path.Combine(Constant.AppRootFolder, "import.csv");
            File.WriteAllLines(path, lines, Encoding.GetEncoding(932));
            var rows = File.ReadAllLines(path, Encoding.GetEncoding(932)).Select(l => (string[])Call(form, "SplitLine", l)).ToList();
            // The importer's second parameter is filled by the call. Invoke copies that value back
            // into args[1], which is then passed to ReflectImportResult.
            var args = new object[] { rows, null };
            var result = (string)typeof(ProjectManager).GetMethod(importer).Invoke(Get<ProjectManager>(form, "ProjMngr"), args);
            return WithDialogs(() => Call(form, "ReflectImportResult", result, args[1]));
        }

        private static string WriteIcon(string name)
        {
            // The icon is a blank 16×16 bitmap. Only names ending in lower-case gif are saved as
            // GIF, so BOUSAI.PNG is saved as PNG.
            var path = Path.Combine(Constant.AppRootFolder, name);
            using (var bitmap = new Bitmap(16, 16))
            {
                bitmap.Save(path, name.EndsWith("gif") ? ImageFormat.Gif : ImageFormat.Png);
            }
            return path;
        }

        private static List<string> Click(MainForm form, string handler)
        {
            return WithDialogs(() => Call(form, handler, null, EventArgs.Empty));
        }

        private static string Describe(LayerSymbolEntity s)
        {
            // For example 第一小学校:124:2:139.1,35.1:139.2,35.2 means name, type id, floor, symbol
            // lon,lat, then name lon,lat.
            return string.Format("{0}:{1}:{2}:{3},{4}:{5},{6}", s.Name, s.SymbolTypeId, s.FloorNumber, s.Coordinate.Lon, s.Coordinate.Lat, s.NameCoordinate.Lon, s.NameCoordinate.Lat);
        }
    }
}
