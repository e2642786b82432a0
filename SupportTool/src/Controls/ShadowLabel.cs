using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    /// <summary>
    /// Paints Text itself without calling base.OnPaint, so text always starts at the top-left
    /// corner and the label's own text alignment is not applied.
    /// </summary>
    public class ShadowLabel : Label
    {
        #region Fields (6)

        private bool _drawShadow = true;
        /// <summary>
        /// The shadow is drawn at (3,3) while the text is at (0,0), so the label needs about 3
        /// spare pixels to the right and below, or the shadow is clipped.
        /// </summary>
        private float _yOffset = 3; // draw the shadow 3 pixels below  the text
        private float _xOffset = 3; // draw the shadow 3 pixels to the right of the text
        private Color _shadowColor = Color.DarkGray; // draw shadow of control in dark gray
        /// <summary>
        /// Null means no gradient, and the plain BackColor from the normal background paint stays.
        /// </summary>
        private Color? _backColorGradientEnd = null; // to be used to draw a gradient background behind the control
        private float _backColorGradientAngle = 0; // draw the gradient from left to right by default

        #endregion Fields

        #region Properties (3)

        [Category("Appearance"), Description("Set to true to draw the gradient background"), DefaultValue(true)]
        public bool DrawShadow
        {
            get { return _drawShadow; }
            set
            {
                _drawShadow = value;
                Invalidate(); //must call repaint
            }
        }

        [Category("Appearance"), Description("Set to background gradient angle (0:left->right)"), DefaultValue(null)]
        public float BackColorGradientAngle
        {
            get { return _backColorGradientAngle; }
            set
            {
                _backColorGradientAngle = value;
                Invalidate();
            }
        }

        [Category("Appearance"), Description("Set to true to draw the gradient background"), DefaultValue(null)]
        public Color? BackColorGradientEnd
        {
            get { return _backColorGradientEnd; }
            set
            {
                _backColorGradientEnd = value;
                Invalidate();
            }
        }

        #endregion Properties

        #region Methods (1)

        // Protected Methods (1) 
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;// best for scaling downwards
            g.SmoothingMode = SmoothingMode.HighQuality;

            // draw gradient background if end background is defined
            if (BackColorGradientEnd.HasValue)
            {
                // The gradient runs from BackColor to the end colour across the whole control.
                LinearGradientBrush bckBrush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), BackColor, BackColorGradientEnd.Value, _backColorGradientAngle, true);

                g.FillRectangle(bckBrush, 0, 0, Width, Height);
            }

            // The shadow must be drawn before the text so the text covers it where they overlap.
            if (DrawShadow)
            {
                g.DrawString(Text, Font, new SolidBrush(_shadowColor), _xOffset, _yOffset, StringFormat.GenericDefault);
            }

            // ok now draw the actual text

            g.DrawString(Text, Font, new SolidBrush(ForeColor), 0, 0, StringFormat.GenericDefault);
        }

        #endregion Methods
    }
}
