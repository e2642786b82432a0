/*
 * A custom-drawn button that fills a rounded rectangle with a vertical two-colour gradient and
 * draws its text as an outlined path. Four palettes are kept as designer-visible colour
 * properties: normal, pressed, hovered and disabled. The mouse overrides set IsMouseDown and
 * IsMouseOver and call Invalidate. OnPaint picks the palette by Enabled first, then pressed, then
 * hovered. A text change also causes a repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DravoDex.WinForms.Controls
{
    public sealed class GradientButton : Control
    {
        /// <summary>
        /// In every palette the colour ending in 1 is the top of the vertical gradient and the
        /// colour ending in 2 is the bottom.
        /// </summary>
        [Description("通常状態の背景色(上部)")]
        [Category("VALBETO")]
        public Color BackgroundColor1 { get; set; } = Color.White;

        [Description("通常状態の背景色(下部)")]
        [Category("VALBETO")]
        public Color BackgroundColor2 { get; set; } = Color.Orange;

        [Description("通常状態の境界線色")]
        [Category("VALBETO")]
        public Color BorderColor { get; set; } = Color.SteelBlue;


        [Description("MouseDown状態の背景色(上部)")]
        [Category("VALBETO")]
        public Color MouseDownBackgroundColor1 { get; set; } = Color.WhiteSmoke;

        [Description("MouseDown状態の背景色(下部)")]
        [Category("VALBETO")]
        public Color MouseDownBackgroundColor2 { get; set; } = Color.DarkOrange;

        [Description("MouseDown状態の境界線色")]
        [Category("VALBETO")]
        public Color MouseDownBorderColor { get; set; } = Color.DimGray;


        [Description("MouseOver状態の背景色(上部)")]
        [Category("VALBETO")]
        public Color MouseOverBackgroundColor1 { get; set; } = Color.White;

        [Description("MouseOver状態の背景色(下部)")]
        [Category("VALBETO")]
        public Color MouseOverBackgroundColor2 { get; set; } = Color.LightSalmon;

        [Description("MouseOver状態の境界線色")]
        [Category("VALBETO")]
        public Color MouseOverBorderColor { get; set; } = Color.SteelBlue;

        /// <summary>
        /// The normal, pressed and hovered states share this text colour pair, while the disabled
        /// state has its own pair.
        /// </summary>
        [Description("Enabled状態の文字色")]
        [Category("VALBETO")]
        public Color FontColor { get; set; } = Color.White;

        [Description("Enabled状態の文字境界線色")]
        [Category("VALBETO")]
        public Color FontBorderColor { get; set; } = Color.OrangeRed;


        [Description("Disabled状態の背景色(上部)")]
        [Category("VALBETO")]
        public Color DisabledBackgroundColor1 { get; set; } = Color.LightGray;

        [Description("Disabled状態の背景色(下部)")]
        [Category("VALBETO")]
        public Color DisabledBackgroundColor2 { get; set; } = Color.LightGray;

        [Description("Disabled状態の境界線色")]
        [Category("VALBETO")]
        public Color DisabledBorderColor { get; set; } = Color.DimGray;

        [Description("Disabled状態の文字色")]
        [Category("VALBETO")]
        public Color DisabledFontColor { get; set; } = Color.DarkGray;

        [Description("Disabled状態の文字境界線色")]
        [Category("VALBETO")]
        public Color DisabledFontBorderColor { get; set; } = Color.DarkGray;


        /// <summary>
        /// These flags are set only by the mouse overrides below and read by OnPaint to choose a
        /// palette.
        /// </summary>
        [Browsable(false)]
        public bool IsMouseDown { get; private set; }
        [Browsable(false)]
        public bool IsMouseOver { get; private set; }


        public GradientButton()
        {
            // ちらつき防止
            DoubleBuffered = true;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            IsMouseDown = true;

            // Invalidate queues a repaint so that the pressed palette shows at once.
            Invalidate();
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            IsMouseDown = false;

            Invalidate();
            base.OnMouseUp(mevent);
        }
        protected override void OnMouseEnter(System.EventArgs e)
        {
            IsMouseOver = true;

            Invalidate();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(System.EventArgs e)
        {
            IsMouseOver = false;
            // Leaving also clears the pressed flag, so when the cursor is dragged out while the
            // button is held, the pressed look is dropped.
            IsMouseDown = false;

            Invalidate();
            base.OnMouseLeave(e);
        }
        protected override void OnPaint(PaintEventArgs ev)
        {
            Graphics graph = ev.Graphics;

            // アンチエイリアス
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.CompositingQuality = CompositingQuality.GammaCorrected;

            // パレットを取得
            Color bgCol1, bgCol2, borderCol;
            Color fontCol, borderFontCol;

            if (this.Enabled)
            {
                // Pressed takes priority over hover, so a held button under the cursor uses the
                // MouseDown palette.
                if (this.IsMouseDown)
                {
                    bgCol1 = this.MouseDownBackgroundColor1;
                    bgCol2 = this.MouseDownBackgroundColor2;
                    borderCol = this.MouseDownBorderColor;
                }
                else if (this.IsMouseOver)
                {
                    bgCol1 = this.MouseOverBackgroundColor1;
                    bgCol2 = this.MouseOverBackgroundColor2;
                    borderCol = this.MouseOverBorderColor;
                }
                else
                {
                    bgCol1 = this.BackgroundColor1;
                    bgCol2 = this.BackgroundColor2;
                    borderCol = this.BorderColor;
                }

                fontCol = this.FontColor;
                borderFontCol = this.FontBorderColor;
            }
            else
            {
                // When disabled, this palette is used whatever the mouse flags say.
                bgCol1 = DisabledBackgroundColor1;
                bgCol2 = DisabledBackgroundColor2;
                borderCol = DisabledBorderColor;

                fontCol = DisabledFontColor;
                borderFontCol = DisabledFontBorderColor;
            }

            // グラデーションを設定
            using (LinearGradientBrush brush = new LinearGradientBrush(new RectangleF(0, 0, this.Size.Width, this.Size.Height), bgCol1, bgCol2, LinearGradientMode.Vertical))
            {
                // Subtracting 1 from the width and height keeps the right and bottom border inside
                // the control. For example, a 100x30 control is outlined from (0,0) to (99,29).
                Rectangle borderRect = new Rectangle(0, 0, this.Size.Width - 1, this.Size.Height - 1);

                // ボタンの背景を描写する
                GraphicsPath path = this._RoundRect(borderRect, 6);
                // The fill and the outline share one path, so the border follows the rounded
                // corners.
                graph.FillPath(brush, path);
                graph.DrawPath(new Pen(borderCol), path);
            }

            // Textがあれば表示を行う
            if (this.Text?.Any() == true)
            {
                // The GDI+ measured size is used only to centre the text path in the client area.
                SizeF size = graph.MeasureString(this.Text, this.Font);

                GraphicsPath path = new GraphicsPath();
                // Font.Size is in points, and multiplying by DpiX/72 converts it to the pixel em
                // size. For example, 9pt at 96 DPI gives 12.
                path.AddString(this.Text,
                            this.Font.FontFamily,
                            (int)this.Font.Style,
                            this.Font.Size * graph.DpiX / 72f,
                            new Point((this.ClientSize.Width - (int)size.Width) / 2, (this.ClientSize.Height - (int)size.Height) / 2),
                            StringFormat.GenericDefault);
                // The outline is drawn before the fill, so the fill covers the inner half of the
                // outline stroke.
                graph.DrawPath(new Pen(borderFontCol), path);
                graph.FillPath(new SolidBrush(fontCol), path);
            }
        }
        /// <summary>
        /// Builds a closed path of four quarter arcs joined by straight edges, going clockwise from
        /// the top-left at start angles 180, 270, 0 and 90 degrees. Each arc sits in a square with
        /// sides of radius * 2 at its corner.
        /// </summary>
        GraphicsPath _RoundRect(RectangleF rect, int radius)
        {
            var res = new GraphicsPath();

            res.StartFigure();

            res.AddArc(rect.Left, rect.Top, radius * 2, radius * 2, 180, 90);
            res.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);

            res.AddArc(rect.Right - radius * 2, rect.Top, radius * 2, radius * 2, 270, 90);
            res.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);

            res.AddArc(rect.Right - radius * 2, rect.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
            res.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);

            res.AddArc(rect.Left, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);
            res.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);

            res.CloseFigure();

            return res;
        }
        protected override void OnTextChanged(System.EventArgs e)
        {
            // A repaint is needed because OnPaint draws Text itself.
            this.Invalidate();

            base.OnTextChanged(e);
        }
    }
}
