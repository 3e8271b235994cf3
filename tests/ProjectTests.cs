using System.IO;
using System.Linq;
using System.Windows.Forms;
using HazardMapCore.Common;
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
                var calls = PageCalls(() => WithDialogs(() => Call(form, "CreateNewProject"), dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "河川A";
                    dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }));
                Call(form, "ShowProject");

                Assert.True(File.Exists(Path.Combine(Constant.ProjectsFolder, "河川A", "hazardmap.proj")));
                Assert.EndsWith("[河川A]", form.Text);
                var types = Get<ProjectManager>(form, "ProjMngr").SymMngr.SymbolMaster.SymbolTypes;
                Assert.Equal(new long[] { 124, 224 }, types.Select(t => t.SymbolTypeId).OrderBy(i => i));
            }
        }
    }
}
