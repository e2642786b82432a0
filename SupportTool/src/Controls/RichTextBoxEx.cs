/*
 * Rich text box filtering WM_SETCURSOR: over the client area, only the first message after entry
 * reaches the base handler; outside it, messages are swallowed and state resets; while Cursor is
 * being set, messages always pass through.
 */
using System.Windows.Forms;

namespace SupportTool.Controls {

  public class RichTextBoxEx : RichTextBox {
    private bool isCursorChanging;
    public override Cursor Cursor {
      get {
        return base.Cursor;
      }
      set {
        isCursorChanging = true;
        base.Cursor = value;
        isCursorChanging = false;
      }
    }

    private bool bInit = true;
    public RichTextBoxEx() {
      try {
        this.MouseLeave += new System.EventHandler(RichTextBox_MouseLeave); ;
      } catch (System.Exception) {

        throw;
      }
    }
    private void RichTextBox_MouseLeave(object sender, System.EventArgs e) {
      bInit = true;
    }

    protected static int WM_SETCURSOR = 0x20;

    protected override void WndProc(ref Message m) {
      if (m.Msg == WM_SETCURSOR && !isCursorChanging) {
        // The low 16 bits of LParam hold the hit-test code; 1 is HTCLIENT, the client area.
        int hitTest = (int)((long)m.LParam & 0xFFFF);
        if (hitTest == 1) {
          if (bInit) {
            bInit = false;
          } else {
            m.Result = System.IntPtr.Zero;
            return;
          }
        } else {
          bInit = true;
          m.Result = System.IntPtr.Zero;
          return;
        }
      }
      base.WndProc(ref m);
    }
  }
}
