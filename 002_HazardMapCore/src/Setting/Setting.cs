/*
 * Holds the application's settings as one shared instance, loaded from and saved to an XML file
 * under the current working directory. Both legend entries start as the Sinsui kind, with file
 * names taken from SettingUtility.
 */
using System.IO;
using HazardMapCore.Entity;

namespace HazardMapCore.Setting
{
  public class Setting : BaseEntity
  {
    /// <summary>
    /// 設定クラスのインスタンス
    /// </summary>
    public static Setting Instance { get; set; }

    /// <summary>
    /// 設定ファイルを読み込む
    /// </summary>
    public static void LoadSetting()
    {
      // The defaults are assigned before the file check. A missing file therefore keeps them, and
      // Instance already holds them if loading throws.
      Instance = new Setting();
      var settingFile = GetFilePath();
      if (File.Exists(settingFile))
      {
        Instance = Load<Setting>(settingFile);
      }
    }

    /// <summary>
    /// 設定ファイルを保存する
    /// </summary>
    public void SaveSetting()
    {
      var path = GetFilePath();
      var parentPath = Path.GetDirectoryName(path);
      if (!Directory.Exists(parentPath))
      {
        Directory.CreateDirectory(parentPath);
      }
      Save(path);
    }

    /// <summary>
    /// 設定ファイルの保存場所を取得する
    /// </summary>
    /// <returns></returns>
    private static string GetFilePath()
    {
      // The path is resolved against the current directory each time it is called, so changing the
      // working directory moves the file. SaveSetting creates the folder before writing.
      return Path.GetFullPath(Path.Combine(@".\setting", "Setting.xml"));
    }

    /// <summary>
    /// 凡例情報＿浸水深
    /// </summary>
    public LegendSetting DepthLegend { get; set; } = new LegendSetting
    {
      Kind = LegendKind.Sinsui,
      FileName = SettingUtility.GetDepthLegendFileName(LegendKind.Sinsui),
    };

    /// <summary>
    /// 凡例情報＿危険区域
    /// </summary>
    public LegendSetting DzoneLegend { get; set; } = new LegendSetting
    {
      Kind = LegendKind.Sinsui,
      FileName = SettingUtility.GetDzoneLegendFileName(LegendKind.Sinsui)
    };
  }
}
