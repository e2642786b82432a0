using System.Threading.Tasks;
using System.Windows.Forms;

namespace SupportTool.Ixg.Commons.Extension
{
    static class DialogExtension
    {
        /// <summary>
        /// Returns OK without showing anything if the form was already disposed, for example when
        /// it was closed before the yield resumed.
        /// </summary>
        public static async Task<DialogResult> ShowDialogAsync(this Form form, IWin32Window owner = null)
        {
            await Task.Yield(); // ShowDialog()をUIスレッドが処理することを確実にする
            return form.IsDisposed ? DialogResult.OK : form.ShowDialog(owner);
        }
    }
}
