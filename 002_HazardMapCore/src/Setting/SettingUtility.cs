/*
 * Maps a legend kind to the CSV file name for the depth legend or the danger zone legend, and
 * gives the full path of the legend folder under the current directory.
 */
using System.IO;

namespace HazardMapCore.Setting
{
  /// <summary>
  /// ユーティリティクラス
  /// </summary>
  class SettingUtility
  {
    /// <summary>
    /// デフォルトの凡例ファイルの設置場所を取得する
    /// </summary>
    /// <returns></returns>
    public static string GetLegendFolderPath()
    {
      return Path.GetFullPath(@".\legend");
    }

    /// <summary>
    /// 浸水深の凡例ファイルの取得
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public static string GetDepthLegendFileName(LegendKind kind)
    {
      switch (kind)
      {
        case LegendKind.Sinsui:
          return "浸水想定区域図電子化用ツール_浸水深用.csv";
        case LegendKind.Nlni:
          return "国土数値情報_浸水想定区域(A31)用.csv";
        default:
          // Any kind other than the two listed falls back to the file name already stored in the
          // shared Setting instance, so Instance must be loaded before this path runs.
          return Setting.Instance.DepthLegend.FileName;
      }
    }

    /// <summary>
    /// 危険区域の凡例ファイルの取得
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public static string GetDzoneLegendFileName(LegendKind kind)
    {
      switch (kind)
      {
        case LegendKind.Sinsui:
          return "浸水想定区域図電子化用ツール_危険区域用.csv";
        case LegendKind.Nlni:
          return "国土数値情報_土砂災害警戒区域(A33)用.csv";
        default:
          return Setting.Instance.DzoneLegend.FileName;
      }
    }

  }
}
