using HazardMapCore.Entity;

namespace HazardMapCore.Setting
{
  /// <summary>
  /// 凡例設定
  /// </summary>
  public class LegendSetting : BaseEntity
  {
    /// <summary>
    /// 凡例タイプ
    /// Sinsui:浸水想定区域図電子化用ツール（デフォルト）
    /// Nlni:国土数値情報
    /// </summary>
    public LegendKind Kind { get; set; }

    /// <summary>
    /// 凡例設定ファイル名
    /// </summary>
    public string FileName { get; set; }
  }
}
