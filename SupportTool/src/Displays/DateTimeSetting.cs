/*
 * Lets the user choose a date and time in six combo boxes, fill them from the PC clock, and send
 * that time to each registered device. The execute button checks the fields, starts a worker
 * thread and shows a modal progress dialog. The worker waits for any earlier background job to
 * stop, narrows the thread pool, and queues one work item per device. It then polls a shared
 * counter until every item has decremented it. Each item reads the chosen time from the UI thread,
 * sends it over TCP, and retries once with administrator credentials. Any failure clears
 * m_Complete, which the button handler reads after the dialog closes to pick the completion or
 * error message.
 */
namespace SupportTool.Displays
{
    using SupportTool.Forms;
    using Microsoft.VisualBasic.PowerPacks;
    using QuaviLin.Controls;
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;

    /// <summary>
    /// 日時設定画面
    /// </summary>
    public class DateTimeSetting : ChildDisplay
    {
        /// <summary>
        /// Lets a pool thread get the selected time from the UI thread through Invoke.
        /// </summary>
        private delegate DateTime SetDateTimeList();
        /// <summary>
        /// One instance per device, passed as the work item state to SetDateTimesOneCallback.
        /// </summary>
        private class DT_SetInfo
        {
            /// <summary>
            /// Filled from BI_NODE_NO; SetDateTimesOneCallback uses it both to build the set-time
            /// message and as the key into TerminalBaseList.
            /// </summary>
            public string m_strTermNo;  //0:親機(管理者データベース参照), >0:子機(親機データベース参照)
            /// <summary>
            /// Address the message is sent to; SetDateTimesThread takes it from NE_IPV4_SRC_ADDR or
            /// NE_IPV6_SRC_ADDR depending on SystemData.Transmission.
            /// </summary>
            public string m_strIPadd;
            public DT_SetInfo(string strTermNo, string strIPadd)
            {
                this.m_strTermNo    = strTermNo;
                this.m_strIPadd     = strIPadd;
            }
        }

        /// <summary>
        /// Static, so the counter and its lock are shared by every instance of this screen.
        /// </summary>
        private static int m_ThreadCnt = 0;
        /// <summary>
        /// Each get and each set takes the lock on its own, so a read-modify-write such as ++ or --
        /// is atomic only when the caller also holds m_lockThreadCntObject, as both callers below
        /// do.
        /// </summary>
        private static int eThreadCnt
        {
            get
            {
                lock ( m_lockThreadCntObject ) {                //排他制御(スレッド終了カウンター)
                    return  m_ThreadCnt;
                }
            }
            set
            {
                lock ( m_lockThreadCntObject ) {                //排他制御(スレッド終了カウンター)
                    m_ThreadCnt = value;
                }
            }
        }
        /// <summary>
        /// Monitor locks are re-entrant, so a thread already holding this object can enter the
        /// eThreadCnt accessors without blocking itself.
        /// </summary>
        private static object m_lockThreadCntObject = new object();

        /// <summary>
        /// Created again on each execute click; the same reference is handed to ThreadDialogEnd
        /// when the worker finishes.
        /// </summary>
        private System.Threading.Thread m_Thread;
        /// <summary>
        /// Written by the worker and by pool threads, and read on the UI thread only after the
        /// progress dialog has closed. It is true at the end of a run unless some device failed,
        /// was skipped by a close request, or threw.
        /// </summary>
        private bool m_Complete;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DateTimeSetting()
        {
            try {
                // The START and END log lines bracket construction; an exception skips END and is
                // logged by the catch below instead.
                SSCommon.WriteLog( "Debug::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + "START:" );
                // InitializeComponent must run first, because it creates every control that the
                // following calls set fonts and texts on.
                InitializeComponent();
                InitializeFontAndLabelText();

                SSCommon.SetControlText( base.Controls, base.Name );
                // The title is joined from the language table and the system name, with "] - ["
                // between the two parts.
                this.Text           = SSConstLanguage.LanguageData.TitleDateTimeSetting + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                // ウィンドウサイズの設定
                base.VScroll        = true;

                #region コンボボックスに年月日時分秒値の設定
                // Year items are added as given, with no empty-entry removal; btnDateTime_Click
                // reads the first and last entries as the allowed year range.
                cmbYear.Items.AddRange( ComboBoxItems.YearPeriod.ToArray() );
                cmbMonth.Items.AddRange( ComboBoxItems.MonthPeriod.ToArray() );
                // These lists may contain an empty entry. It is removed so that every field always
                // holds a number.
                if ( cmbMonth.Items.Contains( string.Empty )) {
                    cmbMonth.Items.Remove( string.Empty );
                }
                cmbDay.Items.AddRange( ComboBoxItems.DayPeriod.ToArray() );
                if ( cmbDay.Items.Contains( string.Empty )) {
                    cmbDay.Items.Remove( string.Empty );
                }
                cmbHour.Items.AddRange( ComboBoxItems.HourPeriod.ToArray() );
                if ( cmbHour.Items.Contains( string.Empty )) {
                    cmbHour.Items.Remove( string.Empty );
                }
                cmbMinute.Items.AddRange( ComboBoxItems.MinutePeriod.ToArray() );
                if ( cmbMinute.Items.Contains( string.Empty )) {
                    cmbMinute.Items.Remove( string.Empty );
                }
                cmbSecond.Items.AddRange( ComboBoxItems.SecondPeriod.ToArray() );
                if ( cmbSecond.Items.Contains( string.Empty )) {
                    cmbSecond.Items.Remove( string.Empty );
                }
                #endregion

                #region コンボボックスに現在日時設定
                // The fields start from the PC clock. Unlike btnDateTime_Click, no range check is
                // made here.
                DateTime mdtNow = DateTime.Now; // 現在日時
                //年
                this.cmbYear.Text       = SSCommon.TryParseString( mdtNow.Year );
                //月
                this.cmbMonth.Text      = mdtNow.Month.ToString("00");
                //日
                this.cmbDay.Text        = mdtNow.Day.ToString("00");
                //時
                this.cmbHour.Text       = mdtNow.Hour.ToString("00");
                //分
                this.cmbMinute.Text     = mdtNow.Minute.ToString("00");
                //秒
                this.cmbSecond.Text     = mdtNow.Second.ToString("00");
                #endregion

                #region 外部イベントの追加
                // Both handlers are attached here rather than in InitializeComponent, after the
                // fields already hold the current time.
                this.btnDateTime.Click  += new EventHandler( this.btnDateTime_Click );
                this.btnExe.Click       += new EventHandler( this.btnExe_Click );
                #endregion

                SSCommon.WriteLog( "Debug::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + "END  :" );
            }
            catch ( Exception exEx ) {
                SSCommon.WriteLog( "Exception::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + exEx );
                // The error is rethrown after logging, so the screen is not created.
                throw;
            }
        }

        /// <summary>
        /// The initialize font and label text.
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Each control gets a new Font on the shared default family, so the font that
            // InitializeComponent set on lblTitle is replaced.
            try {

                //フォントサイズ設定
                this.lblTitle.Font      = new Font( SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold );
                this.lblNotes.Font      = new Font( SSCommon.g_DefaultFont,   9.0f, FontStyle.Underline );

                this.lblSelectTime.Font = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.cmbYear.Font       = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.lblYear.Font       = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.cmbMonth.Font      = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.lblMonth.Font      = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.cmbDay.Font        = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.lblDay.Font        = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.cmbHour.Font       = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.lblHour.Font       = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.cmbMinute.Font     = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.lblMin.Font        = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.cmbSecond.Font     = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.lblSec.Font        = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.btnDateTime.Font   = new Font( SSCommon.g_DefaultFont,   9.0f );
                this.btnExe.Font        = new Font( SSCommon.g_DefaultFont,   9.0f );

                // ラベルテキスト設定
                this.lblTitle.Text      = SSConstLanguage.LanguageData.TimeLblDisplayTitle;
                this.lblNotes.Text      = SSConstLanguage.LanguageData.BiLblTimeDateTimeAttention;      //※更新ボタンでは、この項目は反映されません。

                this.lblSelectTime.Text = SSConstLanguage.LanguageData.TimeLblText_1;       //反映する時刻を入力してください。
                this.lblYear.Text       = SSConstLanguage.LanguageData.TimeLblYear;         //年
                this.lblMonth.Text      = SSConstLanguage.LanguageData.TimeLblMonth;        //月
                this.lblDay.Text        = SSConstLanguage.LanguageData.TimeLblDays;         //日
                this.lblHour.Text       = SSConstLanguage.LanguageData.TimeLblHour;         //時
                this.lblMin.Text        = SSConstLanguage.LanguageData.TimeLblMinute;       //分
                this.lblSec.Text        = SSConstLanguage.LanguageData.TimeLblSecond;       //秒
                this.btnDateTime.Text   = SSConstLanguage.LanguageData.TimeBtnGet;          //取得
                this.btnExe.Text        = SSConstLanguage.LanguageData.TimeBtnUpdate;       //時刻反映

            }
            catch ( Exception exEx ) {
                // The error is shown but not rethrown, so the constructor carries on.
                SSCommon.MessageError( base.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exEx );
            }
        }

        /// <summary>
        /// 取得ボタンクリックイベント
        /// </summary>
        /// <remarks>
        /// 処理概要)システム日時を取得して画面に反映する。
        /// </remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnDateTime_Click( object sender, EventArgs e )
        {
            try {
                // システム日時で画面設定する
                DateTime mdtNow     = DateTime.Now;
                // The first list entry acts as the lowest allowed year and the last entry as the
                // highest. These checks depend on YearPeriod being in ascending order.
                int iYearMax        = SSCommon.TryParseInt32( cmbYear.Items[0] );
                int iYearMin        = SSCommon.TryParseInt32( cmbYear.Items[cmbYear.Items.Count-1] );
                // システム日時がコンボボックスの最大日時 or 最小日時を超えていたら、警告メッセージを通知する。
                if ( mdtNow.Year < iYearMax ) {
                    SSCommon.MessageWarning( MessageCommon.MsgWarSetTimeBefore );                       //現在時刻の取得に異常が発生しました。
                    return;
                }
                else if ( mdtNow.Year > iYearMin ) {
                    SSCommon.MessageWarning( MessageCommon.MsgWarSetTimeFormat );                       //日時が設定可能な範囲を超えています。
                    return;
                }
                // システム日時をコンボボックスにセットする。
                cmbYear.Text        = SSCommon.TryParseString( mdtNow.Year );
                // Month to second are written as two-digit texts so that they match the list
                // entries.
                cmbMonth.Text       = SSCommon.ZeroFillFormat( mdtNow.Month, 2 );
                cmbDay.Text         = SSCommon.ZeroFillFormat( mdtNow.Day, 2 );
                cmbHour.Text        = SSCommon.ZeroFillFormat( mdtNow.Hour,  2 );
                cmbMinute.Text      = SSCommon.ZeroFillFormat( mdtNow.Minute, 2 );
                cmbSecond.Text      = SSCommon.ZeroFillFormat( mdtNow.Second, 2 );
            }
            catch ( Exception exEx ) {
                SSCommon.MessageError( base.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exEx );
            }
        }

        /// <summary>
        /// 時刻反映ボタンクリックイベント
        /// </summary>
        /// <remarks>
        /// 処理概要)選択した日時を各端末に反映する。
        /// </remarks>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnExe_Click(object sender, EventArgs e)
        {
            try {
                // The list is also cleared in finally, so entries recorded during one run are not
                // carried into the next.
                SSCommon.g_TcpMsgIdPw.Clear();
                // The check runs on the UI thread before any thread starts, because SetDateTime
                // later parses the same texts with no warning on failure.
                if ( !MethodCommon.IsCheckDate( cmbYear.Text, cmbMonth.Text, cmbDay.Text, cmbHour.Text, cmbMinute.Text, cmbSecond.Text ) ) {
                    SSCommon.MessageWarning( MessageCommon.MsgWarSetTimeFormat );   //日時入力に誤りがあります。\r\n年/月/日: 2000/1/1 〜 2099/12/31\r\n時:分:秒 : 0:0:0 〜 23:59:59
                    return;
                }

                // 対象データの有無を確認
                if ( !SSCommon.IsAssociationData() ) {
                    // Returning here happens before the dialog is created; the finally block still
                    // clears g_TcpMsgIdPw, and g_MsgForm is disposed if it is set.
                    SSCommon.MessageWarning( MessageCommon.MsgWarSetTimeNoTerm );   //端末登録が実施されていません。
                    return;
                }

                // 設定中ﾀﾞｲｱﾛｸﾞの吐き出し
                SSCommon.g_MsgForm          = SSCommon.CreateTransferringDialog( MessageCommon.MsgTransDateReflec );    //時刻通知中
                // スレッド初期化
                m_Thread                    = new System.Threading.Thread( new System.Threading.ThreadStart( SetDateTimesThread ) );
                // スレッド開始
                m_Thread.Start();
                // ﾀﾞｲｱﾛｸﾞの吐き出し
                SSCommon.g_MsgForm.ShowDialog();

                // ShowDialog blocks until the worker's finally block ends the dialog, so
                // m_Complete is read only after all callbacks have finished.
                if ( m_Complete ) {
                    SSCommon.MessageComplete( MessageCommon.MsgCompSetTime );           //時計補正が完了しました。
                }
                else {
                    SSCommon.MessageError( MessageCommon.MsgErrTransResultTimeTimeReflection ); //通信結果に異常が発生しました(時刻反映)。
                }

            }
            catch ( Exception exEx ) {
                SSCommon.MessageError( base.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exEx );
            }
            finally {
                SSCommon.g_TcpMsgIdPw.Clear();

                // The dialog is disposed even when validation returned early or an exception
                // occurred.
                if ( SSCommon.g_MsgForm != null ) {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm  = null;
                }
            }
        }

        /// <summary>
        /// 時刻のセット
        /// </summary>
        private void SetDateTimesThread()
        {
            try {
                SSCommon.WriteLog( "Debug::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + "START:" );

                // intExe and intResult are only written into the END log line.
                int  intExe         = 0;
                int  intResult      = 0;
                // Starts as true and is only ever set to false by a callback, so a single failed
                // or skipped device marks the whole run as failed.
                m_Complete          = true;

                TerminalBaseDataList TBWork = null;
                string      strIPadd        = string.Empty;
                string      strDeviceType   = string.Empty;
                // worker and ioport hold the pool maximums; Sw_worker and Sw_ioport hold the
                // minimums. Both pairs are put back after all devices have finished.
                int worker  = 0;  //最大ｽﾚｯﾄﾞ数 (worker threadの最大数 = nMaxThreads − Ｉ／Ｏﾀｽｸのｽﾚｯﾄﾞ数)
                int ioport  = 0;  //最大ｽﾚｯﾄﾞ数 (完了ｽﾚｯﾄﾞの最大数)= 変更無し

                int Sw_worker = 0;  //元々のﾏﾙﾁｽﾚｯﾄﾞ最小値退避
                int Sw_ioport = 0;

                // The current maximum is saved so it can be put back once all devices are done.
                System.Threading.ThreadPool.GetMaxThreads( out worker, out ioport );//保存用

                //最小ｽﾚｯﾄﾞ数を取得するメソッド(保存用後に変更しないように上部に配置)
                System.Threading.ThreadPool.GetMinThreads( out Sw_worker, out Sw_ioport );

                //---------------------------------------------------------------------------
                //システム終了時ﾁｪｯｸ
                //---------------------------------------------------------------------------
                if ( SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN ) {
                    // Asks any other background job to close, then waits with no timeout until
                    // something sets STOP.
                    SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
                }
                // Sleeps 100 ms per pass and logs each pass; only an external change or an earlier
                // run's finally block ends this loop.
                while ( SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP ) {    //ｽﾚｯﾄﾞ処理完了待ち
                    System.Threading.Thread.Sleep(100);
                    SSCommon.WriteLog("Debug::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + "SSCommon.ThreadStatus=[" + SSCommon.ThreadStatus + "] Wait");
                }

                // RUN is set only after the wait, so callbacks queued in this run are not skipped
                // as close requests.
                eThreadCnt         = 0;
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

                //---------------------------------------------------------------------------
                //最大ｽﾚｯﾄﾞ数を iSettingdateThreadMax に変更
                //---------------------------------------------------------------------------
                if( Sw_worker > MainDataList.SupportData.iSettingdateThreadMax ) {

                    //最小に適切な値を設定後
                    System.Threading.ThreadPool.SetMinThreads( MainDataList.SupportData.iSettingdateThreadMax, ioport );
                }

                //最大に適切な値を設定
                System.Threading.ThreadPool.SetMaxThreads( MainDataList.SupportData.iSettingdateThreadMax, ioport );


                //---------------------------------------------------------------------------
                // 時刻設定実行
                //---------------------------------------------------------------------------
                string[] keyArray = MainDataList.TerminalBaseList.Keys.ToArray();       // 配列に格納

                //用意された各端末(親機・子機)に対して処理を繰り返す
                for (int i = 0; i < keyArray.Length; ++i ) {

                    // TBWork is reused for each device, so every value read in this loop comes
                    // from the current key's entry.
                    TBWork    = MainDataList.TerminalBaseList[keyArray[i]];

                    // Only terminals with an association key are handled. Every TerminalData entry
                    // must contain that key.
                    if ( !string.IsNullOrEmpty(TBWork.TerminalData["BI_ASSOCIATION_KEY"])) {

                        //対向装置が同一システム構成の場合
                        strDeviceType   = SSCommon.TBDataListRead( TBWork,  "BI_DEVICE_TYPE" );

                        // Software stations are neither sent anything nor counted.
                        if ( "IX-SOFT" == MainDataList.DeviceTypes[ strDeviceType ].KeyName ) {           // 連動したのはIXG用の処理

                            //[IX-SOFTの場合]
                            //読み飛ばす

                        }else{

                            //[Valbeto宅内装置の場合]

                                if ( MainDataList.SystemData.Transmission.Equals("IPv4") ) {
                                    strIPadd        = TBWork.TerminalData[ "NE_IPV4_SRC_ADDR" ];
                                }
                                else if ( MainDataList.SystemData.Transmission.Equals("IPv6") ) {
                                    strIPadd        = TBWork.TerminalData[ "NE_IPV6_SRC_ADDR" ];
                                }

                                // Each work item gets its own DT_SetInfo, so queued items share no
                                // per-device state.
                                var dtSetInfo = new    DateTimeSetting.DT_SetInfo( TBWork.TerminalData["BI_NODE_NO"], strIPadd );

                                // The counter is raised before the work item is queued, so the
                                // wait loop below never sees zero while a queued device is still
                                // pending. The outer lock makes the read and the write one step;
                                // the lock can be taken again inside the property on the same
                                // thread.
                                lock ( m_lockThreadCntObject ) {
                                    eThreadCnt++;
                                }
                                // The work item may start before the loop ends; each one lowers
                                // eThreadCnt in its finally block.
                                System.Threading.ThreadPool.QueueUserWorkItem( new System.Threading.WaitCallback( this.SetDateTimesOneCallback ), dtSetInfo );
                     }
                   }
                }

                // Polls every 100 ms and writes a log line on each pass.
                while( eThreadCnt > 0 ) {    //ｽﾚｯﾄﾞ処理完了待ち
                    System.Threading.Thread.Sleep(100);
                    SSCommon.WriteLog("Debug::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + "eThreadCnt=[" + eThreadCnt + "] Wait");
                }

                // 最大スレッド数を保存しておいた値(worker、ioport)に戻す。
                System.Threading.ThreadPool.SetMaxThreads( worker, ioport );

                // 最小スレッド数を保存しておいた値に戻す。
                System.Threading.ThreadPool.SetMinThreads( Sw_worker, Sw_ioport );

                // The two values are labeled intExe:intResult but are concatenated in the order
                // intResult, intExe.
                SSCommon.WriteLog( "Debug::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + "END  :intExe:intResult=[" + intResult + ":" + intExe + "]" );

            }
            catch ( Exception exEx ) {
                // The error is shown from this worker thread; the finally block still runs, so the
                // dialog closes.
                SSCommon.MessageError( base.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exEx );
            }
            finally {
               // STOP is set even after an exception, so the next run's wait loop can end.
               SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;

                // ﾀﾞｲｱﾛｸﾞ終了
                base.Invoke( new SSCommon.ThreadDialogEndDelegate( SSCommon.ThreadDialogEnd ), new object[] { m_Thread } );
            }
        }

        /// <summary>
        /// 時刻のセット
        /// </summary>
        /// <remarks>
        /// 機能概要)時刻設定
        /// </remarks>
        private void SetDateTimesOneCallback( object state )
        {
            try {
                // The state is always the DT_SetInfo queued by SetDateTimesThread.
                DateTimeSetting.DT_SetInfo dtWork = ( DateTimeSetting.DT_SetInfo )state;

                //システム終了時ﾁｪｯｸ
                if ( SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.CLOSE_REQUEST ) {          //終了要求時
                     // After a close request the device is not contacted and the run is reported
                     // as failed.
                     m_Complete = false;
                }
                else {

                    // A new NetworkCommon is created for each device, so concurrent callbacks do
                    // not share an instance.
                    var networkComm = new SupportTool.Transmissions.NetworkCommon();

                    // The combo boxes belong to the UI thread, so they are read through Invoke.
                    // The modal dialog's message loop still handles this call.
                    var nowTime   =  ( DateTime ) base.Invoke( new SetDateTimeList( this.SetDateTime ) );
                    bool sendRes  = false;
                    // The lookup uses the node number as the key, so it relies on TerminalBaseList
                    // keys matching BI_NODE_NO. Any other key throws and is only reported below.
                    var tbData    = MainDataList.TerminalBaseList[ dtWork.m_strTermNo ];

                    byte[] sendMsg;
                    string[] recvMsg ;
                   
                    //---------------------------
                    // メッセージ作成
                    //---------------------------
                    sendMsg = networkComm.CreateSetTimeMsg( dtWork.m_strTermNo, nowTime );

                    //---------------------------
                    // メッセージを送信し、応答メッセージを受信する
                    //  「TCP初期条件設定ﾃﾞｰﾀ有効フラグ」をチェックし、「1：有効」だった時、"Default ID/PW→Set in the TB上の管理者ID/PW" の順に送信する。
                    //---------------------------
                    recvMsg = null;
                    // The reply is returned through recvMsg by ref; the result of the exchange
                    // decides whether the administrator retry below is attempted.
                    sendRes = networkComm.IsSendRecieveTcpMsgRetry( dtWork.m_strIPadd,
                                                                    sendMsg,
                                                                    Transmissions.TransConst.MessageType.SetTime,
                                                                    "0110",
                                                                    ref recvMsg,
                                                                    null);

                    if ( sendRes ) {
                        // 送受信に成功した
                        SSCommon.SetTcpMsgIdPw( tbData );
                    }
                    else {
                        // 送受信に失敗した
                        //---------------------------
                        // 管理者IDとして再度メッセージを送信し、応答メッセージを受信する
                        //---------------------------
                        if ( SSCommon.SetAdminIdPw( tbData, dtWork.m_strTermNo, ref recvMsg ) ) {

                            // Both attempts carry the same nowTime, and the screen is not read
                            // again.
                            sendMsg = networkComm.CreateSetTimeMsg( dtWork.m_strTermNo, nowTime );

                            sendRes = networkComm.IsSendRecieveTcpMsgRetry( dtWork.m_strIPadd,
                                                                            sendMsg,
                                                                            Transmissions.TransConst.MessageType.SetTime,
                                                                            "0110",
                                                                            ref recvMsg,
                                                                            null);
                        }

                        // This check covers both a failed administrator retry and a skipped one.
                        if ( !sendRes ) {
                            //---------------------------
                            // 終了
                            //---------------------------
                            // 送受信で失敗した
                            m_Complete = false;
                        }
                    }
                }
            }
            catch ( Exception exEx ) {
                // An exception, such as a missing TerminalBaseList key, fails the whole run while
                // the other devices carry on.
                m_Complete = false;
                SSCommon.MessageError( base.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exEx );
            }
            finally {

                // スレッド終了カウンターを - 1
                lock ( m_lockThreadCntObject ) {
                    if ( eThreadCnt > 0 ) {
                        eThreadCnt--;
                    }
                }
            }
        }

        /// <summary>
        /// 時刻選択からDateTime型に変換する
        /// </summary>
        /// <returns>時刻選択からDateTime型の時刻</returns>
        private DateTime SetDateTime()
        {
            // Stays at DateTime's default value unless TryParse succeeds.
            DateTime dateTime = new DateTime();
            try{
                // The text is parsed with the current culture, e.g. "2024/03/05 08:07:09". If it
                // fails to parse, the default DateTime of 0001-01-01 00:00:00 is returned without
                // any warning, so the input must be checked beforehand, as btnExe_Click does.
                DateTime.TryParse( cmbYear.Text + "/" + cmbMonth.Text + "/" + cmbDay.Text + " " +
                                   cmbHour.Text + ":" + cmbMinute.Text + ":" + cmbSecond.Text,
                                out dateTime);

            }catch( Exception exEx ){
                // The error is written both to the log and to the console; the default value is
                // then returned.
                SSCommon.WriteLog( "Exception::" + nameof(DateTimeSetting) + "::" + System.Reflection.MethodInfo.GetCurrentMethod().Name + "::" + exEx );
                System.Console.WriteLine(exEx);
            }
            return dateTime;
        }


        /// <summary>
        /// Sets the scroll position.
        /// </summary>
        public void SetScrollPosition()
        {
            try {
                // Scrolls back to the top, then gives focus to the title.
                base.AutoScrollPosition =  new Point(0,0);
                this.lblTitle.Focus();
            }
            catch ( Exception exEx ) {
                SSCommon.MessageError( base.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, exEx );
                throw;
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:System.Windows.Forms.Control"/> is reclaimed by garbage collection.
        /// </summary>
        /// <param name="disposing">If true, releases both managed and unmanaged resources; otherwise, releases only unmanaged resources.</param>
        /// <filterpriority>2</filterpriority>
        protected override void Dispose( bool disposing )
        {
            // components is null unless designer components were added, so only then is it
            // disposed before the base class cleanup.
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
        private System.Windows.Forms.Label lblSelectTime;
        private System.Windows.Forms.Label lblTitle;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbYear;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbMonth;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbDay;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbHour;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbMinute;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbSecond;
        private System.Windows.Forms.Label lblYear;
        private System.Windows.Forms.Label lblMonth;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblHour;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblSec;
        private QuaviLin.Controls.IxButton btnDateTime;
        private QuaviLin.Controls.IxButton btnExe;
        private System.Windows.Forms.Label lblNotes;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblSelectTime = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.cmbYear = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbMonth = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbDay = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbHour = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbMinute = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbSecond = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblYear = new System.Windows.Forms.Label();
            this.lblMonth = new System.Windows.Forms.Label();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblHour = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblSec = new System.Windows.Forms.Label();
            this.btnDateTime = new QuaviLin.Controls.IxButton();
            this.btnExe = new QuaviLin.Controls.IxButton();
            this.lblNotes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(15, 17);
            this.rctTitle.Name = "Rect2";
            this.rctTitle.Size = new System.Drawing.Size(833, 45);
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(870, 224);
            this.shcTitle.TabIndex = 0;
            this.shcTitle.TabStop = false;
            // 
            // lblSelectTime
            // 
            this.lblSelectTime.AutoSize = true;
            this.lblSelectTime.Location = new System.Drawing.Point(16, 107);
            this.lblSelectTime.Name = "lblSelectTime";
            this.lblSelectTime.Size = new System.Drawing.Size(156, 12);
            this.lblSelectTime.TabIndex = 3;
            this.lblSelectTime.Text = "反映する時刻を設定してください";
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(16, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(831, 43);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "日時手動設定";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbYear
            // 
            this.cmbYear.BackColor = System.Drawing.Color.White;
            this.cmbYear.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbYear.FormattingEnabled = true;
            this.cmbYear.KeyName = "";
            this.cmbYear.Location = new System.Drawing.Point(18, 129);
            this.cmbYear.Name = "cmbYear";
            this.cmbYear.Size = new System.Drawing.Size(55, 20);
            this.cmbYear.TabIndex = 4;
            // 
            // cmbMonth
            // 
            this.cmbMonth.BackColor = System.Drawing.Color.White;
            this.cmbMonth.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonth.FormattingEnabled = true;
            this.cmbMonth.KeyName = "";
            this.cmbMonth.Location = new System.Drawing.Point(144, 129);
            this.cmbMonth.Name = "cmbMonth";
            this.cmbMonth.Size = new System.Drawing.Size(40, 20);
            this.cmbMonth.TabIndex = 6;
            // 
            // cmbDay
            // 
            this.cmbDay.BackColor = System.Drawing.Color.White;
            this.cmbDay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.KeyName = "";
            this.cmbDay.Location = new System.Drawing.Point(255, 129);
            this.cmbDay.Name = "cmbDay";
            this.cmbDay.Size = new System.Drawing.Size(40, 20);
            this.cmbDay.TabIndex = 8;
            // 
            // cmbHour
            // 
            this.cmbHour.BackColor = System.Drawing.Color.White;
            this.cmbHour.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbHour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHour.FormattingEnabled = true;
            this.cmbHour.KeyName = "";
            this.cmbHour.Location = new System.Drawing.Point(366, 129);
            this.cmbHour.Name = "cmbHour";
            this.cmbHour.Size = new System.Drawing.Size(40, 20);
            this.cmbHour.TabIndex = 10;
            // 
            // cmbMinute
            // 
            this.cmbMinute.BackColor = System.Drawing.Color.White;
            this.cmbMinute.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbMinute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMinute.FormattingEnabled = true;
            this.cmbMinute.KeyName = "";
            this.cmbMinute.Location = new System.Drawing.Point(477, 129);
            this.cmbMinute.Name = "cmbMinute";
            this.cmbMinute.Size = new System.Drawing.Size(40, 20);
            this.cmbMinute.TabIndex = 12;
            // 
            // cmbSecond
            // 
            this.cmbSecond.BackColor = System.Drawing.Color.White;
            this.cmbSecond.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecond.FormattingEnabled = true;
            this.cmbSecond.KeyName = "";
            this.cmbSecond.Location = new System.Drawing.Point(588, 129);
            this.cmbSecond.Name = "cmbSecond";
            this.cmbSecond.Size = new System.Drawing.Size(40, 20);
            this.cmbSecond.TabIndex = 14;
            // 
            // lblYear
            // 
            this.lblYear.AutoSize = true;
            this.lblYear.Location = new System.Drawing.Point(79, 137);
            this.lblYear.Name = "lblYear";
            this.lblYear.Size = new System.Drawing.Size(17, 12);
            this.lblYear.TabIndex = 5;
            this.lblYear.Text = "年";
            // 
            // lblMonth
            // 
            this.lblMonth.AutoSize = true;
            this.lblMonth.Location = new System.Drawing.Point(190, 137);
            this.lblMonth.Name = "lblMonth";
            this.lblMonth.Size = new System.Drawing.Size(17, 12);
            this.lblMonth.TabIndex = 7;
            this.lblMonth.Text = "月";
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(301, 137);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(17, 12);
            this.lblDay.TabIndex = 9;
            this.lblDay.Text = "日";
            // 
            // lblHour
            // 
            this.lblHour.AutoSize = true;
            this.lblHour.Location = new System.Drawing.Point(412, 137);
            this.lblHour.Name = "lblHour";
            this.lblHour.Size = new System.Drawing.Size(17, 12);
            this.lblHour.TabIndex = 11;
            this.lblHour.Text = "時";
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(523, 137);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(17, 12);
            this.lblMin.TabIndex = 13;
            this.lblMin.Text = "分";
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(634, 137);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(17, 12);
            this.lblSec.TabIndex = 15;
            this.lblSec.Text = "秒";
            // 
            // btnDateTime
            // 
            this.btnDateTime.BackColor = System.Drawing.Color.Transparent;
            this.btnDateTime.Location = new System.Drawing.Point(709, 121);
            this.btnDateTime.Name = "btnDateTime";
            this.btnDateTime.Size = new System.Drawing.Size(138, 40);
            this.btnDateTime.TabIndex = 16;
            this.btnDateTime.Text = "Synchronisation avec PC";
            this.btnDateTime.UseVisualStyleBackColor = false;
            // 
            // btnExe
            // 
            this.btnExe.BackColor = System.Drawing.Color.Transparent;
            this.btnExe.Location = new System.Drawing.Point(709, 172);
            this.btnExe.Name = "btnExe";
            this.btnExe.Size = new System.Drawing.Size(138, 40);
            this.btnExe.TabIndex = 17;
            this.btnExe.Text = "時刻反映";
            this.btnExe.UseVisualStyleBackColor = false;
            // 
            // lblNotes
            // 
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(16, 80);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Size = new System.Drawing.Size(213, 12);
            this.lblNotes.TabIndex = 2;
            this.lblNotes.Text = "更新ﾎﾞﾀﾝでは、この項目は反映されません。";
            // 
            // DateTimeSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(870, 224);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.btnExe);
            this.Controls.Add(this.btnDateTime);
            this.Controls.Add(this.lblSec);
            this.Controls.Add(this.lblMin);
            this.Controls.Add(this.lblHour);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblMonth);
            this.Controls.Add(this.lblYear);
            this.Controls.Add(this.cmbSecond);
            this.Controls.Add(this.cmbMinute);
            this.Controls.Add(this.cmbHour);
            this.Controls.Add(this.cmbDay);
            this.Controls.Add(this.cmbMonth);
            this.Controls.Add(this.cmbYear);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblSelectTime);
            this.Controls.Add(this.shcTitle);
            this.Name = "DateTimeSetting";
            this.Text = "DateTimeSetting";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
