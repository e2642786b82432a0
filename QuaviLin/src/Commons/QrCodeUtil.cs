/*
 * Renders text as a QR code bitmap with ZXing's BarcodeWriter. The short overload fixes 96 dpi and
 * the library's default character set.
 */
using System.Drawing;
using ZXing;
using ZXing.QrCode;

namespace QuaviLin.Commons
{
    /// <summary>
    /// QRコード画像を作ります（ZXing.Net）
    /// </summary>
    public static class QrCodeUtil
    {
        /// <param name="margin">余白（セル数）</param>
        public static Image GetQRCodeImage(string text, int width, int height, int margin)
        {
            return GetQRCodeImage(text, width, height, margin, 96, null);
        }

        /// <param name="margin">余白（セル数）</param>
        /// <param name="dpi">画像の解像度</param>
        /// <param name="characterSet">文字コード（nullは既定）</param>
        public static Image GetQRCodeImage(string text, int width, int height, int margin, float dpi, string characterSet)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.QR_CODE,
                Options = new QrCodeEncodingOptions { Width = width, Height = height, Margin = margin, CharacterSet = characterSet },
            };
            // Width and height are pixel sizes. SetResolution below changes only the dpi stored in
            // the image, not its pixel size. The caller owns the returned image and should dispose
            // it.
            var bitmap = writer.Write(text);
            bitmap.SetResolution(dpi, dpi);
            return bitmap;
        }
    }
}
