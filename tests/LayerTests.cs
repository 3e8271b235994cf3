/*
 * Drives the main form end to end through its layer, hatch and output handlers and checks what
 * reaches the map page, the dialogs and the disk. Each test opens a fresh project with
 * OpenProject, adds files with Add so they sit both in the form's list and in the project layer,
 * then runs a handler inside PageCalls and WithDialogs to collect the page scripts and the dialog
 * texts. Draw, Groups and Values pull call arguments and GeoJSON property values out of those
 * script strings by regular expression. GisOutputTests reuses OpenProject and Mngr, fills the
 * symbol and hatch layers directly, and exports into a folder preset by OutputFolder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using HazardMapCore.Common;
using HazardMapCore.Entity.Gdal;
using HazardMapCore.Entity.Project;
using HazardMapCore.Manager;
using HazardMapCore.Map;
using HazardMapCore.Setting;
using HazardMapCore.Utility;
using HazardMapCore.View;
using ShapeLib;
using ShapeLib.Entity;
using Xunit;
using static HazardMapCore.Tests.TestEnvironment;

namespace HazardMapCore.Tests
{
    /// <summary>
    /// 地図・浸水深・危険区域レイヤの反映（ogr2ogr で GeoJSON にして地図ページへ渡す）と立退き避難区域のハッチング
    /// </summary>
    public class LayerTests
    {
        /// <summary>
        /// Two styles and two triangles lying side by side: longitudes span 139.0 to 139.02 and
        /// latitudes 35.0 to 35.01, so the centre of the whole extent is (139.01, 35.005), the same
        /// centre the shapefile tests expect.
        /// </summary>
        private const string Kml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document>"
            + "<Style id=\"rank1\"><PolyStyle><color>ff0000ff</color></PolyStyle></Style><Style id=\"rank2\"><PolyStyle><color>80ff0000</color></PolyStyle></Style>"
            + "<Placemark><name>rank1</name><styleUrl>#rank1</styleUrl><Polygon><outerBoundaryIs><LinearRing><coordinates>139.0,35.0 139.01,35.0 139.01,35.01 139.0,35.0</coordinates></LinearRing></outerBoundaryIs></Polygon></Placemark>"
            + "<Placemark><name>rank2</name><styleUrl>#rank2</styleUrl><Polygon><outerBoundaryIs><LinearRing><coordinates>139.01,35.0 139.02,35.0 139.02,35.01 139.01,35.0</coordinates></LinearRing></outerBoundaryIs></Polygon></Placemark>"
            + "</Document></kml>";

        [Fact]
        public void MapReflectDrawsShapefileLinesInItsColourAtItsCentre()
        {
            // Each test builds its own form and project; disposing the form at the end of the
            // using block releases it before the next test.
            using (var form = OpenProject())
            {
                // Add gives this first map item Id 1 and colour (10,20,30), which is where 'map_1'
                // and '10,20,30' in the expected call come from.
                Add(form, "AddMapItem", Mngr(form).Project.LayerMap.ShapeMaps, WritePolygons(Path.GetFullPath("river"), "NAME", "本川", "支川"));
                List<string> calls = null;

                // An empty dialog list means the reflect ran without any error or prompt.
                Assert.Empty(WithDialogs(() => calls = PageCalls(() => Call(form, "ReflectMapLayer"))));

                var call = calls.Single(c => c.StartsWith("drawMapLayer("));
                // drawMapLayer takes no property name, unlike drawDepth and the others, so it is
                // checked with its own pattern rather than Draw; the arguments are id, GeoJSON, z
                // value 0, centre longitude and latitude, colour and alpha 1.00.
                Assert.Matches(@"^drawMapLayer\('map_1', \{""type"": ""FeatureCollection"".*\}, 0, 139.01, 35.005, '10,20,30', 1.00\)$", call);
                // Both attribute values must appear in the GeoJSON, in record order.
                Assert.Equal(new[] { "本川", "支川" }, Values(call, "NAME"));
            }
        }

        [Fact]
        public void MapReflectReportsShapefileWithoutShxAndStillDrawsTheNext()
        {
            using (var form = OpenProject())
            {
                var maps = Mngr(form).Project.LayerMap.ShapeMaps;
                // Add returns the path it was given, so the companion .SHX of the first layer can
                // be deleted before reflecting.
                File.Delete(Path.ChangeExtension(Add(form, "AddMapItem", maps, WritePolygons(Path.GetFullPath("broken"), "NAME", "a")), ".SHX"));
                Add(form, "AddMapItem", maps, WritePolygons(Path.GetFullPath("river"), "NAME", "本川"));
                List<string> calls = null;

                // The broken layer must produce one dialog but must not stop the loop, so the
                // second layer is still drawn.
                var shown = WithDialogs(() => calls = PageCalls(() => Call(form, "ReflectMapLayer")));

                Assert.Contains("SHXファイルが存在しません。", Assert.Single(shown));
                // Only 本川 appears, which shows the broken layer contributed no features to the
                // single drawMapLayer call.
                Assert.Equal(new[] { "本川" }, Values(calls.Single(c => c.StartsWith("drawMapLayer(")), "NAME"));
            }
        }

        /// <summary>
        /// Depth and contour layers use separate handlers and separate lists, and are drawn with
        /// separate page functions.
        /// </summary>
        [Fact]
        public void MeshReflectDrawsChosenDepthFieldAndContourWithLegendColours()
        {
            // 国土数値情報(A31)の凡例では列 A31_001 を探す。それがないので列を選ばせる
            using (var form = OpenProject(() => Setting.Setting.Instance.DepthLegend = new LegendSetting { Kind = LegendKind.Nlni, FileName = "国土数値情報_浸水想定区域(A31)用.csv" }))
            {
                // The same LayerMesh object is used for both lists, so the depth item and the
                // contour item each start their own Id count at 1.
                var mesh = Mngr(form).Project.LayerMesh;
                Add(form, "AddDepthItem", mesh.ShapeDepths, WritePolygons(Path.GetFullPath("depth"), "浸水深", "0.3", "2.5"));
                Add(form, "AddContourItem", mesh.ShapeContours, WritePolygons(Path.GetFullPath("contour"), "浸水深", "0.5", "3"));
                List<string> calls = null;

                // The second argument answers the property picker: it selects the 浸水深 column and
                // presses OK, so exactly one dialog is recorded.
                var shown = WithDialogs(() => calls = PageCalls(() => Call(form, "ReflectMeshLayer")), dialog =>
                {
                    dialog.Controls.OfType<ListBox>().Single().SelectedItem = "浸水深";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });

                Assert.StartsWith("プロパティ選択:", Assert.Single(shown));
                var depth = Draw(calls, "drawDepth").Single();
                // Depth is drawn with z value 20 and contour with 21; alpha is formatted with two
                // decimals here but as plain 1 in the contour call.
                Assert.Equal(new[] { "mesh_1", "浸水深", "20", "139.01", "35.005", "1.00" }, Groups(depth, "id", "prop", "z", "lon", "lat", "alpha"));
                Assert.Equal(new[] { "0.3", "2.5" }, Values(depth.Value, "浸水深"));
                Assert.Contains(";255,216,192,255,12,", depth.Groups["colors"].Value);
                var contour = Draw(calls, "drawContour").Single();
                Assert.Equal(new[] { "meshcontour_1", "浸水深", "21", "1" }, Groups(contour, "id", "prop", "z", "alpha"));
                Assert.Equal(new[] { "0.5", "3" }, Values(contour.Value, "浸水深"));
                // The contour colours are compared as a whole string, while for depth only one
                // entry is checked with Contains.
                Assert.Equal("0,0,0,0,min;230,255,102,255,0;153,255,255,255,0.5;230,166,255,255,3;153,64,255,255,5", contour.Groups["colors"].Value);
            }
        }

        /// <summary>
        /// A plain KML and a KMZ holding the same KML as doc.kml go into the same depth list, so
        /// both are drawn by drawDepth.
        /// </summary>
        [Fact]
        public void MeshReflectDrawsKmlAndKmzByTheirStyleColours()
        {
            using (var form = OpenProject())
            {
                var kml = Path.GetFullPath("flood.kml");
                // Written next to the other test files with the full path, so Add stores an
                // absolute path.
                File.WriteAllText(kml, Kml);
                var kmz = Path.GetFullPath("flood2.kmz");
                using (var archive = ZipFile.Open(kmz, ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(kml, "doc.kml");
                }
                Add(form, "AddDepthItem", Mngr(form).Project.LayerMesh.ShapeDepths, kml);
                Add(form, "AddDepthItem", Mngr(form).Project.LayerMesh.ShapeDepths, kmz);
                List<string> calls = null;

                Assert.Empty(WithDialogs(() => calls = PageCalls(() => Call(form, "ReflectMeshLayer"))));

                var draws = Draw(calls, "drawDepth");
                // The draw id comes from the KML file name without extension, so the KMZ is drawn
                // as doc, its entry name, rather than flood2.
                Assert.Equal(new[] { "flood", "doc" }, draws.Select(d => d.Groups["id"].Value));
                Assert.All(draws, d =>
                {
                    // 色はスタイルの PolyStyle から、透過は不透明度の設定だけで決まる(アルファは 255 固定)
                    Assert.Equal(new[] { "Name", "139.01", "35.005", "255,0,0,255,rank1;0,0,255,255,rank2" }, Groups(d, "prop", "lon", "lat", "colors"));
                    // The style names end up in the GeoJSON as the Name property of each feature,
                    // one per placemark.
                    Assert.Equal(new[] { "rank1", "rank2" }, Values(d.Value, "Name"));
                });
            }
        }

        [Fact]
        public void DzoneReflectDrawsZoneValuesWithLegendColours()
        {
            // The legend is chosen before the form is created, because OpenProject runs the
            // setting action before constructing MainForm.
            using (var form = OpenProject(() => Setting.Setting.Instance.DzoneLegend = new LegendSetting { Kind = LegendKind.Nlni, FileName = "国土数値情報_土砂災害警戒区域(A33)用.csv" }))
            {
                Add(form, "AddDzoneItem", Mngr(form).Project.LayerDzone.ShapeDzones, WritePolygons(Path.GetFullPath("dzone"), "危険区域", "1", "2"));
                List<string> calls = null;

                Assert.Empty(WithDialogs(() => calls = PageCalls(() => Call(form, "ReflectDzoneLayer"))));

                var dzone = Draw(calls, "drawDzone").Single();
                Assert.Equal(new[] { "dzone_1", "危険区域", "30", "139.01", "35.005", "1.00" }, Groups(dzone, "id", "prop", "z", "lon", "lat", "alpha"));
                Assert.Equal(new[] { "1", "2" }, Values(dzone.Value, "危険区域"));
                // Only the leading colour entries are pinned; each entry after the first carries a
                // sixth field that the pattern accepts as anything up to the next semicolon.
                Assert.Matches("^0,0,0,0,min,;255,255,0,255,1,[^;]*;255,0,0,255,2,", dzone.Groups["colors"].Value);
            }
        }

        [Fact]
        public void HatchDrawnOnPageIsListedAndKeptInProject()
        {
            using (var form = OpenProject())
            {
                // The page callback object is taken from the browser stub's JsObjects dictionary,
                // where RegisterJsObject stored it under callbackObj; calling Hatched on it stands
                // in for the page reporting a drawn polygon.
                var page = (MapController.CallbackForJs)Get<MapController>(form, "browserCtrl").Browser.JsObjects["callbackObj"];
                List<string> calls = null;

                Assert.Empty(WithDialogs(() => calls = PageCalls(() =>
                {
                    // Clicking the hatch button first clears the selection and turns hatch mode
                    // on; the callback afterwards turns it off, giving the three calls in that
                    // order.
                    Call(form, "btnHatch_Click", null, EventArgs.Empty);
                    page.Hatched("POLYGON((139.1 35.1, 139.2 35.1, 139.2 35.2, 139.1 35.1))");
                })));

                Assert.Equal(new[] { "unselectHatch()", "setHatchMode(true)", "setHatchMode(false)" }, calls);
                // The WKT pairs "lon lat" are listed as "lon,lat" joined by spaces, closing point
                // included.
                Assert.Equal("139.1,35.1 139.2,35.1 139.2,35.2 139.1,35.1", Assert.Single(Get<ListView>(form, "lstHatchList").Items.Cast<ListViewItem>()).Text);
                var hatch = Assert.Single(Mngr(form).Project.LayerHatch).Hatch;
                // Index 0 and 2 are the first and third vertices of the four-point ring, i.e. its
                // south-west and north-east corners.
                Assert.Equal(new[] { 139.1, 35.1, 139.2, 35.2 }, new[] { hatch[0].Lon, hatch[0].Lat, hatch[2].Lon, hatch[2].Lat });
                // The button is enabled again once the drawn hatch has been received.
                Assert.True(Get<Button>(form, "btnHatch").Enabled);
            }
        }

        [Fact]
        public void GdalInfoReadsSignedExtentFromLargeSummaryAndSavesAsXml()
        {
            // This test needs the environment but no form, since it calls GdalUtil directly.
            Start();
            // 西経・南緯の範囲と、パイプの容量を超える ogrinfo の要約になる長い属性名の一覧
            var properties = string.Join(", ", Enumerable.Range(0, 200).Select(i => string.Format("\"f{0:000}_{1}\": {0}", i, new string('x', 400))));
            var path = Path.GetFullPath("west.geojson");
            File.WriteAllText(path, "{\"type\": \"FeatureCollection\", \"features\": [{\"type\": \"Feature\", \"properties\": {" + properties
                + "}, \"geometry\": {\"type\": \"Polygon\", \"coordinates\": [[[-120.5, -35.25], [-119.0, -35.25], [-119.0, -34.0], [-120.5, -35.25]]]}}]}");

            // Run on a worker so that Wait(60000) can turn a hung ogrinfo into a failed test
            // instead of a test that never ends.
            var read = Task.Run(() => GdalUtil.GetGeoJSONCoordinateRange(path));

            Assert.True(read.Wait(60000), "ogrinfo did not finish");
            var info = read.Result;
            // The extent keeps its signs: minimum (-120.5, -35.25) and maximum (-119.0, -34.0).
            Assert.Equal(new[] { -120.5, -35.25, -119.0, -34.0 }, new[] { info.MinCoordinate.Lon, info.MinCoordinate.Lat, info.MaxCoordinate.Lon, info.MaxCoordinate.Lat });
            info.Save(Path.GetFullPath("info.xml"));
            var saved = GdalInfoEntity.Load<GdalInfoEntity>(Path.GetFullPath("info.xml"));
            // The layer name comes from the file name west.geojson and the centre is the midpoint
            // of the extent, (-120.5 + -119.0) / 2 = -119.75 and (-35.25 + -34.0) / 2 = -34.625;
            // reading it back checks the XML round trip.
            Assert.Equal(new object[] { "west", 1, -119.75, -34.625 }, new object[] { saved.LayerName, saved.FeatureCount, saved.CenterCoordinate.Lon, saved.CenterCoordinate.Lat });
        }

        /// <summary>
        /// 作業フォルダを作り(setting で設定を変え)、新規プロジェクトを開いた画面を返す
        /// </summary>
        internal static MainForm OpenProject(Action setting = null)
        {
            Start();
            // Runs after Start but before the form is built, so a changed setting is already in
            // place when MainForm reads it.
            setting?.Invoke();
            var form = new MainForm();
            Mngr(form).CreateNew("河川A", Constant.ProjectsFolder);
            // Loading and showing the new project must not raise any dialog; a setup problem fails
            // here instead of inside the test.
            Assert.Empty(WithDialogs(() =>
            {
                Call(form, "Reflesh", Mngr(form).ProjectFile);
                Call(form, "ShowProject");
            }));
            return form;
        }

        internal static ProjectManager Mngr(MainForm form)
        {
            return Get<ProjectManager>(form, "ProjMngr");
        }

        /// <summary>
        /// 追加ボタンと同じく、ファイルをリストとプロジェクトのレイヤに加える
        /// </summary>
        private static string Add(MainForm form, string addItem, List<LayerShapeEntity> layer, string file)
        {
            // The Id is taken from the count before the entity is added, so successive calls on
            // one list give 1, 2 and so on.
            var entity = new LayerShapeEntity { Id = layer.Count + 1, FilePath = file, Color = Color.FromArgb(10, 20, 30) };
            // The form handler runs first and the project layer is filled afterwards, so when the
            // handler runs the list does not yet hold this entity.
            Call(form, addItem, entity);
            layer.Add(entity);
            return file;
        }

        private static List<Match> Draw(List<string> calls, string function)
        {
            // Matches the seven-argument draw signature: quoted id, a GeoJSON object, quoted
            // property, integer z, longitude, latitude, quoted colour list and alpha; json is
            // greedy, so it stretches to the last closing brace before the property argument.
            var pattern = "^" + function + @"\('(?<id>[^']*)', (?<json>\{.*\}), '(?<prop>[^']*)', (?<z>\d+), (?<lon>[^,]+), (?<lat>[^,]+), '(?<colors>[^']*)', (?<alpha>[^)]+)\)$";
            var draws = calls.Where(c => c.StartsWith(function + "(")).Select(c => Regex.Match(c, pattern)).ToList();
            // Every call with the function prefix must fit the whole signature, so a changed
            // argument list fails here rather than yielding empty groups.
            Assert.All(draws, d => Assert.True(d.Success, d.Value));
            return draws;
        }

        private static IEnumerable<string> Groups(Match match, params string[] names)
        {
            return names.Select(n => match.Groups[n].Value);
        }

        private static IEnumerable<string> Values(string geojson, string property)
        {
            // The optional quotes let string and number values match alike; capture stops at a
            // quote, comma or closing brace, so "0.3" and 0.3 both give 0.3.
            return Regex.Matches(geojson, "\"" + property + "\": \"?(?<v>[^\",}]*)\"?").Cast<Match>().Select(m => m.Groups["v"].Value.Trim());
        }
    }

    /// <summary>
    /// 空間データ出力（避難所・立退き避難区域）: SHP/SHX/DBF、ogr2ogr による座標系変換、KML/KMZ、CSV
    /// </summary>
    public class GisOutputTests
    {
        [Fact]
        public void ShelterOutputWritesShapefileKmzAndCsv()
        {
            using (var form = LayerTests.OpenProject())
            {
                // Types 124 and 224 are expected to come out as 避難所 and 避難場所; the name position
                // equals the point position.
                LayerTests.Mngr(form).Project.LayerSymbol.AddRange(new[] { Symbol("第一小学校", 124, 3, 139.1, 35.2), Symbol("中央公園", 224, 0, 139.3, 35.4) });
                var folder = OutputFolder(form);

                var shown = WithDialogs(() => Call(form, "tsmiHinansyoOutput_Click", null, EventArgs.Empty));

                // 最後の Process.Start(フォルダ) は Mono では Win32Exception になり、このあとにエラー表示が続く
                Assert.StartsWith("Browse For Folder:", shown[0]);
                Assert.Contains("避難所のファイル出力が成功しました。", shown[1]);
                using (var reader = new ShapeReader(Path.Combine(folder, "Shelter")))
                {
                    Assert.Equal(2, reader.DbfHead.RecordCnt);
                    var shelter = reader.Read<ShpPoint>();
                    Assert.Equal(new[] { "第一小学校", "避難所", "3" }, shelter.Attributes);
                    // Rounding to nine places keeps the check to the written coordinates while
                    // ignoring tiny floating differences in the value read back.
                    Assert.Equal(new[] { 139.1, 35.2 }, new[] { shelter.Point.X, shelter.Point.Y }.Select(v => Math.Round(v, 9)));
                    Assert.Equal(new[] { "中央公園", "避難場所", "0" }, reader.Read<ShpPoint>().Attributes);
                }
                Assert.Contains("GCS_JGD_2000", File.ReadAllText(Path.Combine(folder, "Shelter.PRJ")));
                using (var kmz = ZipFile.OpenRead(Path.Combine(folder, "Shelter.KMZ")))
                {
                    var kml = new StreamReader(kmz.GetEntry("doc.kml").Open()).ReadToEnd().Replace("\n", "");
                    Assert.Matches("<name>第一小学校</name>.*<coordinates>139.1,35.2</coordinates>.*<name>中央公園</name>.*<coordinates>139.3,35.4</coordinates>", kml);
                }
                // The CSV is read as code page 932 (Shift_JIS) and prints coordinates with eight
                // decimals.
                Assert.Equal(new[] { "名称,種別,階数,経度,緯度", "第一小学校,避難所,3,139.10000000,35.20000000", "中央公園,避難場所,0,139.30000000,35.40000000" },
                    File.ReadAllLines(Path.Combine(folder, "Shelter.CSV"), Encoding.GetEncoding(932)));
            }
        }

        [Fact]
        public void EvacuationAreaOutputWritesShapefileKmlAndCsv()
        {
            using (var form = LayerTests.OpenProject())
            {
                // Two one-hundredth-degree squares at longitude 139.0 and 139.5, both at latitude
                // 35.0.
                LayerTests.Mngr(form).Project.LayerHatch.AddRange(new[] { Hatch(139.0), Hatch(139.5) });
                var folder = OutputFolder(form);

                var shown = WithDialogs(() => Call(form, "tsmiHatchOutput_Click", null, EventArgs.Empty));

                Assert.StartsWith("Browse For Folder:", shown[0]);
                Assert.Contains("立退き避難区域のファイル出力が成功しました。", shown[1]);
                using (var reader = new ShapeReader(Path.Combine(folder, "EvacuationAreas")))
                {
                    Assert.Equal(2, reader.DbfHead.RecordCnt);
                    // Every area carries the single attribute "1", matching the ZoneType:1 style
                    // in the KML.
                    Assert.All(new[] { reader.Read<ShpPolygon>(), reader.Read<ShpPolygon>() }, area => Assert.Equal(new[] { "1" }, area.Attributes));
                }
                Assert.Contains("GCS_JGD_2000", File.ReadAllText(Path.Combine(folder, "EvacuationAreas.PRJ")));
                var kml = File.ReadAllText(Path.Combine(folder, "EvacuationAreas.kml")).Replace("\n", "");
                // The expected rings run in the reverse of the order Hatch builds them, which
                // starts (lon,35) then (lon+0.01,35).
                Assert.Matches(@"<Style id=""ZoneType:1"">.*<PolyStyle>\s*<color>9e9c54ae</color>.*<Placemark>\s*<name>ZoneType:1</name>"
                    + @".*<coordinates>139,35 139,35.01 139.01,35.01 139.01,35 139,35</coordinates>.*<coordinates>139.5,35 139.5,35.01 139.51,35.01 139.51,35 139.5,35</coordinates>", kml);
                Assert.Equal("2|5,1|139,35|139,35.01|139.01,35.01|139.01,35|139,35|5,1|139.5,35|139.5,35.01|139.51,35.01|139.51,35|139.5,35",
                    string.Join("|", File.ReadAllLines(Path.Combine(folder, "EvacuationAreas.CSV"))));
            }
        }

        /// <summary>
        /// With an empty project neither output handler has anything to write, so the only dialog
        /// is the nothing-to-export message and no folder is asked for.
        /// </summary>
        [Theory]
        [InlineData("tsmiHinansyoOutput_Click")]
        [InlineData("tsmiHatchOutput_Click")]
        public void OutputWithNothingToExportSaysSoBeforeAskingForFolder(string handler)
        {
            using (var form = LayerTests.OpenProject())
            {
                var shown = WithDialogs(() => Call(form, handler, null, EventArgs.Empty));

                Assert.Contains("出力する対象がありません。", Assert.Single(shown));
            }
        }

        [Theory]
        [InlineData("tsmiHinansyoOutput_Click", "Shelter")]
        [InlineData("tsmiHatchOutput_Click", "EvacuationAreas")]
        public void OutputOverExistingFilesNeedsConsent(string handler, string name)
        {
            using (var form = LayerTests.OpenProject())
            {
                // Both layers get one entry so either handler gets past the empty check and
                // reaches the overwrite question.
                LayerTests.Mngr(form).Project.LayerSymbol.Add(Symbol("第一小学校", 124, 3, 139.1, 35.2));
                LayerTests.Mngr(form).Project.LayerHatch.Add(Hatch(139.0));
                var folder = OutputFolder(form);
                File.WriteAllText(Path.Combine(folder, name + ".SHP"), "old");

                // 確認は OK で閉じられ、「はい」ではないので中止する
                var shown = WithDialogs(() => Call(form, handler, null, EventArgs.Empty));

                Assert.Equal(2, shown.Count);
                Assert.StartsWith("Browse For Folder:", shown[0]);
                Assert.Contains("既に出力されたファイルが存在します。\n上書きしてよろしいですか？", shown[1]);
                // After refusal the folder still holds only the pre-made .SHP, unchanged, so no
                // other output file was written.
                Assert.Equal(new[] { name + ".SHP" }, Directory.GetFiles(folder).Select(Path.GetFileName));
                Assert.Equal("old", File.ReadAllText(Path.Combine(folder, name + ".SHP")));
            }
        }

        /// <summary>
        /// 出力先を前回のフォルダにしておく(フォルダ選択画面はそれを選んだまま OK で閉じられる)
        /// </summary>
        private static string OutputFolder(MainForm form)
        {
            var folder = Directory.CreateDirectory(Path.GetFullPath("out")).FullName;
            // Sets the form's private last-output-folder field by reflection so the folder picker
            // opens on this folder and returns it.
            typeof(MainForm).GetField("savedOutPutFolders", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, folder);
            return folder;
        }

        private static LayerSymbolEntity Symbol(string name, long type, int floor, double lon, double lat)
        {
            // The label position is set equal to the symbol position.
            return new LayerSymbolEntity { Name = name, SymbolTypeId = type, FloorNumber = floor, Coordinate = new CoordinateEntity { Lon = lon, Lat = lat }, NameCoordinate = new CoordinateEntity { Lon = lon, Lat = lat } };
        }

        private static LayerHatchEntity Hatch(double lon)
        {
            // Zipping the x and y steps gives five corners of a 0.01 degree square, starting and
            // ending at (lon, 35.0) so the ring is closed.
            var ring = new[] { 0, 1, 1, 0, 0 }.Zip(new[] { 0, 0, 1, 1, 0 }, (x, y) => new CoordinateEntity { Lon = lon + x * 0.01, Lat = 35.0 + y * 0.01 });
            return new LayerHatchEntity { Hatch = ring.ToList() };
        }
    }
}
