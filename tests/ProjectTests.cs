/*
 * Exercises the main form's project life cycle: creating a project from the menu, refusing an
 * empty name, listing and opening saved projects, reopening one with an unnamed tile map and a
 * contour-only mesh layer, and closing edited projects. Most tests call Start before building any
 * form or project, then drive MainForm through its private members with Call and Get. WithDialogs
 * answers modal dialogs through its callback and returns their texts, and PageCalls captures the
 * script calls sent to the map page. The assertions then check files on disk, the window title and
 * the ProjectManager held in the form's ProjMngr field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HazardMapCore.Common;
using HazardMapCore.Entity.Project;
using HazardMapCore.Manager;
using HazardMapCore.View;
using Xunit;
using static HazardMapCore.Tests.TestEnvironment;

namespace HazardMapCore.Tests
{
    /// <summary>
    /// 起動・プロジェクトの新規作成・開く・保存
    /// </summary>
    public class ProjectTests
    {
        [Fact]
        public void NewProjectFromMenuCreatesFolderAndTitle()
        {
            Start();
            using (var form = new MainForm())
            {
                // The callback fills the dialog's only text box and presses OK. ShowProject is
                // then called separately, as OpenNewProject in SymbolTests also does, so the title
                // and managers reflect the new project.
                WithDialogs(() => Call(form, "CreateNewProject"), dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "河川A";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                Call(form, "ShowProject");

                // A project is a folder named after it under Constant.ProjectsFolder, holding
                // hazardmap.proj.
                Assert.True(File.Exists(Path.Combine(Constant.ProjectsFolder, "河川A", "hazardmap.proj")));
                Assert.EndsWith("[河川A]", form.Text);
                var types = Get<ProjectManager>(form, "ProjMngr").SymMngr.SymbolMaster.SymbolTypes;
                // A new project starts with exactly two symbol types, 124 and 224. The SymbolTests
                // imports map 避難所 to 124 and 避難場所 to 224.
                Assert.Equal(new long[] { 124, 224 }, types.Select(t => t.SymbolTypeId).OrderBy(i => i));
            }
        }

        [Fact]
        public void NewProjectWithEmptyNameStaysOpenAndCreatesNothing()
        {
            Start();
            using (var form = new MainForm())
            {
                // The callback runs for every dialog, including the message box. Only the name
                // dialog has both an OK button and a text box, so only that dialog is acted on.
                // Pressing OK with the empty name leaves it open, so the test sets Cancel itself
                // to end the modal loop.
                var shown = WithDialogs(() => Call(form, "CreateNewProject"), dialog =>
                {
                    var ok = dialog.Controls.OfType<Button>().SingleOrDefault(b => b.Text == "OK");
                    if (ok != null && dialog.Controls.OfType<TextBox>().Any())
                    {
                        ok.PerformClick();
                        dialog.DialogResult = DialogResult.Cancel;
                    }
                });

                Assert.Contains(shown, s => s.Contains("プロジェクト名を入力してください。"));
                // Either the projects folder was never made, or it holds no project subfolder;
                // both mean nothing was created.
                Assert.False(Directory.Exists(Constant.ProjectsFolder) && Directory.GetDirectories(Constant.ProjectsFolder).Any());
            }
        }

        [Fact]
        public void OpenProjectListsProjectsAndDrawsTheChosenOne()
        {
            Start();
            // Both projects are made directly through ProjectManager. Only the second gets a shape
            // layer, with colour 10,20,30, before saving, so the single drawing call can be traced
            // to the chosen project.
            var mngr = new ProjectManager();
            mngr.CreateNew("第1", Constant.ProjectsFolder);
            mngr.CreateNew("第2", Constant.ProjectsFolder);
            var shp = WritePolygons(Path.Combine(mngr.ProjectFolder, "roads"), "名称", "国道");
            mngr.Project.LayerMap.ShapeMaps.Add(new LayerShapeEntity() { Id = 1, FilePath = shp, Red = 10, Green = 20, Blue = 30 });
            mngr.Save();

            using (var form = new MainForm())
            {
                // 地図ページの読込完了（スタンドインのFrameLoadEnd）はハンドル作成後に届く
                var handle = Get<Control>(Get<object>(form, "browserCtrl"), "Browser").Handle;
                string listed = null;
                // The whole open, dialog included, runs inside PageCalls so every script call it
                // causes is captured. The list items are sorted because their order is not
                // asserted.
                var calls = PageCalls(() => WithDialogs(() => Call(form, "OpenProject"), dialog =>
                {
                    var list = dialog.Controls.OfType<ListBox>().Single();
                    listed = string.Join(",", list.Items.Cast<string>().OrderBy(s => s));
                    list.SelectedItem = "第2";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }));

                Assert.Equal("第1,第2", listed);
                Assert.Equal("第2", Get<ProjectManager>(form, "ProjMngr").ProjectName);
                var draw = calls.Single(c => c.StartsWith("drawMapLayer("));
                Assert.Contains("国道", draw);
                // The layer colour reaches the page as a quoted, comma-joined RGB string.
                Assert.Contains("'10,20,30'", draw);
            }
        }

        [Fact]
        public void OpenProjectWithUnknownTileMapAndOwnOpacityKeepsAllLayers()
        {
            Start();
            var mngr = new ProjectManager();
            mngr.CreateNew("第1", Constant.ProjectsFolder);
            // An empty tile map name matches no known tile map. The test checks that opening still
            // draws every layer without showing a dialog.
            mngr.Project.LayerMap.TileMapName = string.Empty;
            mngr.Project.LayerMap.ShapeMaps.Add(new LayerShapeEntity() { Id = 1, FilePath = WritePolygons(Path.Combine(mngr.ProjectFolder, "roads"), "名称", "国道") });
            // 不透明度が既定と違い、浸水深がなくコンターだけのメッシュレイヤ
            mngr.Project.LayerMesh.Opacity = 50;
            // WritePolygons writes one polygon whose given field holds the given value; the file
            // name ends in .SHP, as the last assert shows.
            mngr.Project.LayerMesh.ShapeContours.Add(new LayerShapeEntity() { Id = 1, FilePath = WritePolygons(Path.Combine(mngr.ProjectFolder, "contour"), "浸水深", "0.5") });
            mngr.Save();

            using (var form = new MainForm())
            {
                List<string> calls = null;
                // Assert.Empty on the dialog texts shows that Reflesh and ShowProject warn about
                // neither the unknown tile map nor the contour-only mesh.
                Assert.Empty(WithDialogs(() => calls = PageCalls(() =>
                {
                    Call(form, "Reflesh", mngr.ProjectFile);
                    Call(form, "ShowProject");
                })));
                // Saving after the redraw must write back opacity 50 and the single contour file
                // unchanged.
                Call(form, "SaveProject");

                Assert.Contains(calls, c => c.StartsWith("drawMapLayer("));
                Assert.Contains(calls, c => c.StartsWith("drawContour("));
                var mesh = ProjectEntity.Load<ProjectEntity>(mngr.ProjectFile).LayerMesh;
                Assert.Equal(50m, mesh.Opacity);
                Assert.Equal("contour.SHP", Path.GetFileName(Assert.Single(mesh.ShapeContours).FilePath));
            }
        }

        [Fact]
        public void ClosingAProjectFromTheMenuAsksToSaveAndClearsTheScreen()
        {
            // LayerTests.OpenProject yields a form already showing project 河川A, the name the close
            // message uses.
            using (var form = LayerTests.OpenProject())
            {
                var mngr = Get<ProjectManager>(form, "ProjMngr");
                var file = mngr.ProjectFile;
                var shp = WritePolygons(Path.GetFullPath("roads"), "名称", "国道");
                // The layer is added both to the form's map list and to the project entity. The
                // project then differs from its file, so closing must ask to save.
                Call(form, "AddMapItem", new LayerShapeEntity() { Id = 1, FilePath = shp });
                mngr.Project.LayerMap.ShapeMaps.Add(new LayerShapeEntity() { Id = 1, FilePath = shp });

                // Answering Yes to the single dialog saves before closing, so the file then holds
                // the one added shape map.
                var shown = WithDialogs(() => Call(form, "tsmiCloseProject_Click", form, EventArgs.Empty), dialog => dialog.DialogResult = DialogResult.Yes);

                Assert.Contains("'河川A' は変更されています。", Assert.Single(shown));
                Assert.Single(ProjectEntity.Load<ProjectEntity>(file).LayerMap.ShapeMaps);
                // After closing, the manager holds no project and the form is back to its empty
                // state: no map files, the plain title and the symbol import button disabled.
                Assert.Null(mngr.Project);
                Assert.Empty(Get<ListView>(form, "lstMapFiles").Items);
                Assert.Equal("ハザードマップ作成支援ツール", form.Text);
                Assert.False(Get<Button>(form, "btnSymbolImport").Enabled);
            }
        }

        [Fact]
        public void ClosingAnEditedProjectAsksAndSaves()
        {
            Start();
            using (var form = new MainForm())
            {
                var mngr = Get<ProjectManager>(form, "ProjMngr");
                mngr.CreateNew("保存", Constant.ProjectsFolder);
                // IsEdited compares the project in memory with its saved file. It is false right
                // after CreateNew and becomes true once IsShowTile changes.
                Assert.False(mngr.Project.IsEdited(mngr.ProjectFile));

                mngr.Project.LayerMap.IsShowTile = false;
                Assert.True(mngr.Project.IsEdited(mngr.ProjectFile));

                // The closing handler is called directly with a user close. Answering Yes saves,
                // so afterwards the project matches its file again.
                var shown = WithDialogs(() => Call(form, "MainForm_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false)),
                    dialog => dialog.DialogResult = DialogResult.Yes);

                Assert.Single(shown);
                Assert.False(mngr.Project.IsEdited(mngr.ProjectFile));
                Assert.False(new ProjectManager().Open(mngr.ProjectFile) && ProjectEntity.Load<ProjectEntity>(mngr.ProjectFile).LayerMap.IsShowTile);
            }
        }
    }
}
