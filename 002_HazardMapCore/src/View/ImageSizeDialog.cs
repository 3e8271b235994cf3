/*
 * Modal dialog that asks for an output image width and height and a capture interval. Callers read
 * the values through the read-only properties after the dialog closes. OK and Cancel set
 * DialogResult directly with no validation, because each input box already limits its value to a
 * range.
 */
using System;
using System.Windows.Forms;

namespace HazardMapCore.View
{
    /// <summary>
    /// 出力画像サイズ指定のView
    /// </summary>
    public class ImageSizeDialog : BaseForm
    {
        #region コントロール

        private Label lblImageWidth;
        private NumericUpDown nudImageWidth;
        private Label lblImageHeight;
        private NumericUpDown nudImageHeight;
        private Label lblInterval;
        private NumericUpDown nudInterval;
        private Button btnOK;
        private Button btnCancel;

        #endregion

        #region プロパティ

        /// <summary>
        /// 画像の幅(ピクセル)
        /// </summary>
        public int ImageWidth
        {
            // Range 1 to 20000 pixels, starting at 1920; the decimal Value is cast to int.
            get { return (int)this.nudImageWidth.Value; }
        }

        /// <summary>
        /// 画像の高さ(ピクセル)
        /// </summary>
        public int ImageHeight
        {
            get { return (int)this.nudImageHeight.Value; }
        }

        /// <summary>
        /// キャプチャ間隔(ミリ秒)
        /// </summary>
        public int IntervalMilliSec
        {
            // Range 1 to 60000 milliseconds, starting at 1000.
            get { return (int)this.nudInterval.Value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ImageSizeDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 数値入力欄を作成する
        /// </summary>
        /// <param name="top">表示位置(上)</param>
        /// <param name="max">最大値</param>
        /// <param name="value">初期値</param>
        /// <returns>数値入力欄</returns>
        private NumericUpDown CreateNumericUpDown(int top, int max, int value)
        {
            // Each input shares one column and size, has a minimum of 1 and is right-aligned.
            // Minimum and Maximum are set before Value, and the caller's initial value must lie
            // between 1 and max or setting Value throws.
            return new NumericUpDown()
            {
                Location = new System.Drawing.Point(130, top),
                Size = new System.Drawing.Size(100, 19),
                Minimum = 1,
                Maximum = max,
                Value = value,
                TextAlign = HorizontalAlignment.Right
            };
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitializeComponent()
        {
            this.lblImageWidth = new System.Windows.Forms.Label() { AutoSize = true, Location = new System.Drawing.Point(12, 14), Text = "幅(ピクセル)" };
            this.nudImageWidth = this.CreateNumericUpDown(12, 20000, 1920);
            this.lblImageHeight = new System.Windows.Forms.Label() { AutoSize = true, Location = new System.Drawing.Point(12, 41), Text = "高さ(ピクセル)" };
            this.nudImageHeight = this.CreateNumericUpDown(39, 20000, 1080);
            this.lblInterval = new System.Windows.Forms.Label() { AutoSize = true, Location = new System.Drawing.Point(12, 68), Text = "キャプチャ間隔(ミリ秒)" };
            this.nudInterval = this.CreateNumericUpDown(66, 60000, 1000);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(74, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(155, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ImageSizeDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 135);
            this.Controls.AddRange(new Control[] { this.lblImageWidth, this.nudImageWidth, this.lblImageHeight, this.nudImageHeight, this.lblInterval, this.nudInterval, this.btnOK, this.btnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageSizeDialog";
            this.Text = "画像サイズ";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
