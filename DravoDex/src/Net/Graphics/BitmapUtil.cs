/*
 * Replaces every pixel of a bitmap in place with the color that its current color maps to in a
 * lookup table. A shared static switch chooses between per-pixel GetPixel/SetPixel calls and a
 * locked-buffer path. The buffer path copies the locked pixel bytes into a managed array, rewrites
 * them there, and copies them back before unlocking. The table passed in needs an entry for every
 * color that occurs in the image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DravoDex.Net.Graphics
{
    /// <summary>
    /// ビットマップ関連ユーティリティー
    /// </summary>
    public static class BitmapUtil
    {
        /// <summary>
        /// Shared by all callers. When true, ColorConvert uses the locked-buffer routines, which
        /// accept only 24bpp RGB and 32bpp ARGB bitmaps; when false, it reads and writes pixel by
        /// pixel.
        /// </summary>
        public static bool ColorConvertMethodFast = false;

        /// <summary>
        /// Lookups go through the dictionary indexer, so a color missing from the table throws
        /// instead of being left as it is. Keys are matched by Color equality, so a table built
        /// from named colors such as Color.Red won't match the unnamed colors read from pixels;
        /// build keys with Color.FromArgb.
        /// </summary>
        public static void ColorConvert(Bitmap bitmap, IReadOnlyDictionary<Color, Color> colorConvertTable)
        {
            if (ColorConvertMethodFast)
            {
                var fmt = bitmap.PixelFormat;
                switch (fmt)
                {
                    case PixelFormat.Format24bppRgb:
                        _ColorConvertRgb24(bitmap, colorConvertTable);
                        break;
                    case PixelFormat.Format32bppArgb:
                        _ColorConvertArgb32(bitmap, colorConvertTable);
                        break;
                    default:
                        // Any other format, including indexed ones, is rejected before the bitmap
                        // is locked.
                        throw new NotSupportedException(bitmap.PixelFormat.ToString());
                }
            }
            else
            {
                //時間がかかる…
                for (var x = 0; x < bitmap.Width; x++)
                {
                    for (var y = 0; y < bitmap.Height; y++)
                    {
                        var beforeColor = bitmap.GetPixel(x, y);
                        var afterColor = colorConvertTable[beforeColor];
                        bitmap.SetPixel(x, y, afterColor);
                    }
                }
            }
        }

        private static void _ColorConvertRgb24(Bitmap bitmap, IReadOnlyDictionary<Color, Color> colorConvertTable)
        {
            // 対象の領域をロックする
            var bd = bitmap.LockBits(
                new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite,
                bitmap.PixelFormat);
            // The buffer spans Stride bytes per row, padding included, so the whole locked block
            // is copied in one call. For example, width 5 needs 15 bytes per row, which is padded
            // to a stride of 16.
            var pixels = new byte[bd.Stride * bitmap.Height];
            Marshal.Copy(bd.Scan0, pixels, 0, pixels.Length);

            // 各ピクセルを変換する
            for (var x = 0; x < bitmap.Width; x++)
            {
                for (var y = 0; y < bitmap.Height; y++)
                {
                    // Pixels are stored as B, G, R, three bytes each, so pixel (x, y) starts at
                    // x*3 plus y rows of Stride bytes. For example, x 2 and y 1 with stride 16
                    // give offset 22.
                    var p = x * 3 + y * bd.Stride;
                    // FromArgb with three arguments sets alpha to 255, so table keys for 24bpp
                    // images must be opaque; the alpha of the replacement color is dropped on
                    // write.
                    var sColor = Color.FromArgb(pixels[p + 2], pixels[p + 1], pixels[p]);
                    var dColor = colorConvertTable[sColor];
                    pixels[p] = dColor.B;
                    pixels[p + 1] = dColor.G;
                    pixels[p + 2] = dColor.R;
                }
            }

            // ロックを解除する
            Marshal.Copy(pixels, 0, bd.Scan0, pixels.Length);
            bitmap.UnlockBits(bd);
        }

        private static void _ColorConvertArgb32(Bitmap bitmap, IReadOnlyDictionary<Color, Color> colorConvertTable)
        {
            // 対象の領域をロックする
            var bd = bitmap.LockBits(
                new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadWrite,
                PixelFormat.Format32bppArgb);
            // At 32 bits per pixel each row is exactly Width*4 bytes, with no padding.
            var pixels = new byte[bitmap.Width * bitmap.Height * 4];
            Marshal.Copy(bd.Scan0, pixels, 0, pixels.Length);

            // カラー変換テーブル使って各ピクセルを変換する
            for (var x = 0; x < bitmap.Width; x++)
            {
                for (var y = 0; y < bitmap.Height; y++)
                {
                    // Four bytes per pixel in B, G, R, A order, so alpha is read from and written
                    // to p + 3.
                    var p = x * 4 + y * bd.Stride;
                    var sColor = Color.FromArgb(pixels[p + 3], pixels[p + 2], pixels[p + 1], pixels[p]);
                    var dColor = colorConvertTable[sColor];
                    pixels[p] = dColor.B;
                    pixels[p + 1] = dColor.G;
                    pixels[p + 2] = dColor.R;
                    pixels[p+3] = dColor.A;
                }
            }

            // ロックを解除する
            Marshal.Copy(pixels, 0, bd.Scan0, pixels.Length);
            bitmap.UnlockBits(bd);
        }
    }
}
