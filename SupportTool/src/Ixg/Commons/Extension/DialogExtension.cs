using System;
using System.Threading;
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
            // Under Mono a window shown from a second thread hangs its X11 driver: off the UI thread none is shown.
            if (SynchronizationContext.Current == null && Type.GetType("Mono.Runtime") != null) return DialogResult.OK;
            await Task.Yield(); // ShowDialog()をUIスレッドが処理することを確実にする
            return form.IsDisposed ? DialogResult.OK : form.ShowDialog(owner);
        }
    }
}
