/*
 * Loads a colour legend from a comma-separated Shift_JIS text file, writing the defaults when the
 * file is missing, and maps numeric values to legend ranks and colours. LoadLegend and SaveLegend
 * are static and work on plain lists. An instance wraps a list with the "min" rows removed, and
 * GetRank, GetLevel and GetColor all index that filtered list, so a rank only has meaning against
 * the same LegendManager.
 */
using HazardMapCore.Entity.Legend;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace HazardMapCore.Manager
{
    public class LegendManager
    {
        /// <summary>
        /// Code page 932 is Shift_JIS; reading and writing both use it, so a saved file loads back
        /// with the same characters.
        /// </summary>
        static readonly Encoding SjisEnc = System.Text.Encoding.GetEncoding(932);

        public List<Legend> Legends;

        public LegendManager(List<Legend> legends)
        {
            // Rows loaded with the value "min" hold double.MinValue and are dropped here, so ranks
            // count only the remaining entries.
            Legends = legends.Where(l => l.Value != Double.MinValue).ToList();
        }

        public static List<Legend> LoadLegend(String filePath, List<Legend> defaultLegend)
        {
            // 凡例ファイルが見つからない
            if (!File.Exists(filePath))
            {
                // A missing file is created from the defaults, and the same default list is
                // returned.
                SaveLegend(filePath, defaultLegend);
                return defaultLegend;
            }

            var legends = new List<Legend>();
            foreach (var l in File.ReadAllLines(filePath, SjisEnc))
            {
                var cells = l.Split(',').Select(c => c.Trim()).ToArray();
                // A line with any other cell count, including an empty line (one cell), discards
                // everything parsed so far and returns the defaults without rewriting the file.
                if (cells.Length != 5 && cells.Length != 6)
                {
                    return defaultLegend;
                }

                // The first four cells must each be an integer from 0 to 255; "256" or "-1" makes
                // GetRgba return null.
                var rgba = cells.Where((c, index) => index <= 3).Select(c => GetRgba(c)).ToArray(); // データ型違反
                if (rgba.Any(c => !c.HasValue)) // データ型違反
                {
                    return defaultLegend;
                }
                var value_str = cells[4];
                if (String.IsNullOrEmpty(value_str)) // データ型違反
                {
                    return defaultLegend;
                }
                double value = 0.0;
                // "min" and "max" match regardless of case and map to the double extremes, so
                // those rows sort first and last in the ascending order GetRank relies on.
                if ("min".ToLower().Equals(value_str.ToLower()))
                {
                    value = double.MinValue;
                }
                else if ("max".ToLower().Equals(value_str.ToLower()))
                {
                    value = double.MaxValue;
                }
                else if (!double.TryParse(value_str, out value)) // データ型違反
                {
                    return defaultLegend;
                }
                if (cells.Length > 5)
                {
                    legends.Add(new Legend(rgba[0].Value, rgba[1].Value, rgba[2].Value, rgba[3].Value, value, cells[5]));
                    legends.Last().Description = cells[5];
                }
                else
                {
                    legends.Add(new Legend(rgba[0].Value, rgba[1].Value, rgba[2].Value, rgba[3].Value, value));
                }
            }

            return legends.OrderBy(l => l.Value).ToList();
        }

        public static void SaveLegend(String filePath, List<Legend> legends)
        {
            var dirName = Path.GetDirectoryName(filePath);
            // フォルダがなければ作成
            if (!Directory.Exists(dirName))
                Directory.CreateDirectory(dirName);

            using (var sw = new StreamWriter(filePath, false, SjisEnc))
            {
                foreach (var l in legends)
                {
                    sw.WriteLine(l.ToString());
                }
            }
        }

        private static byte? GetRgba(String value)
        {
            if (String.IsNullOrEmpty(value))
                return null;
            byte rgba;
            if (!byte.TryParse(value, out rgba))
            {
                return null;
            }

            return rgba;
        }

        public Boolean IsRankOutOfRange(int rank)
        {
            return Legends[rank].Value == Double.MinValue;
        }

        /// <summary>
        /// Returns the last index whose value is at or below the input, assuming ascending order.
        /// With values 0, 0.5 and 1.0 and input 0.7, index 0 is skipped because 0.5 &lt;= 0.7, and
        /// index 1 is returned because 1.0 &gt; 0.7. An input below the first value returns -1.
        /// </summary>
        public int GetRank(double value)
        {
            for (var i = 0; i < Legends.Count; i++)
            {
                if (Legends[i].Value <= value)
                {
                    if (i < Legends.Count - 1 && Legends[i + 1].Value <= value)
                        continue;
                    return i;
                }
            }
            return -1;
        }

        public double GetLevel(int rank)
        {
            return Legends[rank].Value;
        }

        public Color GetColor(int rank)
        {
            // Only ranks 0 to Count-2 get their colour; -1 and the last rank both give fully
            // transparent black.
            if (0 <= rank && rank < Legends.Count - 1)
            {
                return Legends[rank].LegendColor;
            }
            else
            {
                return Color.FromArgb(0, 0, 0, 0);
            }
        }
    }
}
