/*
 * PictureBox whose painting uses a selectable interpolation mode, defaulting to nearest neighbour
 * so scaled images keep hard pixel edges.
 */
using System.Drawing;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SupportTool.Ixg.Controls
{
    class IxgImageBox : PictureBox
    {
        [
        DefaultValue(typeof(InterpolationMode), "NearestNeighbor"),
        Description("画像のレンダリングに使用される補間を指定します。")
        ]
        public InterpolationMode Interpolation
        {
            get { return this.interpolation; }
            set
            {
                // InterpolationMode.Invalid cannot be applied to a Graphics, so it is rejected,
                // and any valid change triggers a repaint.
                if (value == InterpolationMode.Invalid)
                {
                    throw new ArgumentException(@"""Invalid"" は有効な値ではありません。");
                }

                this.interpolation = value;
                this.Invalidate();
            }
        }
        private InterpolationMode interpolation = InterpolationMode.NearestNeighbor;

        protected override void OnPaint(PaintEventArgs pe)
        {
            // 補間方法・画素の描画方法を指定する
            pe.Graphics.InterpolationMode = interpolation;
            // The half-pixel offset keeps nearest-neighbour scaling from shifting the image by
            // half a pixel at its edges.
            pe.Graphics.PixelOffsetMode = PixelOffsetMode.Half;

            base.OnPaint(pe);
        }
    }
}
