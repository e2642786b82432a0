/*
 * PDF document that lays text out top to bottom by keeping a running vertical cursor,
 * _YCoordinate. The cursor starts at HEADER_SPACE and advances by each drawn block's measured
 * height. OutputText draws one block, and OutputTextGroup draws rows of blocks side by side,
 * optionally inside a rectangle. For each block the code first builds the font and measures the
 * size, then calls BreakPage to start a new page when the block would cross the footer area, and
 * only then draws at the cursor. InsertLineFeed adds blank space, and the public layout properties
 * may be changed before output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using C1.C1Pdf;
using DravoDex.Net.Application;
using SupportTool.Commons;

namespace SupportTool.Ixg.Controls
{
    public class IxgC1PdfDocument : C1PdfDocument
    {
        /// <summary>
        /// The caller sets Text, position, style, indent and size. Font, SizeF and XCoordinate are
        /// filled in by the document during output, so they only hold meaningful values after
        /// measuring.
        /// </summary>
        public class TextInfo
        {
            public string Text { get; set; }
            public ETextPosition TextPosition { get; set; } = ETextPosition.AlignLeft;
            public FontStyle FontStyle { get; set; }
            public float Indent { get; set; }
            public float FontSize { get; set; } = 11f;
            internal Font Font { get; set; }
            internal SizeF SizeF { get; set; }
            internal float XCoordinate { get; set; }

            public TextInfo(string text)
            {
                this.Text = text;
            }

            /// <summary>
            /// Rectangle at the block's computed X and the given Y, with the measured size.
            /// </summary>
            internal RectangleF GetRectangleF(float yCoordinate)
            {
                return new RectangleF(new PointF(XCoordinate, yCoordinate), SizeF);
            }
        }

        public enum ETextPosition
        {
            Center,
            AlignLeft
        }

        /// <summary>
        /// Vertical position where the next block is drawn.
        /// </summary>
        private float _YCoordinate { get; set; }

        public float HEADER_SPACE { get; set; } = 90f;

        public float FOOTER_SPACE { get; set; } = 50f;

        public float MARGIN_LINE { get; set; } = 11f;

        public float LEFT_MARGIN { get; set; } = 60f;

        public float RIGHT_MARGIN { get; set; } = 60f;

        public float INDENT_WIDTH { get; set; } = 8f;

        /// <summary>
        /// Extra width per character added when measuring bold text; 10 bold characters get 6 more
        /// units.
        /// </summary>
        private const float BOLD_MARGIN = 0.6f;


        #region Border Variables
        public float BORDER_MARGIN_X_COORDINATE { get; set; } = 5f;
        /// <summary>
        /// Space between border and text, recomputed for each bordered group from its average font
        /// size.
        /// </summary>
        private float _BorderMargin { get; set; }
        private const float BORDER_MARGIN_FACTOR = 0.45f;
        private const float ARIAL_UNICODE_MS_BORDER_Y_COORDINATE_MARGIN_FACTOR = 0.6f;
        #endregion


        #region Default font size variables
        public const float TITLE_DEFAULT_FONT_SIZE = 20f;
        #endregion

        public IxgC1PdfDocument() : base()
        {
            // The cursor begins below the header area. The value is copied here, so HEADER_SPACE
            // changed later only affects page breaks.
            _YCoordinate = this.HEADER_SPACE;
        }

        /// <summary>
        /// 帳票に文章を出力する.
        /// </summary>
        /// <param name="textInfo">文章と装飾に関する情報。</param>
        public void OutputText(TextInfo textInfo)
        {
            // Centered text starts at X 0 and is measured over the full page width, so centre
            // alignment centres it on the page. Left-aligned text starts at LEFT_MARGIN.
            textInfo.XCoordinate = (textInfo.TextPosition == ETextPosition.Center) ? 0 : this.LEFT_MARGIN;
            this.SetTextFont_SizeF(textInfo);
            // The page break check comes after measuring and before drawing, so a single block is
            // never split across pages.
            this.BreakPage(textInfo.SizeF.Height);
            this.DrawText(textInfo);
            this._YCoordinate += textInfo.SizeF.Height;
        }

        /// <summary>
        /// 帳票に文章を出力する.
        /// </summary>
        /// <param name="textInfoRows">出力する文章と装飾に関する情報。</param>
        public void OutputTextGroup(List<List<TextInfo>> textInfoRows, bool drawBorder)
        {
            // Border top and group start both begin at the cursor. The start is kept so both
            // positions can be shifted together after a page break.
            float borderYCoordinate = this._YCoordinate;
            float groupStartYCoordinate = this._YCoordinate;

            if (drawBorder)
            {
                // Averages, over rows, the largest font size in each row; rows with maxima 11 and
                // 20 give 15.5. Every row needs at least one item, since Max here and First in
                // SetTextFont_SizeF throw on an empty row.
                float fontSize = textInfoRows.Sum(x => x.Max(y => y.FontSize)) / textInfoRows.Count;

                this._BorderMargin = fontSize * BORDER_MARGIN_FACTOR;

                // With a font other than Meiryo UI, text moves down two margins and the border top
                // moves down 0.6 × font size. For an 11 average, the margin is 4.95, the cursor
                // moves 9.9 and the border moves 6.6. Meiryo UI moves the cursor one margin only.
                if (SSCommon.g_DefaultFont != "Meiryo UI")
                {
                    this._YCoordinate += (this._BorderMargin * 2);

                    borderYCoordinate += fontSize * ARIAL_UNICODE_MS_BORDER_Y_COORDINATE_MARGIN_FACTOR;
                }
                else
                {
                    this._YCoordinate += this._BorderMargin;
                }
            }

            this.SetTextFont_SizeF(textInfoRows, drawBorder);
            float yCoordinateBeforeBreak = this._YCoordinate;
            // The whole group's height is the sum of each row's tallest item, so the group as a
            // whole moves to a new page rather than splitting.
            this.BreakPage(textInfoRows.Sum(x => x.Max(y => y.SizeF.Height)));
            if (this._YCoordinate != yCoordinateBeforeBreak)
            {
                // On a new page the border and the top margin are placed again below the header.
                borderYCoordinate += this._YCoordinate - groupStartYCoordinate;
                // Reapplies the top margin after the reset to HEADER_SPACE. With the group
                // starting at 700 and a margin of 9.9, the cursor becomes 90 + 9.9 = 99.9 and the
                // border shifts up by 610.
                this._YCoordinate += yCoordinateBeforeBreak - groupStartYCoordinate;
            }
            foreach (var row in textInfoRows)
            {
                foreach (var item in row)
                {
                    this.DrawText(item);
                }

                // A row advances the cursor by its tallest item, so items of different sizes share
                // one baseline area.
                this._YCoordinate += row.Max(x => x.SizeF.Height);
            }

            if (drawBorder)
            {
                // Leftmost item X minus the same border margin that SetTextFont_SizeF added, so an
                // unindented bordered group's border lands on LEFT_MARGIN.
                float borderXCoordinate = textInfoRows
                .Min(x => x.Min(y => y.XCoordinate)) - this.BORDER_MARGIN_X_COORDINATE;

                this.DrawBorder(borderXCoordinate, borderYCoordinate);
            }
        }

        /// <summary>
        /// 文章のサイズをテキストから出力前に算出する。
        /// </summary>
        /// <param name="textInfo"></param>
        private void SetTextFont_SizeF(TextInfo textInfo)
        {
            textInfo.Font = new Font(SSCommon.g_DefaultFont, textInfo.FontSize, textInfo.FontStyle);

            if (textInfo.TextPosition == ETextPosition.Center)
            {
                // Centered text wraps only at the full page width.
                textInfo.SizeF = this.MeasureString(textInfo.Text, textInfo.Font, this.PageSize.Width);
            }
            else
            {
                // Space from the block's X to the right margin; with a page width of 595 and X 60
                // that is 475. Wider text is measured against this limit and wraps.
                float availableWidth = (this.PageSize.Width - textInfo.XCoordinate) - this.RIGHT_MARGIN;

                float width = this.MeasureString(textInfo.Text, textInfo.Font).Width;
                // Only exactly FontStyle.Bold gets the extra width; Bold combined with Italic does
                // not.
                if (textInfo.FontStyle == FontStyle.Bold)
                    width += (textInfo.Text.Length * BOLD_MARGIN);

                textInfo.SizeF = this.MeasureString(textInfo.Text, textInfo.Font, (availableWidth < width) ? availableWidth : width);
            }
        }

        /// <summary>
        /// Each row starts at LEFT_MARGIN + Indent × INDENT_WIDTH, using the first item's indent,
        /// plus the border margin when bordered. Items follow left to right, each placed after the
        /// previous item's measured width. Indent 2 with a border gives 60 + 16 + 5 = 81.
        /// </summary>
        private void SetTextFont_SizeF(List<List<TextInfo>> textInfoRows, bool drawBorder)
        {
            foreach (var info in textInfoRows)
            {
                var row = info.First();
                float xCoordinate = this.LEFT_MARGIN + (row.Indent * this.INDENT_WIDTH);

                if (drawBorder)
                {
                    xCoordinate += this.BORDER_MARGIN_X_COORDINATE;
                }

                foreach (var item in info)
                {
                    item.XCoordinate = xCoordinate;
                    this.SetTextFont_SizeF(item);
                    xCoordinate += item.SizeF.Width;
                }
            }
        }

        /// <summary>
        /// 改行する。
        /// </summary>
        /// <param name="lineFeedCount">改行回数</param>
        public void InsertLineFeed(int lineFeedCount = 1)
        {
            // No page break check here; the next output's BreakPage handles a cursor pushed past
            // the footer.
            this._YCoordinate += (this.MARGIN_LINE * lineFeedCount);
        }

        /// <summary>
        /// 改ページの処理があるか確認する。
        /// </summary>
        /// <param name="textHeight"></param>
        private void BreakPage(float textHeight)
        {
            // The block fits if its bottom stays above page height minus FOOTER_SPACE; with a page
            // height of 842 the limit is 792.
            if ((this._YCoordinate + textHeight) > (this.PageSize.Height - this.FOOTER_SPACE))
            {
                this.NewPage();
                this._YCoordinate = this.HEADER_SPACE;
            }
        }

        /// <summary>
        /// 文章を帳票に出力する。
        /// </summary>
        /// <param name="textInfo"></param>
        private void DrawText(TextInfo textInfo)
        {
            using (var format = new StringFormat())
            {
                if (textInfo.TextPosition == ETextPosition.Center)
                {
                    format.Alignment = StringAlignment.Center;
                }

                RectangleF rect = textInfo.GetRectangleF(_YCoordinate);

                // A block taller than the page is only logged; it is still drawn and clipped.
                if (rect.Bottom > this.PageSize.Height)
                {
                    AppCommon.Logger.Error($"TextHeight[{rect.Height}]:Text doesn't fit on one page.");
                }

                // A result other than Int32.MaxValue is logged as the index of the first character
                // that did not fit in the rectangle.
                int index = this.DrawString(textInfo.Text, textInfo.Font, Brushes.Black, rect, format);
                if (index != Int32.MaxValue)
                {
                    AppCommon.Logger.Error($"Index[{index}]：The index of the first character in the string that did not fit in the rectangle.");
                }
            }
        }

        /// <summary>
        /// テーブルの枠線を表示する
        /// </summary>
        /// <param name="borderXCoordinate">枠線のX座標</param>
        /// <param name="borderYCoordinate">枠線のY座標</param>
        private void DrawBorder(float borderXCoordinate, float borderYCoordinate)
        {
            // The border runs from its top to the current cursor, with one extra margin at the
            // bottom for Arial Unicode MS.
            float borderHeight = this._YCoordinate - borderYCoordinate;
            if (SSCommon.g_DefaultFont == "Arial Unicode MS")
            {
                borderHeight += this._BorderMargin;
            }

            // The width extends the border to the right margin, whatever the text width.
            this.DrawRectangle(
                 new Pen(Color.Black),
                 borderXCoordinate,
                 borderYCoordinate,
                 this.PageSize.Width - (borderXCoordinate + this.RIGHT_MARGIN),
                 borderHeight);
            // The cursor is placed one margin below the border, so the next output does not touch
            // the frame.
            this._YCoordinate = borderYCoordinate + borderHeight + this._BorderMargin;
        }
    }
}
