/*
 * Shows the progress of a firmware update that runs over multicast and unicast, and lets the user
 * cancel it. The caller passes in a CancellationTokenSource together with terminal counts and time
 * estimates. It then drives the dialog by setting the count properties, whose setters rebuild the
 * progress or unicast label, and by calling the Show…Icon methods to set each method's status
 * image. The cancel button only cancels the shared token, and closing from the title bar is
 * blocked, so the dialog stays open until code closes it.
 */
using QuaviLin.Controls;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Dialogs
{
    public partial class FirmwareUpdateStatusDialog : DialogDisplay
    {
        #region private fields

        /// <summary>
        /// 更新処理のキャンセル機構に使うトークン
        /// </summary>
        private CancellationTokenSource _cancelTokenSource;

        /// <summary>
        ///     更新全体の端末数
        /// </summary>
        private int _termCount = 0;

        /// <summary>
        /// 更新が完了した端末数
        /// </summary>
        private int _compleatedCount = 0;

        /// <summary>
        /// マルチキャストによる更新端末数
        /// </summary>
        private int _multicastTermCount = 0;

        /// <summary>
        /// ユニキャストによる更新端末数
        /// </summary>
        private int _unicastTermCount = 0;

        /// <summary>
        /// ユニキャストの所要時間(分)
        /// </summary>
        private int _ucastExpectedEndMinute;
        #endregion private fields

        #region public properties

        /// <summary>
        /// ユニキャストの所要時間(分)
        /// </summary>
        public int UCastExpectedEndMinute
        {
            get { return _ucastExpectedEndMinute; }
            // Re-renders the unicast description, which uses both this value and UnicastTermCount.
            set
            {
                _ucastExpectedEndMinute = value;
                RefreshUnicastLabel();
            }
        }

        /// <summary>
        /// Values are stored without checks and the progress label is rewritten at once, so zero or
        /// a completed count above the total are shown as given.
        /// </summary>
        public int TermCount
        {
            get { return _termCount; }
            set
            {
                _termCount = value;
                RefreshProgressLabel();
            }
        }

        public int MulticastTermCount
        {
            get { return _multicastTermCount; }
            set
            {
                _multicastTermCount = value;
                RefreshProgressLabel();
            }
        }
        public int UnicastTermCount
        {
            get { return _unicastTermCount; }
            set
            {
                _unicastTermCount = value;
                RefreshUnicastLabel();
            }
        }

        public int CompleatedCount
        {
            get { return _compleatedCount; }
            set
            {
                _compleatedCount = value;
                RefreshProgressLabel();
            }
        }

        #endregion public properties

        #region constructor
        /// <param name="ucastUpdateMinute">ユニキャストの端末数と演算で求めたユニキャストの更新時間</param>
        /// <param name="mcastUpdateMinute">総端末数と演算で求めたマルチキャストの更新時間</param>
        public FirmwareUpdateStatusDialog(CancellationTokenSource cancelTokenSource, int termCount, int multicastTermCount, int unicastTermCount, int ucastUpdateMinute, int mcastUpdateMinute, int ucastUpdateMinuteWhenNotSupportedMCast)
        {
            InitializeComponent();

            this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            _cancelTokenSource = cancelTokenSource;
            // Each assignment goes through its setter, so the labels are already rendered here;
            // the unicast label is first built with an expected time of 0 and only gets its real
            // time once UCastExpectedEndMinute is set below.
            MulticastTermCount = multicastTermCount;
            UnicastTermCount = unicastTermCount;
            TermCount = termCount;
            // With no multicast terminals, the multicast icon and text are hidden, although the
            // text is still filled in.
            if (multicastTermCount <= 0)
            {
                this.picMulticast.Visible = false;
                this.lblMulticastDescription.Visible = false;
            }
            // Minutes are split into hours and minutes, e.g. 125 gives 2 and 5;
            // ucastUpdateMinuteWhenNotSupportedMCast is split the same way.
            var msg = string.Format(LanguageData.Get("MSG_FW_MCAST_DESC"), this.MulticastTermCount, mcastUpdateMinute / 60, mcastUpdateMinute % 60, ucastUpdateMinuteWhenNotSupportedMCast / 60, ucastUpdateMinuteWhenNotSupportedMCast % 60);
            this.UCastExpectedEndMinute = ucastUpdateMinute;
            // Any literal backslash-n in the formatted text becomes a real line break.
            this.lblMulticastDescription.Text = msg.Replace(@"\n", System.Environment.NewLine);
            // Shows ( 0 / total ) because CompleatedCount is still 0.
            this.RefreshProgressLabel();
        }
        #endregion constructor
        #region public methods

        public void ShowMCastExecutingIcon()
        {
            this.picMulticast.Image = SSCommon.g_ImgTaskExecuting;
        }

        public void ShowUCastExecutingIcon()
        {
            this.picUnicast.Image = SSCommon.g_ImgTaskExecuting;
        }

        public void ShowUCastWaitIcon()
        {
            this.picUnicast.Image = SSCommon.g_ImgTaskWait;
        }

        /// <summary>
        /// All terminals succeeding gives the success icon, none gives the failure icon, and
        /// anything in between gives a warning; e.g. 3 of 5 shows the warning, and 0 of 0 shows
        /// success because the equality check comes first.
        /// </summary>
        public void ShowMCastIconWhenTaskFinished(int successTermCount, int totalTermCount)
        {
            // 完了アイコン
            if (totalTermCount == successTermCount)
            {
                this.picMulticast.Image = SSCommon.g_ImgTaskSuccess;
            }
            else if (successTermCount == 0)
            {
                this.picMulticast.Image = SSCommon.g_ImgTaskFail;
            }
            else
            {
                this.picMulticast.Image = SSCommon.g_ImgTaskWarn;
            }
        }

        /// <summary>
        /// Same rule as the multicast version, applied to the unicast icon.
        /// </summary>
        public void ShowUCastIconWhenTaskFinished(int successTermCount, int totalTermCount)
        {
            // 完了アイコン
            if (totalTermCount == successTermCount)
            {
                this.picUnicast.Image = SSCommon.g_ImgTaskSuccess;
            }
            else if (successTermCount == 0)
            {
                this.picUnicast.Image = SSCommon.g_ImgTaskFail;
            }
            else
            {
                this.picUnicast.Image = SSCommon.g_ImgTaskWarn;
            }
        }

        #endregion public methods

        #region private methods

        private void RefreshProgressLabel()
        {
            // e.g. 3 done of 10 gives "( 3 / 10 )".
            this.lblProgress.Text = "( " + this.CompleatedCount.ToString() + " / " + this.TermCount.ToString() + " )";
        }

        private void RefreshUnicastLabel()
        {
            // Here the backslash-n replacement runs on the template before formatting, so only
            // line breaks written in the template are converted.
            var msg = string.Format(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_FW_UCAST_DESC").Replace(@"\n", System.Environment.NewLine), this.UnicastTermCount, this.UCastExpectedEndMinute / 60, this.UCastExpectedEndMinute % 60);
            this.lblUnicastDescription.Text = msg;
        }

        #endregion private methods
        #region event handlers

        private void FirmwareUpdateStatusDialog_Load(object sender, System.EventArgs e)
        {
            this.BackColor = System.Drawing.Color.White;
            // Fonts and texts are applied on Load, after the constructor, so they replace the
            // designer values; hiding the control box removes the title bar buttons.
            InitializeControls();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // キャンセル処理
            this.lblHeader.Text = LanguageData.Get("MSG_FW_UPDATE_CANCELING");
            // Hiding the button blocks a second press, and hiding the count leaves only the
            // cancelling message.
            this.btnCancel.Visible = false;
            this.lblProgress.Visible = false;
            // Only signals the caller's token; the dialog itself neither closes nor stops anything
            // else.
            _cancelTokenSource.Cancel();
        }
        #endregion event handlers

        #region private methods

        private void InitializeControls()
        {
            this.lblHeader.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
            this.lblMulticastDescription.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
            this.lblProgress.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
            this.lblUnicastDescription.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
            this.btnCancel.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
            base.ControlBox = false;
            this.lblHeader.Text = LanguageData.Get("MSG_FW_UPDATE_UPDATING");
            this.Text = lblHeader.Text;
            this.btnCancel.Text = LanguageData.Get("GCM_NEWSYS_CREATE_CANCEL");
        }

        #region overrided methods

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            const int SC_CLOSE = 0xF060; // SC_CLOSEのシステムコマンド値を定義
            const int WM_SYSCOMMAND = 0x0112; // WM_SYSCOMMANDのWindowsメッセージ値を定義

            if (m.Msg == WM_SYSCOMMAND)  // Windowsメッセージがシステムコマンドのときだけ調べる
            {
                // Windows uses the low four bits of the system command value itself, so they are
                // masked off before comparing with SC_CLOSE; this catches the title bar close, the
                // system menu Close and Alt+F4.
                if ((m.WParam.ToInt64() & 0xFFF0) == SC_CLOSE)  // 取得したシステムコマンドがSC_CLOSEと同じであれば、閉ボタンが押された
                {
                    // The close request is dropped without reaching the base handler; Close()
                    // called from code sends WM_CLOSE instead and still works.
                    return;  // 閉じるボタンの処理を無効にする
                }
            }

            base.WndProc(ref m);  // SC_CLOSE以外は基本クラス側の処理を動作させる
        }

        #endregion overrided methods
        #endregion private methods
    }
}
