/*
 * Lets a screen expose its caution list read-only and announce when it changes.
 */
using System;
using System.Collections.Generic;

namespace SupportTool.Forms
{
    /// <summary>
    /// 注意事項リストを持つ画面
    /// </summary>
    public interface ICautionList
    {
        IReadOnlyList<string> CautionList { get; }

        event EventHandler OnCautionListUpdate;
    }
}
