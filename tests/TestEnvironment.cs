/*
 * Provides shared helpers for the HazardMapCore tests, which run one at a time because the helpers
 * change process-wide state. Start builds a fresh temporary folder and copies template and legend
 * from beside the test binary into it. It then creates links to the GDAL tools with bash, makes
 * the folder current and loads settings and configuration, so it must run before code that reads
 * them. Call and Get reach members by reflection. WithDialogs and PageCalls wrap an action and
 * record the modal forms it opened or the lines it wrote to standard output, and WritePolygons
 * creates small shapefile inputs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HazardMapCore.Config;
using HazardMapCore.Entity.Config;
using ShapeLib;
using ShapeLib.Entity;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HazardMapCore.Tests
{
    /// <summary>
    /// テストの作業フォルダ（template, legend, GDALへのリンク）と起動時の初期化、
    /// 非公開メンバーの呼び出し、モーダル画面の操作、地図ページへの呼び出しの記録を提供する
    /// </summary>
    public static class TestEnvironment
    {
        /// <summary>
        /// 新しい作業フォルダを作り、Mainと同じ順に設定を読み込む
        /// </summary>
        public static string Start()
        {
            // The GUID in "N" format, without hyphens, makes each run's folder unique, so the
            // copies below never meet files left by an earlier test.
            var root = Path.Combine(Path.GetTempPath(), "hazardmap-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            CopyFolder(Path.Combine(bin, "template"), Path.Combine(root, "template"));
            CopyFolder(Path.Combine(bin, "legend"), Path.Combine(root, "legend"));
            // The paths start neither with a slash nor with a drive that bash understands, so they
            // are relative. The links therefore land inside root, the working directory, and give
            // both slash styles of the Windows GDAL path the system tools and data.
            var links = "mkdir -p 'C:\\Program Files\\GDAL' 'C:/Program Files/GDAL' && for d in 'C:\\Program Files\\GDAL' 'C:/Program Files/GDAL'; do ln -sfn /usr/bin/ogr2ogr \"$d/ogr2ogr.exe\" && ln -sfn /usr/bin/ogrinfo \"$d/ogrinfo.exe\"; done && ln -sfn /usr/share/gdal 'C:\\Program Files\\GDAL/gdal-data'";
            using (var p = Process.Start(new ProcessStartInfo("bash", "-c \"" + links.Replace("\"", "\\\"") + "\"") { WorkingDirectory = root, UseShellExecute = false }))
            {
                p.WaitForExit();
            }
            // From here on, relative paths such as the links just created resolve against root.
            Environment.CurrentDirectory = root;

            Setting.Setting.LoadSetting();
            // A new object replaces Config before Default runs, so values set by an earlier test
            // don't carry over.
            HazardMapConfigEntity.Config = new HazardMapConfigEntity();
            HazardMapConfigEntity.Config.Default();
            SinsuiConfig.Load(root);
            return root;
        }

        /// <summary>
        /// Copies depth first: a folder's files, then each subfolder recursively. File.Copy without
        /// overwrite throws if a target file already exists, and the fresh root avoids that.
        /// </summary>
        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (var dir in Directory.GetDirectories(from))
            {
                CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// 非公開メソッドを呼び出す
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            // Single throws unless exactly one instance method has this name and argument count,
            // so overloads with the same count can't be told apart. Private methods declared on
            // base classes are not found.
            var info = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == method && m.GetParameters().Length == args.Length);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Unwrapping lets tests assert on the exception the method itself threw rather
                // than the reflection wrapper.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// 非公開フィールド・プロパティを取得する
        /// </summary>
        public static T Get<T>(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var field = target.GetType().GetField(name, flags);
            // A field wins over a property of the same name, and the cast throws
            // InvalidCastException when the member's value isn't a T.
            return (T)(field != null ? field.GetValue(target) : target.GetType().GetProperty(name, flags).GetValue(target));
        }

        /// <summary>
        /// 処理中に開いたモーダル画面を handler に渡して（結果が決まらなければOKで）閉じ、開いた画面の文言を返す
        /// </summary>
        public static List<string> WithDialogs(Action action, Action<Form> handler = null)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            // This Forms timer ticks on the UI message loop, so it only fires while action is
            // pumping messages, for example inside a modal form's own loop.
            var timer = new Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // handled.Add is false for a form seen before, so each modal form is recorded and
                // handled once even if it stays open across ticks. ToList snapshots OpenForms
                // first.
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && handled.Add(f)).ToList())
                {
                    // MonoのMessageBoxは本文をコントロールでなくフィールドに持つため、先頭に加える
                    var texts = AllControls(form).Select(c => c.Text);
                    var message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (message != null)
                    {
                        texts = new[] { (string)message.GetValue(form) }.Concat(texts);
                    }
                    // Each entry reads like "Title:message|control1|control2".
                    shown.Add(form.Text + ":" + string.Join("|", texts));
                    // 画面の操作で別のモーダル画面が開いても次のTickで扱えるよう、操作は後で行う
                    form.BeginInvoke((Action)(() =>
                    {
                        handler?.Invoke(form);
                        // When the handler sets no result, OK closes the modal form, which ends
                        // its ShowDialog and lets action continue.
                        if (form.DialogResult == DialogResult.None)
                        {
                            form.DialogResult = DialogResult.OK;
                        }
                    }));
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Stopping in finally keeps the timer from catching forms opened by later tests
                // even when action throws.
                timer.Stop();
            }
            return shown;
        }

        /// <summary>
        /// Walks in pre-order: each control, then all of its descendants, before its next sibling.
        /// </summary>
        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// 処理中に地図ページへ渡されたスクリプト（スタンドインの標準出力）を返す
        /// </summary>
        public static List<string> PageCalls(Action action)
        {
            var original = Console.Out;
            var writer = new StringWriter();
            // Console.Out is process-wide, and the disabled parallelization keeps other tests from
            // writing into this capture.
            Console.SetOut(writer);
            try
            {
                action();
                // Pending messages run here, so output from work posted to the message loop during
                // action is also captured.
                Application.DoEvents();
            }
            finally
            {
                Console.SetOut(original);
            }
            // Empty lines are dropped, so each entry is one non-empty output line.
            return writer.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        /// <summary>
        /// 大文字の拡張子(.SHP/.SHX/.DBF)でポリゴンのシェープファイルを書く
        /// </summary>
        /// <param name="path">拡張子なしのパス</param>
        /// <param name="field">属性名</param>
        /// <param name="values">各ポリゴンの属性値（ポリゴンは経度方向に並べる）</param>
        public static string WritePolygons(string path, string field, params string[] values)
        {
            var dbf = new DbfSetting();
            // Each value is stored in one multibyte text field of width 10 with no decimals.
            dbf.AddField(field, 10, 0, AttributeType.Multibyte);
            using (var writer = new ShapeWriter(path, ShapeTypes.Polygon, dbf))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Polygon i is a 0.01-degree square whose west edge sits at 139.0 + 0.01·i.
                    // For i = 2 it spans 139.02 to 139.03 east and 35.0 to 35.01 north, so
                    // neighbouring squares share an edge, and the ring closes on its first point.
                    var x = 139.0 + i * 0.01;
                    var polygon = new ShpPolygon(new List<Coordinate>() { new Coordinate(x, 35.0), new Coordinate(x, 35.01), new Coordinate(x + 0.01, 35.01), new Coordinate(x + 0.01, 35.0), new Coordinate(x, 35.0) });
                    polygon.Attributes.Add(values[i]);
                    writer.Write(polygon);
                }
            }
            // Only the .SHP path is returned. The .SHX and .DBF files share its base name.
            return path + ".SHP";
        }
    }
}
