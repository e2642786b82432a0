/*
 * Returns the bounds of a control in its own client coordinates. A Form converts its location
 * directly, while any other control first maps its location from parent coordinates to screen
 * coordinates.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DravoDex.WinForms.Controls
{
    public static class ControlExtensions
    {
        public static Rectangle GetWindowRectangle(this Control ctrl)
        {
            if (ctrl is Form)
            {
                var location = ctrl.PointToClient(ctrl.Bounds.Location);
                return new Rectangle(location, ctrl.Bounds.Size);
            }

            var rc = ctrl.Parent.PointToScreen(ctrl.Bounds.Location);
            var wndLoc = ctrl.PointToClient(rc);
            return new Rectangle(wndLoc, ctrl.Bounds.Size);
        }
    }
}
