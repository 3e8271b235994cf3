using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace HazardMapCore.Utility
{
  class Util
  {
    /// <summary>
    /// 現在のメソッド名(名前空間付き)を取出す
    /// ※使用方法
    /// LogWriter.Log.Write(LogLevel.Error, string.Format("{0}: {1}", Util.GetCurrentMethodFullName(), ex.ToString()));
    /// </summary>
    /// <returns>メソッド名(名前空間付き)</returns>
    public static string GetCurrentMethodFullName()
    {
      var st = new System.Diagnostics.StackTrace();
      // Frame 1 is the caller, because frame 0 is this method itself.
      var sf = st.GetFrame(1);

      return sf.GetMethod().DeclaringType + "." + sf.GetMethod().Name;
    }

    /// <summary>
    /// ディレクトリのコピー
    /// </summary>
    /// <param name="src"></param>
    /// <param name="dest"></param>
    public static void CopyDirectory(string src, string dest)
    {
      // ディレクトリを作成する
      var directorys = Directory.GetDirectories(src, "*", SearchOption.AllDirectories);
      // Both lists are taken before any copying, so folders created inside dest during the copy
      // are not walked.
      var files = Directory.GetFiles(src, "*", SearchOption.AllDirectories);
      //コピー先のディレクトリがなければ作成する
      Directory.CreateDirectory(dest);
      //親ディレクトリの作成
      foreach (var directory in directorys)
      {
        // Paths are mapped by replacing only the leading src, so src text that appears again
        // deeper in a path is kept.
        Directory.CreateDirectory(dest + directory.Substring(src.Length));
      }

      //コピー元のディレクトリとファイルを再帰的にコピー
      foreach (var file in files)
      {
        // ファイルのコピー
        var destFile = dest + file.Substring(src.Length);
        // Existing files in dest are overwritten.
        File.Copy(file, destFile, true);
      }
    }


    /// <summary>
    /// ファイルをロックしたままにせず画像を読み込む
    /// </summary>
    /// <param name="filePath">画像ファイルパス</param>
    /// <returns>画像の複製</returns>
    public static Image LoadImage(string filePath)
    {
      // Image.FromFile keeps the file locked for as long as the image exists, so a copy is
      // returned and the file image disposed at once.
      using (Image file = Image.FromFile(filePath))
      {
        return new Bitmap(file);
      }
    }

    public static Size GetTextSize(string text, Font fnt)
    {
      // A 1x1 bitmap only supplies a Graphics object for measuring; both are disposed after.
      using (var bmp = new Bitmap(1, 1))
      using (var g = Graphics.FromImage(bmp))
      {
        TextRenderer.DrawText(g, text, fnt, new Point(0, 0), Color.Black);
        return TextRenderer.MeasureText(g, text, fnt);
      }
    }
  }
}
