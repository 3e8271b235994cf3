/*
 * Checks the settings dialog, the legend CSV loader and the log writer. The settings tests drive
 * MainForm and SettingForm through private members after Start, then read back Setting.Setting and
 * files under Constant.AppRootFolder. The legend test calls LegendManager.LoadLegend directly with
 * a default list. The logger test uses its own temporary folder and does not call Start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HazardMapCore.Common;
using HazardMapCore.Config;
using HazardMapCore.Entity.Legend;
using HazardMapCore.Manager;
using HazardMapCore.Setting;
using HazardMapCore.View;
using LoggerLib;
using Xunit;
using static HazardMapCore.Tests.TestEnvironment;

namespace HazardMapCore.Tests
{
    /// <summary>
    /// 設定（凡例の種類とファイル）、凡例ファイルの読込、ログ出力
    /// </summary>
    public class SettingTests
    {
        [Fact]
        public void SettingSavesLegendKindAndRedrawsLegendPanel()
        {
            Start();
            using (var form = new MainForm())
            {
                // With the third layer tab selected, grpLegend is expected to list the sediment
                // disaster zone legend once the dialog's OK is handled.
                Get<TabControl>(form, "tbLayerSetting").SelectedIndex = 2;
                var shown = WithDialogs(() => Call(form, "SetSetting"), dialog =>
                {
                    Get<ComboBox>(dialog, "cbDzoneLegendType").SelectedValue = LegendKind.Nlni;
                    Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                });

                Assert.Single(shown);
                // The settings are reloaded before checking, so the asserts see what was stored
                // rather than only what the dialog set.
                Setting.Setting.LoadSetting();
                Assert.Equal(LegendKind.Nlni, Setting.Setting.Instance.DzoneLegend.Kind);
                // Choosing the Nlni kind also switches the legend file name to that kind's CSV.
                Assert.Equal("国土数値情報_土砂災害警戒区域(A33)用.csv", Setting.Setting.Instance.DzoneLegend.FileName);
                Assert.True(File.Exists(Path.Combine(Constant.AppRootFolder, "setting", "Setting.xml")));
                var texts = Get<GroupBox>(form, "grpLegend").Controls.OfType<TextBox>().Select(t => t.Text);
                Assert.Equal(new[] { "土砂災害警戒区域", "土砂災害特別警戒区域" }, texts);
            }
        }

        [Fact]
        public void SettingRefusesMissingNonCsvAndOutsideLegendFiles()
        {
            Start();
            // This and the text file below set up two of three invalid cases: a CSV outside the
            // legend folder and a non-CSV inside it. A missing CSV is the third case.
            var outside = Path.Combine(Constant.AppRootFolder, "mine.csv");
            File.WriteAllText(outside, "0,0,0,0,min");
            var text = Path.Combine(Constant.LegendFolder, "mine.txt");
            File.WriteAllText(text, "0,0,0,0,min");
            using (var form = new SettingForm())
            {
                // Each path's dialog texts are joined into one string, so messages[i] matches the
                // i-th path. Every call must also return false.
                var messages = new[] { Path.Combine(Constant.LegendFolder, "none.csv"), text, outside }
                    .Select(path => string.Join(";", WithDialogs(() => Assert.False((bool)Call(form, "ValidateLegendFilePath", path))))).ToList();

                Assert.Contains("none.csv は存在しません。", messages[0]);
                Assert.Contains("mine.txt はCSVではありません。", messages[1]);
                Assert.Contains("にあるファイルを指定してください。", messages[2]);
                // An existing CSV in the legend folder passes without any dialog.
                Assert.Empty(WithDialogs(() => Assert.True((bool)Call(form, "ValidateLegendFilePath", Path.Combine(Constant.LegendFolder, "legend_depthcontour.csv")))));
            }
        }

        [Fact]
        public void LegendFileIsWrittenWhenMissingAndFallsBackWhenMalformed()
        {
            Start();
            // The first legend uses Legend.MinValue, written as min. The second carries a value
            // and a description and reads back with LegendFormatType.Fix.
            var defaults = new[] { new Legend(1, 2, 3, 255, Legend.MinValue), new Legend(4, 5, 6, 255, 1.0, "説明") }.ToList();
            var path = Path.Combine(Constant.LegendFolder, "new.csv");

            // For a missing file, the very same defaults instance comes back and is written to the
            // path. The second call, with null defaults, then reads that written file.
            Assert.Same(defaults, LegendManager.LoadLegend(path, defaults));
            var written = LegendManager.LoadLegend(path, null);
            Assert.Equal(new[] { "1,2,3,255,min", "4,5,6,255,1,説明" }, written.Select(l => l.ToString()));
            Assert.Equal(LegendFormatType.Fix, written[1].LegendFormat);

            // Each bad second row has one fault: too few fields, a colour of 300 beyond a byte, a
            // non-numeric value, or a blank line before the row. Any one of them makes the whole
            // file fall back to the defaults.
            foreach (var bad in new[] { "1,2,3,255", "1,2,300,255,1", "1,2,3,255,abc", "\n1,2,3,255,1" })
            {
                // The file is written in code page 932 (Shift_JIS), the encoding the log below is
                // also read with.
                File.WriteAllText(path, "9,9,9,255,max\n" + bad, System.Text.Encoding.GetEncoding(932));
                Assert.Same(defaults, LegendManager.LoadLegend(path, defaults));
            }
        }

        [Fact]
        public void LoggerKeepsConfiguredLevelAndRotatesBySize()
        {
            var folder = Path.Combine(Path.GetTempPath(), "hazardmap-log-" + Guid.NewGuid().ToString("N"));
            // FileSize 1 lets the 1024 characters appended later push Log.txt past the limit.
            // BackupCount 2 caps how many rotated files are kept.
            var logger = new Logger(folder, LogLevel.Warning) { FileSize = 1, BackupCount = 2 };
            logger.Write(LogLevel.Error, "重大");
            // Debug is below the configured Warning level, so only the Error line is written.
            logger.Write(LogLevel.Debug, "詳細");
            var kept = File.ReadAllText(Path.Combine(folder, "Log.txt"), System.Text.Encoding.GetEncoding(932));

            Assert.Contains("\t重大", kept);
            Assert.DoesNotContain("詳細", kept);

            // Two older backups are planted with timestamped names before the rotation.
            File.WriteAllText(Path.Combine(folder, "Log_20000101000000.txt"), "");
            File.WriteAllText(Path.Combine(folder, "Log_20000102000000.txt"), "");
            File.AppendAllText(Path.Combine(folder, "Log.txt"), new string('x', 1024));
            logger.Write(LogLevel.Warning, "次");

            // After rotating, the new backup and Log_20000102000000.txt remain beside Log.txt.
            // Log_20000101000000.txt, the oldest by name, is removed to keep two backups.
            var files = Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f).ToList();
            Assert.Equal(3, files.Count);
            Assert.Contains("Log_20000102000000.txt", files);
            Assert.DoesNotContain("Log_20000101000000.txt", files);
            // The entry that triggered the rotation lands in the fresh Log.txt.
            Assert.Contains("\t次", File.ReadAllText(Path.Combine(folder, "Log.txt"), System.Text.Encoding.GetEncoding(932)));
        }
    }
}
