/*
 * A Form base that passes every window message through a wrapper, which logs any exception instead
 * of letting it escape. For sizable forms in the normal window state, the form answers non-client
 * hit tests itself. A 10-pixel band around the edge reports the matching resize direction. Resize
 * codes that the default handler returns anywhere else become client hits, so resizing starts only
 * from that band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using DravoDex.Net.Application;

namespace DravoDex.WinForms.Controls
{
    public class FormBase : Form
    {
        [SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref Message m)
        {
            try
            {
                if (FormBorderStyle == FormBorderStyle.Sizable ||
                    FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    if (_WndProc_ResizeHandlerFix(ref m) == true)
                    {
                        return;
                    }
                }
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so a message that fails does not bring
                // the form down.
                AppCommon.Logger.Error<Exception>(ex);
            }
        }
        bool _WndProc_ResizeHandlerFix(ref Message m)
        {
            const int WM_NCHITTEST = 0x0084;
            const uint HTCLIENT = 1;
            const uint HTLEFT = 10;
            const uint HTRIGHT = 11;
            const uint HTTOP = 12;
            const uint HTTOPLEFT = 13;
            const uint HTTOPRIGHT = 14;
            const uint HTBOTTOM = 15;
            const uint HTBOTTOMLEFT = 16;
            const uint HTBOTTOMRIGHT = 17;

            // A maximized or minimized window keeps the default hit testing, with no resize band.
            if (WindowState != FormWindowState.Normal)
            {
                return false;
            }
            if (m.Msg != WM_NCHITTEST)
            {
                return false;
            }

            var wndRect = this.RectangleToScreen(this.GetWindowRectangle());
            // The LParam holds the cursor position in screen coordinates; truncating ToInt64 keeps only
            // the low 32 bits, which is where both packed 16-bit coordinates are.
            var location = new Point(unchecked((int)m.LParam.ToInt64()));
            // Corners are 10x10 squares and each edge fills the space between them. For example,
            // in a window 300 wide the top band starts 10 pixels in and is 280 wide.
            var sizelbls = new Dictionary<uint, Rectangle>
            {
                {   HTTOPLEFT,      new Rectangle(wndRect.Left, wndRect.Top, 10, 10) },
                {   HTTOP,          new Rectangle(wndRect.Left + 10, wndRect.Top, wndRect.Width - 20, 10) },
                {   HTTOPRIGHT,     new Rectangle(wndRect.Right - 10, wndRect.Top, 10, 10) },
                {   HTRIGHT,        new Rectangle(wndRect.Right-10, wndRect.Top + 10, 10, wndRect.Height - 20) },
                {   HTBOTTOMRIGHT,  new Rectangle(wndRect.Right - 10, wndRect.Bottom - 10, 10, 10) },
                {   HTBOTTOM,       new Rectangle(wndRect.Left + 10, wndRect.Bottom - 10, wndRect.Width - 20, 10) },
                {   HTBOTTOMLEFT,   new Rectangle(wndRect.Left, wndRect.Bottom - 10, 10, 10) },
                {   HTLEFT,         new Rectangle(wndRect.Left, wndRect.Top + 10, 10, wndRect.Height - 20) },
            };

            foreach (var sizelbl in sizelbls)
            {
                var rect = sizelbl.Value;
                if (rect.Contains(location))
                {
                    m.Result = new IntPtr(sizelbl.Key);
                    return true;
                }
            }

            // Outside the band the default handler decides first, and its result is checked
            // afterwards.
            base.WndProc(ref m);

            uint hit = (uint)m.Result.ToInt32();
            // Codes 10 to 17 are the resize codes HTLEFT through HTBOTTOMRIGHT. Reporting HTCLIENT
            // in their place stops resizing from inside the band.
            if (10 <= hit && hit <= 17)
            {
                m.Result = (IntPtr)HTCLIENT;
                return true;
            }

            return false;
        }
    }
}
