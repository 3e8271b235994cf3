/*
 * Builds one shared configuration object. Load creates a fresh Instance, reads an XML file from
 * the config subfolder when one exists, and initializes the log writer from its log level. It then
 * fills the legend file paths and legend lists. LoadLegends resolves the legend CSV file names
 * from the setting singleton under a relative legend folder and passes each path to LegendManager
 * together with a built-in default list. Load must run before LoadLegends or GetLegendsWithoutEnds
 * is used, because both read Instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;

using LoggerLib;
using HazardMapCore.Entity.Legend;
using HazardMapCore.Manager;
using HazardMapCore.Utility;

namespace HazardMapCore.Config
{
    /// <summary>
    /// 津波シミュレーション計算支援ツールのxml設定クラス
    /// </summary>
    public class SinsuiConfig : XmlConfig
    {
        /// <summary>
        /// 凡例ファイル保存フォルダ名
        /// </summary>
        private const string LegendCsvFolder = @".\legend";

        /// <summary>
        /// Instance
        /// </summary>
        internal static SinsuiConfig Instance { get; private set; }

        /// <summary>
        /// 凡例ファイルのパス保持場所
        /// </summary>
        internal Dictionary<LegendType, string> LegendCsvPaths { get; set; }

        /// <summary>
        /// 凡例
        /// </summary>
        internal Dictionary<LegendType, List<Legend>> Legends { get; set; }

        /// <summary>
        /// プライベートコンストラクタ
        /// </summary>
        private SinsuiConfig()
        {
        }

        /// <summary>
        /// 指定されたファイルパスからConfig情報を読み込む。
        /// 失敗したときはデフォルトを使用
        /// </summary>
        /// <param name="folderPath">対象ファイルのあるフォルダのパス</param>
        public static void Load(string folderPath)
        {
            // Every call replaces the previous instance, so legend data loaded earlier is
            // discarded and then rebuilt below.
            Instance = new SinsuiConfig();
            XDocument xdoc = null;
            // For example, a folderPath of "." gives ".\config\SinsuiConfig.xml".
            var configFilePath = CreateFilePath(folderPath);
            if (File.Exists(configFilePath))
            {
                // A file that exists but is malformed leaves xdoc null too, so the defaults are
                // used.
                try
                {
                    xdoc = XDocument.Load(configFilePath);
                }
                catch (XmlException)
                {
                    xdoc = null;
                }
            }
            // GetLogLevel accepts a null xdoc, so a missing or unreadable file still initializes
            // logging, at the Error level.
            LogWriter.Init(GetLogLevel(xdoc));

            // その他の情報を反映する
            LoadLegends();
        }

        /// <summary>
        /// Configファイルへのパスを作る
        /// </summary>
        /// <param name="folderPath">対象ファイルのあるフォルダのパス</param>
        /// <returns>Configファイルへのパス</returns>
        private static string CreateFilePath(string folderPath)
        {
            return Path.Combine(folderPath, "config", "SinsuiConfig.xml");
        }

        /// <summary>
        /// LogLevelをXDocumentから取得する
        /// </summary>
        /// <param name="xdoc">設定情報</param>
        /// <returns>LogLevel</returns>
        private static LogLevel GetLogLevel(XDocument xdoc)
        {
            // The default is the Error level's own name, so an absent or empty element still ends
            // up matching Error in the loop.
            var defaultValue = LogLevel.Error.ToString();
            var settingValue = GetSettingString(xdoc, "/sinsui/log/level", defaultValue);

            foreach (var t in Logger.LogLevels)
            {
                // Both sides are upper-cased, so the match ignores case; for example, a setting of
                // "error" matches LogLevel.Error.
                if (t.ToString().ToUpper() == settingValue.ToUpper())
                {
                    return t;
                }
            }

            // This is reached when the text names no level in Logger.LogLevels, for example a
            // misspelled value.
            return LogLevel.Error;
        }

        /// <summary>
        /// 凡例ファイルのパスを求め、凡例情報を読み込む
        /// </summary>
        public static void LoadLegends()
        {
            // The paths are computed first because the private LoadLegends overload reads them
            // from this dictionary. Both results are stored on Instance, so Instance must already
            // exist.
            Instance.LegendCsvPaths = GetLegendCsvPaths();
            Instance.Legends = LoadLegends(Instance.LegendCsvPaths);
        }

        /// <summary>
        /// 凡例ファイルのパスを取得
        /// </summary>
        /// <returns>凡例ファイルのパス</returns>
        private static Dictionary<LegendType, string> GetLegendCsvPaths()
        {
            // The folder is relative, so these paths resolve against the current working
            // directory. The file names come from Setting.Setting.Instance.
            var depthPath = Path.Combine(LegendCsvFolder, Setting.Setting.Instance.DepthLegend.FileName);
            var dzonePath = Path.Combine(LegendCsvFolder, Setting.Setting.Instance.DzoneLegend.FileName);
            return new Dictionary<LegendType, string>()
            {
                { LegendType.FloodDepth, depthPath },
                { LegendType.Dzone, dzonePath },
            };
        }

        /// <summary>
        /// 凡例情報の読み込み
        /// </summary>
        /// <param name="paths">凡例ファイルのパス集合</param>
        /// <returns>凡例の集合</returns>
        private static Dictionary<LegendType, List<Legend>> LoadLegends(Dictionary<LegendType, string> paths)
        {
            // The result holds exactly the two keys that GetLegendCsvPaths creates, FloodDepth and
            // Dzone. A paths dictionary without one of them makes the indexer below throw
            // KeyNotFoundException.
            var ret = new Dictionary<LegendType, List<Legend>>();

            // FloodDepthの凡例を作成

            // 最低限確保しておきたい情報
            var depthDefault = new List<Legend>()
            {
                new Legend(0, 0, 0, 0, Legend.MinValue),                // 色なし（無色）
                new Legend(230, 255, 102, 255, 0.0),                    // 床下浸水 50cm未満
                new Legend(153, 255, 255, 255, 0.5),                    // 床下浸水 50cm以上
                new Legend(230, 166, 255, 255, 3.0),                    // 床上浸水50cm以上~2m未満
                new Legend(153, 64, 255, 255, 5.0),                     // 浸水（2m以上）
            };

            // The depth defaults above use the five-argument constructor, so each is a Range
            // legend. Their first entry, at Legend.MinValue with alpha 0, is the lower end that
            // GetLegendsWithoutEnds skips.
            var depthPath = paths[LegendType.FloodDepth];
            var flooddepthLegend = LegendManager.LoadLegend(depthPath, depthDefault);

            // Mapに登録
            ret.Add(LegendType.FloodDepth, flooddepthLegend);

            //--------------------------------------------------------------------------------------
            // Dzoneの凡例を作成

            // 最低限確保しておきたい情報
            var dzoneValList = new List<Legend>();
            // These defaults use the constructor with a description, so their format is Fix, not
            // Range. The first and last entries are transparent (alpha 0), and the last has the
            // ordinary value 4.
            var dzoneDefault = new List<Legend>()
            {
                new Legend(0, 0, 0, 0, Legend.MinValue, ""),                               // 色なし（無色）
                new Legend(255, 127, 127, 255, 1.0, "家屋倒壊危険ゾーン（氾濫）"),                   // 赤(薄)
                new Legend(255, 63, 63, 255, 2.0, "家屋倒壊危険ゾーン（河岸侵食）"),                 // 赤(中)
                new Legend(255, 0, 0, 255, 3.0, "家屋倒壊危険ゾーン（氾濫＋河岸侵食）"),                 // 赤(濃)
                new Legend(0, 0, 0, 0, 4, ""),                                                     // 色なし（無色）
            };

            // The list created at its declaration is replaced here by whatever LegendManager
            // returns for the dzone path and defaults.
            dzoneValList = LegendManager.LoadLegend(paths[LegendType.Dzone], dzoneDefault);

            // Mapに登録
            ret.Add(LegendType.Dzone, dzoneValList);
            return ret;
        }

        /// <summary>
        /// 凡例で「min」または「max」が設定されているものを除くリストを返す
        /// </summary>
        /// <returns>リスト</returns>
        public List<Legend> GetLegendsWithoutEnds(LegendType type)
        {
            var ret = new List<Legend>();
            // After LoadLegends both LegendType values are present. A type without an entry throws
            // KeyNotFoundException.
            var legend = this.Legends[type];
            foreach (var l in legend)
            {
                // Only exact sentinel values are skipped. With the defaults, the depth entry at
                // Legend.MinValue is dropped, while the dzone entry valued 4 is kept.
                if (l.Value == Legend.MinValue
                    || l.Value == Legend.MaxValue)
                {
                    continue;
                }
                ret.Add(l);
            }
            return ret;
        }
    }
}
