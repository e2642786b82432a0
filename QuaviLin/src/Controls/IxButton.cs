using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaviLin.Controls
{
    /// <summary>
    /// 背景色を固定できるボタン
    /// </summary>
    public class IxButton : Button
    {
        /// <summary>
        /// Value returned by BackColor whenever IsValbetoStyle is on.
        /// </summary>
        private readonly Color DEFAULT_BACK_COLOR = Color.Transparent;

        /// <summary>プロパティの既定値：伝搬前のUseVisualStyleBackColorの値</summary>
        private const bool DEFAULT_USE_VISUAL_STYLE_BACK_COLOR = true;

        /// <inheritdoc />
        public override Color BackColor
        {
            get
            {
                // While IsValbetoStyle is true, the getter always returns Transparent, whatever
                // was assigned.
                if (IsValbetoStyle)
                {
                    // 伝搬した場合は実際に取得された値は無視する
                    return DEFAULT_BACK_COLOR;
                }
                return base.BackColor;
            }
            // The setter always stores the value, so turning IsValbetoStyle off brings back the
            // last assigned color.
            set
            {
                base.BackColor = value;
            }
        }
        /// <summary>
        /// IsValbetoStyleがtrueのとき：背景色を透明に固定する
        /// </summary>
        [DefaultValue(DEFAULT_USE_VISUAL_STYLE_BACK_COLOR)]
        public bool IsValbetoStyle { get; set; } = DEFAULT_USE_VISUAL_STYLE_BACK_COLOR;
        /// <inheritdoc />
        public new bool UseVisualStyleBackColor
        {
            get
            {
                // Reports true whenever IsValbetoStyle is on. Because this hides rather than
                // overrides, code holding a Button reference reads the base value instead.
                return IsValbetoStyle || base.UseVisualStyleBackColor;
            }
            set
            {
                base.UseVisualStyleBackColor = value;
            }
        }
    }
}
