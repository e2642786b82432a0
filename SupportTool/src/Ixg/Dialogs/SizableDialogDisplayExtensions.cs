/*
 * Builds a dialog's title text from the main caption and the given titles.
 */
using SupportTool.Commons;
using SupportTool.Forms;
using System.Linq;

namespace SupportTool.Ixg.Dialogs
{
    public static class SizableDialogDisplayExtensions
    {
        public static void TitleSet(this SizableDialogDisplay dialog ,params string[] dialogTitles )
        {
            // Titles "A" and "B" give caption + " - [A] - [B]"; with no titles, only the caption
            // remains.
            dialog.Text= SSConstLanguage.LanguageData.CmnMainCaption + string.Join("", dialogTitles.Select(x=> " - [" + x + "]").ToArray());
        }
    }
}
