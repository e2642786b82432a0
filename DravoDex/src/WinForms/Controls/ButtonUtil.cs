/*
 * Draws a themed push button with a centred caption, either onto a Graphics the caller gives or
 * into a new bitmap sized to fit the caption. ImageCreate measures the text on a scratch bitmap
 * and allocates an image at least 6 pixels larger than the text in each direction. It draws into
 * that image through Draw, then passes the result through a GDI bitmap handle, which is freed with
 * DeleteObject.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;

namespace DravoDex.WinForms.Controls
{
    public static class ButtonUtil
    {
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        public static void Draw(Graphics graph, int width, int height, bool focused, PushButtonState buttonState, string caption, Font font)
        {
            ButtonRenderer.DrawButton(graph, new Rectangle(0, 0, width, height), focused, buttonState);

            var size = graph.MeasureString(caption, font);
            var c = SystemColors.ControlText;
            var fc = new SolidBrush(Color.FromArgb(c.A, c.R, c.G, c.B));
            // A negative inflate shrinks the full rectangle by half the spare space on each side.
            // For example, width 100 and text width 40 inflate by -30, which leaves a box 40 wide
            // at x = 30.
            var captionRect = Rectangle.Inflate(new Rectangle(0, 0, width, height), -(int)(width - size.Width) / 2, -(int)(height - size.Height) / 2);
            graph.DrawString(caption, font, fc, captionRect);
        }
        public static Bitmap ImageCreate(int widthMin, int heightMin, bool focused, PushButtonState buttonState, string caption, Font font)
        {
            SizeF size;
            using (var calcImage = new Bitmap(widthMin, heightMin))
            {
                var calcGraph = Graphics.FromImage(calcImage);
                size = calcGraph.MeasureString(caption, font);
            }

            // Each side is the larger of the requested minimum and the rounded-up text size plus
            // 6, so the caption always fits.
            using (var image = new Bitmap(Math.Max(widthMin, (int)Math.Ceiling(size.Width) + 6), Math.Max(heightMin, (int)Math.Ceiling(size.Height) + 6)))
            {
                var graph = Graphics.FromImage(image);
                image.MakeTransparent();
                Draw(graph, image.Width, image.Height, focused, buttonState, caption, font);

                var hBitmap = image.GetHbitmap();
                try
                {
                    // FromHbitmap returns a separate managed copy, so the GDI handle can be
                    // deleted in finally.
                    return Image.FromHbitmap(hBitmap);
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
            }
        }
    }
}
