/*
 * Reduces a bitmap's colors by starting with one bucket that holds every distinct pixel color with
 * its pixel count, then splitting buckets until there are colorCount of them. ColorQuantize then
 * maps each source color to the Color of the bucket that holds it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


namespace DravoDex.Net.Graphics.ColorQuantization
{
    /// <summary>
    ///  24 ビットカラーのビットマップを向こうが指定した色数に減色する
    /// </summary>
    public class ColorQuantizeMedianCut : IColorQuantize
    {
        /// <summary>
        ///  24 ビットカラーのビットマップを向こうの指定した色数に減色する
        /// </summary>
        /// <param name="source"> 24 ビットカラーのビットマップ </param>
        /// <param name="colorCount"> 色数 </param>
        /// <returns>
        ///  減色後の色のペアを返す
        ///  色のペアは key が元の色、value が減色後の色
        /// </returns>
        public IReadOnlyDictionary<Color, Color> ColorQuantize(Bitmap source, int colorCount)
        {
            var result = new Dictionary<Color, MedianCutBucket>();

            foreach (MedianCutBucket bucket in ColorQuantizeDetail(source, colorCount))
            {
                foreach (Color c in bucket.SourceColors)
                {
                    // Add throws if a color sits in two buckets, so each source color must end up
                    // in exactly one bucket.
                    result.Add(c, bucket);
                }
            }

            return result.ToDictionary(k => k.Key, v => v.Value.Color);
        }

        public static List<MedianCutBucket> ColorQuantizeDetail(Bitmap source, int colorCount)
        {
            var colors = Enumerable.Range(0, source.Height).SelectMany(y => Enumerable.Range(0, source.Width).Select(x => source.GetPixel(x, y)));

            List<MedianCutBucket> result = new List<MedianCutBucket>
            {
                new MedianCutBucket(colors.ToLookup(c => c).ToDictionary(c => c.Key, c => c.Count()))
            };

            // A colorCount of 1 or less returns the single starting bucket. Otherwise, Count grows
            // only when Split returns more buckets than it takes.
            while (result.Count < colorCount)
            {
                var temp = new List<MedianCutBucket>();
                for (int i = 0; i < result.Count; i++)
                {
                    // Splitting continues only while the unsplit remainder would still leave the
                    // list short of colorCount. For example, with colorCount 5, four buckets and
                    // two-way splits, the first bucket is split, then 2 + 3 reaches 5, so the last
                    // three are kept whole.
                    if (temp.Count + (result.Count - i) < colorCount)
                    {
                        temp.AddRange(result[i].Split());
                    }
                    else
                    {
                        temp.AddRange(result.GetRange(i, result.Count - i));
                        break;
                    }
                }

                result = temp;
            }

            return result;
        }
    }
}
