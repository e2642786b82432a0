/*
 * Shows each screen and collects every control whose Text looks like a caption key. Each screen is
 * built fresh, shown, pumped once with DoEvents and disposed. The checked controls are the form
 * itself and the controls GetAllControls returns. A 50 ms timer closes any MessageBoxForm that
 * appears meanwhile. The failure message lists each match as form.control: text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuaviLin.Entities.Setting;
using SupportTool.Displays;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using Xunit;

namespace SupportTool.Tests
{
    public class CaptionTests
    {
        // Every IXG screen and the new-notification dialog, in English, show their captions: no title, label or button reads a caption key.
        [Fact]
        public void ScreensShowCaptionsNotKeys()
        {
            // Matches an upper-case word with one or more _ parts, such as BTN_OK, but not OK or
            // Login_Id.
            var key = new Regex(@"\b[A-Z][A-Z0-9]*(_[A-Z0-9]+)+\b");
            var faults = new List<string>();
            using (var boxes = new Timer { Interval = 50 })
            using (var conn = ScreenTests.Open("Cap"))
            {
                // A screen's warning (no stations yet) is closed as it opens.
                boxes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(x => x.GetType().Name == "MessageBoxForm").ToList().ForEach(x => x.Close());
                boxes.Start();
                // Screen types come from Parent's private static _ixgDisplayList, each built with
                // the connection; NotificationSend is added last with null and empty lists.
                var screens = ((IEnumerable<Parent._IxgDisplayInfo>)typeof(Parent).GetField("_ixgDisplayList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                    .Select(x => (System.Func<Form>)(() => (Form)System.Activator.CreateInstance(x.DisplayType, conn)))
                    .Append(() => new NotificationSend(null, new List<NotificationDestinationHistory>(), new List<M_TERM>()));
                foreach (var screen in screens)
                {
                    using (var form = screen())
                    {
                        form.Show();
                        Application.DoEvents();
                        // Text boxes are left out, and a null Text counts as empty.
                        faults.AddRange(new Control[] { form }.Concat(form.GetAllControls()).Where(x => !(x is TextBoxBase) && key.IsMatch(x.Text ?? ""))
                            .Select(x => form.GetType().Name + "." + x.Name + ": " + x.Text));
                    }
                }
            }
            Assert.True(faults.Count == 0, string.Join("\n", faults));
        }
    }
}
