// Stand-in for ComponentOne's C1.C1Pdf.C1PdfDocument, handing on to PDFsharp 6.2.4: pages in points,
// text measured and drawn with its own line breaker (at spaces where a line has one, else by
// character), rectangles, images and Save.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace C1.C1Pdf
{
    public class C1PdfDocument
    {
        private readonly PdfDocument _document = new PdfDocument();
        private PdfPage _page;
        private XGraphics _graphics;

        static C1PdfDocument()
        {
            GlobalFontSettings.FontResolver = GlobalFontSettings.FontResolver ?? new FontResolver();
        }

        public C1PdfDocument()
        {
            NewPage();
        }

        /// <summary>Size of the current page in points.</summary>
        public RectangleF PageSize => new RectangleF(0, 0, (float)_page.Width.Point, (float)_page.Height.Point);

        public void NewPage()
        {
            _graphics?.Dispose();
            _page = _document.AddPage();
            _graphics = XGraphics.FromPdfPage(_page);
        }

        public SizeF MeasureString(string text, Font font)
        {
            XFont xfont = ToXFont(font);
            List<KeyValuePair<int, string>> lines = Lines(text, xfont, double.MaxValue);
            return new SizeF((float)lines.Max(l => _graphics.MeasureString(l.Value, xfont).Width), (float)(lines.Count * xfont.GetHeight()));
        }

        /// <summary>Height of the text wrapped to the width; the width returned is the one given.</summary>
        public SizeF MeasureString(string text, Font font, float width)
        {
            XFont xfont = ToXFont(font);
            return new SizeF(width, (float)(Lines(text, xfont, width).Count * xfont.GetHeight()));
        }

        /// <summary>Returns the index of the first character that did not fit, or int.MaxValue when all fitted.</summary>
        public int DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format)
        {
            XFont xfont = ToXFont(font);
            double height = xfont.GetHeight();
            var xbrush = new XSolidBrush(ToXColor((brush as SolidBrush)?.Color ?? Color.Black));
            XStringFormat align = format?.Alignment == StringAlignment.Center ? XStringFormats.TopCenter
                : format?.Alignment == StringAlignment.Far ? XStringFormats.TopRight : XStringFormats.TopLeft;
            double y = rect.Y;
            foreach (KeyValuePair<int, string> line in Lines(text, xfont, rect.Width))
            {
                if (y + height > rect.Bottom + 0.01) return line.Key;
                _graphics.DrawString(line.Value, xfont, xbrush, new XRect(rect.X, y, rect.Width, height), align);
                y += height;
            }
            return int.MaxValue;
        }

        public void DrawRectangle(Pen pen, float x, float y, float width, float height)
        {
            _graphics.DrawRectangle(new XPen(ToXColor(pen.Color), pen.Width), x, y, width, height);
        }

        public void DrawImage(Image image, RectangleF rect)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                using (XImage ximage = XImage.FromStream(stream)) _graphics.DrawImage(ximage, rect.X, rect.Y, rect.Width, rect.Height);
            }
        }

        public void Save(string path)
        {
            _graphics.Dispose();
            _document.Save(path);
        }

        /// <summary>Lines as (index of the first character, text): one per line break, more where the width is exceeded.</summary>
        private List<KeyValuePair<int, string>> Lines(string text, XFont font, double width)
        {
            var lines = new List<KeyValuePair<int, string>>();
            for (int start = 0; ; )
            {
                int end = text.IndexOf('\n', start);
                if (end < 0) end = text.Length;
                int stop = (end > start && text[end - 1] == '\r') ? end - 1 : end;
                int s = start;
                do
                {
                    // Longest prefix that fits, at least one character.
                    int lo = 1, hi = stop - s;
                    while (lo < hi)
                    {
                        int mid = (lo + hi + 1) / 2;
                        if (_graphics.MeasureString(text.Substring(s, mid), font).Width <= width + 0.01) lo = mid; else hi = mid - 1;
                    }
                    int e = s + System.Math.Min(lo, stop - s), next = e;
                    int space = e < stop ? text.LastIndexOf(' ', e, e - s) : -1;
                    if (space > s) e = next = space;
                    if (next < stop && text[next] == ' ') next++;
                    lines.Add(new KeyValuePair<int, string>(s, text.Substring(s, e - s)));
                    s = next;
                } while (s < stop);
                if (end == text.Length) return lines;
                start = end + 1;
            }
        }

        private static XFont ToXFont(Font font)
        {
            return new XFont(font.Name, font.SizeInPoints, (XFontStyleEx)(int)font.Style);
        }

        private static XColor ToXColor(Color color)
        {
            return XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Finds the TrueType files under /usr/share/fonts (Debian) and maps a requested family to the file
        /// named after it, or to DejaVu Sans; a style with no file of its own is simulated.
        /// </summary>
        private sealed class FontResolver : IFontResolver
        {
            private static readonly string[] Files = Directory.Exists("/usr/share/fonts")
                ? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories) : new string[0];

            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                string[] styles = isBold ? (isItalic ? new[] { "-BoldOblique", "-BoldItalic" } : new[] { "-Bold" })
                    : isItalic ? new[] { "-Oblique", "-Italic" } : new[] { "", "-Regular" };
                string[] names = { familyName.Replace(" ", ""), "DejaVuSans" };
                string face = names.SelectMany(n => styles.Select(s => Find(n + s))).FirstOrDefault(f => f != null);
                if (face != null) return new FontResolverInfo(face);
                face = names.Select(n => Find(n) ?? Find(n + "-Regular")).FirstOrDefault(f => f != null) ?? Files.FirstOrDefault();
                return face == null ? null : new FontResolverInfo(face, isBold, isItalic);
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(faceName);
            }

            private static string Find(string name)
            {
                return Files.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, System.StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
