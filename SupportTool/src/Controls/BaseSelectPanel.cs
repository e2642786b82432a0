/*
 * Base for panels that hold a BasePanel and keep a numbered list of cautions. Each new list is
 * passed to a callback given to the constructor. CautionListSet drops null or empty entries and
 * prefixes the rest with a 1-based number and a dot before notifying.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    public class BaseSelectPanel : Panel
    {
        public delegate void OnCautionListChangedDelegate(object sender, IEnumerable<string> newList);

        /// <summary>
        /// 通知用デリゲート
        /// </summary>
        protected readonly OnCautionListChangedDelegate _onCautionListChanged;

        public IReadOnlyList<string> CautionList { get; private set; } = new List<string>();

        /// <summary>
        /// 処理パネル
        /// </summary>
        public readonly BasePanel m_BasePanel = new BasePanel();

        /// <summary>
        /// protected コンストラクタ
        /// </summary>
        protected BaseSelectPanel(
            OnCautionListChangedDelegate onCautionListChangedHandler
        )
        {
            // Handler may be null. Notification is then skipped.
            _onCautionListChanged = onCautionListChangedHandler;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public void CautionListSet(IEnumerable<string> cautions)
        {
            // Numbering counts only the entries kept after filtering: {"A", "", "B"} becomes
            // {"1.A", "2.B"}.
            CautionList = cautions
                .Where(x => !string.IsNullOrEmpty(x))
                .Select((x, i) => (i + 1) + "." + x)
                .ToList();

            // Callback receives a new array built from the list just stored, and this runs only
            // after CautionList has been replaced.
            _onCautionListChanged?.Invoke(this, CautionList.ToArray());
        }
    }
}
