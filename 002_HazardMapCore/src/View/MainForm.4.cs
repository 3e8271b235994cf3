/*
 * Keeps the hatch list view, the map in browserCtrl and the project's LayerHatch list in step when
 * hatches are selected, deleted or editing ends. It also rebuilds the legend panel from
 * SinsuiConfig legends for the flood-depth or danger-zone tab, and releases components on
 * disposal. DeleteHatch rebuilds both the map hatches and ProjMngr.Project.LayerHatch from the
 * list items that are not selected, so the list view is the source the other two are rebuilt from.
 * SetLegends(string) picks the legend set and title, then SetLegends(List) lays out one swatch and
 * one text row per legend.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HazardMapCore.Config;
using HazardMapCore.Entity;
using HazardMapCore.Entity.Legend;
using HazardMapCore.Entity.Project;
using HazardMapCore.Manager;
using HazardMapCore.Map;
using HazardMapCore.Utility;

namespace HazardMapCore.View
{
    /// <summary>
    /// 津波ハザードマップツールのメインフォーム
    /// </summary>
    public partial class MainForm : BaseForm
    {
        #region 設定

        #region ハッチ塗りタブ

        /// <summary>
        /// ハッチ項目の選択
        /// </summary>
        private void SelectHatch()
        {
            // With no selection there is nothing to highlight or center on, so the map is left as
            // it is.
            if (lstHatchList.SelectedItems.Count == 0)
            {
                return;
            }

            try
            {
                SuspendLayout();

                LayerHatchEntity targetHatch = null;
                // SelectedItems is only enumerable here, so the loop takes the first selected item
                // and stops; with several items selected, only the first one is shown.
                foreach (var item in lstHatchList.SelectedItems)
                {
                    targetHatch = (item as ListViewItem).Tag as LayerHatchEntity;
                    break;
                }

                browserCtrl.SelectHatch(targetHatch.Hatch);

                //　地図の中心点に移動する処理
                CoordinateEntity coordinate = new CoordinateEntity()
                {
                    Lat = targetHatch.Hatch[0].Lat,
                    Lon = targetHatch.Hatch[0].Lon
                };
                // The map is centered on the hatch's first point (Hatch[0]), not on the middle of
                // its shape.
                browserCtrl.Move2Center(coordinate);

            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// 選択中のハッチ項目を削除
        /// </summary>
        private void DeleteHatch()
        {
            // There is no early return when nothing is selected: every item is then kept, and the
            // map and project list are rebuilt with the same hatches in the same order.
            try
            {
                SuspendLayout();

                // 一旦地図上のハッチを空にする
                browserCtrl.ClearHatch();

                // ここで地図ファイルとして持っている情報(リスト)を作り直す
                ProjMngr.Project.LayerHatch.Clear();

                // 削除してもインデックスがずれないようにリストの下から走査する
                for (int i = lstHatchList.Items.Count - 1; i >= 0; i--)
                {
                    var item = lstHatchList.Items[i];
                    if (!item.Selected)
                    {
                        var targetHatch = item.Tag as LayerHatchEntity;
                        // Because the loop runs from the bottom, kept hatches are added to the map
                        // in reverse list order; inserting each at the head keeps the project in
                        // list order.
                        browserCtrl.AddHatch(targetHatch.Hatch);

                        // Together with the bottom-up loop, inserting at index 0 leaves LayerHatch
                        // in the list's top-to-bottom order.
                        ProjMngr.Project.LayerHatch.Insert(0, targetHatch);
                    }
                    else
                    {
                        lstHatchList.Items.RemoveAt(i);
                    }
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// ハッチ項目画面の初期化
        /// </summary>
        private void ResetHatch()
        {
            // Selection is cleared before EndHatch re-enables the hatch button and turns hatch
            // mode off in the browser.
            UnselectHatch();

            EndHatch();
        }

        /// <summary>
        /// ハッチ編集終了時の処理
        /// </summary>
        private void EndHatch()
        {
            // Only the button change goes through InvokeUiThreadRequired; SetHatchMode(false) is
            // called directly afterwards.
            InvokeUiThreadRequired(this, () =>
            {
                btnHatch.Enabled = true;
            });

            browserCtrl.SetHatchMode(false);
        }

        #endregion
        #region 地図

        /// <summary>
        /// 凡例名に応じた凡例の設定。
        /// </summary>
        /// <param name="legendName">凡例名</param>
        private void SetLegends(string legendName)
        {
            List<Legend> legends = new List<Legend>();

            string legengTitle;

            // Only the flood-depth and danger-zone tab names produce a legend; any other name
            // returns before grpLegend is changed, so the previous legend stays on screen.
            if (legendName == TabNameSinsui)
            {
                // 浸水深
                legends = SinsuiConfig.Instance.GetLegendsWithoutEnds(LegendType.FloodDepth);
                // Only the flood-depth title carries the [m] unit.
                legengTitle = string.Format("凡例 ： {0}[m]", legendName);
            }
            else if (legendName == TabNameDZone)
            {
                // 危険区域
                legends = SinsuiConfig.Instance.GetLegendsWithoutEnds(LegendType.Dzone);
                legengTitle = string.Format("凡例 ： {0}", legendName);
            }
            else
            {
                return;
            }

            grpLegend.Text = legengTitle;
            SetLegends(legends);
        }

        /// <summary>
        /// 数値の範囲の書式を取得する
        /// </summary>
        /// <returns>書式</returns>
        private string GetRangeFormat()
        {
            string decimalFormat = this.GetDecimalFormat();

            // With one decimal place this gives "{0:0.0} - {1:0.0}", so values 0.3 and 1 render as
            // "0.3 - 1.0".
            return "{0:" + decimalFormat + "} - {1:" + decimalFormat + "}";
        }

        /// <summary>
        /// 数値の以上の書式を取得する
        /// </summary>
        /// <returns>書式</returns>
        private string GetOverFormat()
        {
            string decimalFormat = this.GetDecimalFormat();

            return "{0:" + decimalFormat + "} 以上";
        }

        /// <summary>
        /// 小数点以下の桁数から、小数点の書式部分を取得する
        /// </summary>
        /// <returns>書式</returns>
        private string GetDecimalFormat()
        {
            int decimalLength = this.GetDecimalLength();

            // PadRight on an empty string builds a run of zeros: length 1 gives "0.0" and length 2
            // would give "0.00".
            return "0." + string.Empty.PadRight(decimalLength
                , '0');
        }

        /// <summary>
        /// 小数点以下の桁数を取得する
        /// </summary>
        /// <returns>小数点以下の桁数</returns>
        private int GetDecimalLength()
        {
            // This fixed value sets the precision of every range and "over" label built by the
            // format helpers.
            return 1;
        }

        /// <summary>
        /// 凡例を凡例パネルに設定する
        /// </summary>
        /// <param name="legends">凡例エンティティ群</param>
        private void SetLegends(List<Legend> legends)
        {
            string rangeFormat = GetRangeFormat();
            string overFormat = GetOverFormat();

            // Starts at the text box's own width of 90, so boxes only grow beyond it, never
            // shrink.
            int maxWidth = 90;

            // Existing swatches and text boxes are disposed and removed first, so rebuilding the
            // legend never leaves rows from the previous legend type.
            grpLegend.Controls.Cast<Control>().ToList().ForEach(c => c.Dispose());
            grpLegend.Controls.Clear();
            TextBox lastTextBox = null;
            // Each row sits 24 pixels below the previous one, starting at 20: row 0 at Top 20, row
            // 2 at Top 68.
            for (int i = 0; i < legends.Count(); i++)
            {
                // 色見本の部分
                PictureBox pb = new PictureBox()
                {
                    Name = string.Format("pbLegend{0}", i),
                    Width = 82,
                    Height = 19,
                    Left = 10,
                    Top = 20 + (24 * i),
                    BackColor = legends[i].LegendColor
                };
                grpLegend.Controls.Add(pb);

                // 凡例の文字列の部分
                string legendText = "";
                // Legends with any format other than Fix or Range keep an empty label.
                if (legends[i].LegendFormat == LegendFormatType.Fix)
                {
                    // 普通に文字列として設定
                    legendText = legends[i].Description;
                }
                else if (legends[i].LegendFormat == LegendFormatType.Range)
                {
                    // 範囲指定
                    if (i < legends.Count() - 1)
                    {
                        // 末端じゃない場合、範囲として
                        legendText = string.Format(rangeFormat
                            , legends[i].Value
                            , legends[i + 1].Value);
                    }
                    else
                    {
                        // 末端の場合は「以上」として表示
                        legendText = string.Format(overFormat
                            , legends[i].Value);
                    }
                }

                // 文字列の幅が現在のテキストボックスの幅より長くなってる場合、
                // テキストボックスを広げるため、幅を記録する
                int textWidth = Util.GetTextSize(legendText, this.Font).Width;
                // maxWidth ends up as the widest label measured with the form font, or 90 if every
                // label fits.
                if (maxWidth < textWidth)
                {
                    maxWidth = textWidth;
                }

                TextBox textBox = new TextBox()
                {
                    Name = string.Format("txtLegend{0}", i),
                    Width = 90,
                    Height = 19,
                    Left = 98,
                    Top = 20 + (24 * i),
                    Text = legendText,
                    ReadOnly = true,
                    TabStop = false
                };

                // Every row but the last always gets its text box, while the last row's box is
                // added only when its label is not empty. Its swatch is added either way.
                if ((i == legends.Count() - 1 && !string.Empty.Equals(legendText)) ||
                    i < legends.Count() - 1)
                {
                    grpLegend.Controls.Add(textBox);
                    // The last text box actually added is the one the panel height is measured
                    // from.
                    lastTextBox = textBox;
                }
            }

            // 凡例のテキストボックスの幅を記録した最大幅に揃える
            grpLegend.Controls.OfType<TextBox>()
                .Where(c => c.Name.ToLower().IndexOf("txtlegend") > -1).ToList()
                .ForEach(c => c.Width = maxWidth);

            // パネルの大きさを拡張する
            pnlLegend.Height = lastTextBox.Top + (lastTextBox.Height + 20 + 10);
        }

        #endregion

        #endregion

        #region 後始末

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // This is the standard designer disposal: the components container is disposed only on
            // an explicit Dispose call, and the base form then releases its own controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
