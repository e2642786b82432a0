/*
 * Base form meant to be embedded inside another container rather than shown as its own window: it
 * drops its border and caption, scrolls its contents and, except under Mono, maximizes. Derived
 * screens can show a modal waiting dialog with ShowLoadingForm and later await CloseLoadingForm,
 * which closes and disposes it and waits for the dialog call to return. A filtered list of caution
 * strings is exposed through ICautionList, and every update raises OnCautionListUpdate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

using SupportTool.Commons;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Controls;

namespace SupportTool.Forms
{
    // child display
    public class ChildDisplay : DravoDex.WinForms.Controls.FormBase, ICautionList
    {
        private Form _loadingForm;
        private Task _showLoadingFormTask;

        /// <summary>
        /// 操作パネルパーツの一覧。
        /// </summary>
        public IReadOnlyList<IxgSelectPanelPartsBase> NewIxSelectPanelPartsList { get; protected set; }

        protected readonly ErrChkCommon _errChk = new ErrChkCommon();

        public ChildDisplay()
        {
            try
            {
                // A non-top-level form can be added to another control's Controls collection like
                // an ordinary child control.
                this.TopLevel = false;
                this.FormBorderStyle = FormBorderStyle.None;
                this.ControlBox = false;
                this.Text = "";
                this.TransparencyKey = SystemColors.Control;
                this.AutoScroll = true;
                this.VScroll = true;
                this.HScroll = true;
                this.BackColor = Color.LightYellow;
                // Under Mono a maximized child that also fills the window lays itself out forever.
                if (Type.GetType("Mono.Runtime") == null) this.WindowState = FormWindowState.Maximized;
            }
            catch (Exception err)
            {
                // Any construction failure is logged with the method name and then rethrown
                // unchanged to the caller.
                SSCommon.WriteLog("Exception::ChildDisplay::" + MethodBase.GetCurrentMethod().Name + "::" + err);
                throw;
            }
        }

        /// <summary>
        /// 待機画面表示を表示する
        /// </summary>
        protected void ShowLoadingForm(string msg, string title)
        {
            _loadingForm = SSCommon.CreateShowDialog(msg, title);
            // This task completes only when the modal ShowDialog call returns; it is kept so
            // CloseLoadingForm can await it.
            _showLoadingFormTask = _loadingForm.ShowDialogAsync();
            Task.Delay(500);
        }

        protected async Task CloseLoadingForm()
        {
            if (_loadingForm != null)
            {
                _loadingForm.Close();
                _loadingForm.Dispose();
            }

            if (_showLoadingFormTask != null)
            {
                await _showLoadingFormTask;
            }
        }

        public IReadOnlyList<string> CautionList => _cautionList;
        private string[] _cautionList = Array.Empty<string>();

        public event EventHandler? OnCautionListUpdate;

        /// <summary>
        /// Null and empty entries are dropped, e.g. {"A", "", null} becomes {"A"}; the event fires
        /// on every call, even when the list is unchanged or ends up empty.
        /// </summary>
        protected void _CautionListSet(IEnumerable<string> cautionList)
        {
            _cautionList = cautionList.Where(x => !string.IsNullOrEmpty(x)).ToArray();
            OnCautionListUpdate?.Invoke(this, EventArgs.Empty);
        }
    }

}
