/*
 * Renders mobile app registration QR codes into PDFs with one page per image in RoomInfo.Images,
 * as either one file per room or one file for all rooms. Output walks the rooms in order, creates
 * a document on the first image and adds a page for each later one. _DrawPage lays out each page.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// QRコードを出力する部屋。Imagesはモバイル1台につき1つのQRコード。
    /// </summary>
    public class RoomInfo
    {
        public string TOU_CD_NO { get; set; }
        public string ROOM_CD_NO { get; set; }
        public int MOBILE_COUNT { get; set; }
        public List<Image> Images { get; } = new List<Image>();
    }

    /// <summary>
    /// モバイルアプリ登録用QRコードのPDF。モバイル1台につき1ページ。
    /// </summary>
    public static class MobileAppRegistrationPdf
    {
        private const string FILE_NAME = "MobileAppRegistration.pdf";

        /// <summary>
        /// Side length of the square QR image in page units; _DrawPage centres it horizontally.
        /// </summary>
        private const float QR_CODE_SIZE = 199f;

        /// <summary>
        /// PDFを出力する。
        /// </summary>
        /// <param name="folderPath">出力フォルダ</param>
        /// <param name="roomInfoList">出力する部屋</param>
        /// <param name="isFilePerRoom">trueなら部屋ごとに「棟番号-部屋番号.pdf」、falseなら全部屋を1ファイルに出力する</param>
        public static void Output(string folderPath, List<RoomInfo> roomInfoList, bool isFilePerRoom)
        {
            // Stays null until an image is seen, so rooms without images, or an all-empty list,
            // produce no file.
            IxgC1PdfDocument pdf = null;
            foreach (var room in roomInfoList)
            {
                for (var i = 0; i < room.Images.Count; i++)
                {
                    if (pdf == null)
                    {
                        pdf = new IxgC1PdfDocument();
                    }
                    else
                    {
                        pdf.NewPage();
                    }
                    _DrawPage(pdf, room, i);
                }
                // Resetting to null makes the next room with images start a fresh document; rooms
                // with 2, 0 and 1 images give two files of 2 and 1 pages.
                if (isFilePerRoom && pdf != null)
                {
                    pdf.Save(Path.Combine(folderPath, $"{room.TOU_CD_NO}-{room.ROOM_CD_NO}.pdf"));
                    pdf = null;
                }
            }
            // Reached with a document only in single-file mode; the same rooms give one 3-page
            // file.
            pdf?.Save(Path.Combine(folderPath, FILE_NAME));
        }

        /// <summary>
        /// 1ページ: タイトル、棟番号-部屋番号 (何台目/台数)、QRコード
        /// </summary>
        private static void _DrawPage(IxgC1PdfDocument pdf, RoomInfo room, int index)
        {
            var width = pdf.PageSize.Width;
            using (var format = new StringFormat { Alignment = StringAlignment.Center })
            using (var titleFont = new Font(SSCommon.g_DefaultFont, IxgC1PdfDocument.TITLE_DEFAULT_FONT_SIZE, FontStyle.Bold))
            using (var font = new Font(SSCommon.g_DefaultFont, 14f))
            {
                pdf.DrawString(LanguageData.Get("OUTPUT_QRCODE_TITLE"), titleFont, Brushes.Black, new RectangleF(0, pdf.HEADER_SPACE, width, 40), format);
                pdf.DrawString($"{room.TOU_CD_NO}-{room.ROOM_CD_NO}  ({index + 1}/{room.Images.Count})", font, Brushes.Black, new RectangleF(0, pdf.HEADER_SPACE + 50, width, 30), format);
            }
            // Placed 100 units below the header space, under the title and the "(2/3)"-style
            // counter; with a page width of 595 the left edge is at 198.
            pdf.DrawImage(room.Images[index], new RectangleF((width - QR_CODE_SIZE) / 2, pdf.HEADER_SPACE + 100, QR_CODE_SIZE, QR_CODE_SIZE));
        }
    }
}
