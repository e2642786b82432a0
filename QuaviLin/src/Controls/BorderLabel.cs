/*
 * Draws the label's usual content first and then paints a rectangular frame over it with
 * BorderBrush and BorderThickness. BorderStyle is forced to None on every paint, so only this
 * frame is drawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaviLin.Controls
{
    /// <summary>
    /// 枠線を描画するLabel
    /// </summary>
    public class BorderLabel : Label
    {
        /// <summary>枠線の色</summary>
        [Category("VALBETO")]
        [Description("枠線の色")]
        public Brush BorderBrush { get; set; } = Brushes.DarkOrange;

        /// <summary>枠線の太さ</summary>
        [Category("VALBETO")]
        [Description("枠線の太さ")]
        [DefaultValue(1.0)]
        public float BorderThickness { get; set; } = 2f;

        /// <inheritdoc />
        protected override void OnPaint(PaintEventArgs e)
        {
            // ボーダースタイルは勝手に直す
            BorderStyle = BorderStyle.None;

            // まずは通常通り描画する
            base.OnPaint(e);

            // 枠線を描画する
            using(var pen = new Pen(BorderBrush, BorderThickness))
            {
                // 左方向と上方向は、太さの分だけ内側に描画されることになるので、
                // 内側に寄るのを修正するために、太さの半分だけ補正して描画することにした
                float borderDiff = BorderThickness > 0 ? BorderThickness / 2f : 1f;
                // The pen is centred on the rectangle's edge, so the rectangle is inset by half
                // the thickness. For example, with thickness 2 and width 100, borderDiff is 1, and
                // the rectangle starts at x 1 with width 98. A thickness of 0 or less uses an
                // offset of 1.
                e.Graphics.DrawRectangle(pen, 0f + borderDiff, 0f + borderDiff,
                                              Bounds.Width - 1 - borderDiff, Bounds.Height - 1 - borderDiff);
            }
        }
    }
}
