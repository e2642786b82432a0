using System.Collections.Generic;
using System.Drawing;

namespace DravoDex.Net.Graphics.ColorQuantization
{
    /// <summary>
    /// Implementations return one entry per distinct source colour.
    /// </summary>
    public interface IColorQuantize
    {
        /// <summary>
        /// 24 ビットカラーのビットマップを向こうの指定した色数に減色する
        /// </summary>
        /// <param name="bitmap"> 24 ビットカラーのビットマップ </param>
        /// <param name="colorCount"> 色数 </param>
        /// <returns>
        /// 減色後の色のペアを返す
        /// 色のペアは key が元の色、value が減色後の色
        /// </returns>
        IReadOnlyDictionary<Color, Color> ColorQuantize(Bitmap bitmap, int colorCount);
    }
}
