/*
 * Holds one box of colors for median-cut quantization: source colors with their pixel counts, plus
 * a representative color that is their count-weighted average. Split sorts the colors along the
 * channel with the widest range and halves them by number of distinct colors. Each half becomes a
 * new bucket, and its average is computed on construction, so existing buckets are left unchanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DravoDex.Net.Graphics.ColorQuantization
{
    public class MedianCutBucket
    {
        /// <summary>
        /// バケットに含まれるピクセルを代表する色
        /// </summary>
        public Color Color { get; }

        /// <summary>
        /// バケットに含まれるピクセルの集合
        /// </summary>
        public IReadOnlyDictionary<Color, int> SourceColorCounts { get; }

        /// <summary>
        /// バケットに含まれる色の集合
        /// </summary>
        public IReadOnlyCollection<Color> SourceColors { get; }

        //コンストラクタ
        private MedianCutBucket(Color color, IReadOnlyDictionary<Color, int> sourceColorCounts)
        {
            this.Color = color;
            this.SourceColorCounts = sourceColorCounts;
            // Copied once into an array; Split scans it for each channel's minimum and maximum.
            this.SourceColors = sourceColorCounts.Keys.ToArray();
        }

        /// <summary>
        /// バケットの作成
        /// 色の平均値をバケットの色に設定して、バケットを初期化
        /// </summary>
        internal MedianCutBucket(IReadOnlyDictionary<Color, int> sourceColorCounts) : this(_ColorWeightedAverage(sourceColorCounts), sourceColorCounts)
        {
        }

        /// <summary>
        /// Used by Split: copies one half of the sorted pairs into a new dictionary, which then
        /// goes through the averaging constructor.
        /// </summary>
        private MedianCutBucket(IEnumerable<KeyValuePair<Color, int>> sourceColorCounts)
            : this(sourceColorCounts.ToDictionary(c => c.Key, c => c.Value))
        {
        }

        /// <summary>
        /// 色の平均値の計算
        /// </summary>
        private static Color _ColorWeightedAverage(IReadOnlyDictionary<Color, int> colorCountList)
        {
            // Weights are pixel counts, and the sums are taken as long so they can't overflow int.
            // An empty table gives a count of 0, and the division throws DivideByZeroException.
            // For example, {(10,0,0):1, (20,0,0):3} gives R = (10 + 60) / 4 = 17, truncated; alpha
            // is always 255.
            var pixelCount = colorCountList.Sum(c => c.Value);
            return Color.FromArgb(
                255,
                (int)(colorCountList.Sum(c => (long)c.Key.R * c.Value) / pixelCount),
                (int)(colorCountList.Sum(c => (long)c.Key.G * c.Value) / pixelCount),
                (int)(colorCountList.Sum(c => (long)c.Key.B * c.Value) / pixelCount));
        }

        /// <summary>
        /// バケットの分割
        /// 分割したバケットを返す
        /// </summary>
        public MedianCutBucket[] Split()
        {
            Func<Color, int> sorter;
            //色の幅
            var rWidth = SourceColors.Max(c => c.R) - SourceColors.Min(c => c.R);
            var gWidth = SourceColors.Max(c => c.G) - SourceColors.Min(c => c.G);
            var bWidth = SourceColors.Max(c => c.B) - SourceColors.Min(c => c.B);
            //一番幅が広い箇所で分割
            if (rWidth > gWidth)
            {
                if (rWidth > bWidth)
                {
                    sorter = c => c.R;
                }
                else
                {
                    sorter = c => c.B;
                }
            }
            else
            {
                if (gWidth > bWidth)
                {
                    sorter = c => c.G;
                }
                else
                {
                    sorter = c => c.B;
                }
            }
            var colorPairs = SourceColorCounts.OrderBy(c => sorter(c.Key)).ToArray();
            // The split point counts distinct colors, not pixels, so 5 colors give halves of 2 and
            // 3 whatever their counts. With a single color the first half is empty and its average
            // throws, so only buckets with two or more colors can be split.
            var split = colorPairs.Count() / 2;
            var bucket1 = new MedianCutBucket(colorPairs.Take(split));
            var bucket2 = new MedianCutBucket(colorPairs.Skip(split));
            return new[] { bucket1, bucket2 };
        }
    }
}
