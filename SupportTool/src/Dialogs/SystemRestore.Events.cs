/*
 * Handles the UI events of the system-restore dialog, a grid of terminals with a system-name box,
 * a transmission combo and action buttons. Grid copy and paste are reachable from a context menu,
 * from the in-cell editor's menu and from keyboard shortcuts. Resizing is clamped to a minimum
 * size and to the current screen. The restore and search buttons each start a worker thread and
 * then block on a modal cancel dialog held in SSCommon.g_MsgForm; the restore handler reads
 * isCompFlag afterwards and either finalizes the new system or puts back the lists and directory
 * it saved. Several handlers share SSCommon globals such as g_EditFlag, g_isProcessCancel and
 * g_LoadSystemDirectry.
 */
using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic.PowerPacks;
using SupportTool.ConfigFiles;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using SupportTool.Transmissions;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SupportTool.Displays;

namespace SupportTool.Dialogs
{
    public partial class SystemRestore : SizableDialogDisplay
    {
        #region コンテキストメニュー
        /// <summary>
        /// グリッドのコンテキストメニューを初期化します。
        /// </summary>
        public void InitializeContextMenu()
        {
            try
            {
                // The click handlers below find their items by index, so the order of the two Add
                // calls matters: index 0 is copy and index 1 is paste.
                var curMenu = new ContextMenuStrip();
                curMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextCopy, global::SupportTool.Commons.SSCommon.g_ImgCopy);
                curMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextPaste, global::SupportTool.Commons.SSCommon.g_ImgPaste);
                curMenu.Items[0].Click += (_, __) => {
                    gdSystemRestore.CellRangeCopy(); };
                curMenu.Items[1].Click += (_, __) =>
                {
                    gdSystemRestore.CellRangePaste(); };  //貼り付け

                //メニューの追加
                ( gdSystemRestore).ContextMenuStrip = curMenu;

            }
            catch (Exception)
            {
                // This method rethrows to its caller, where the event handlers below report errors
                // through MessageError instead.
                throw;
            }
            finally 
            { 
                // Runs on success and on failure, so g_EditFlag always ends false after the menu
                // is built.
                global::SupportTool.Commons.SSCommon.g_EditFlag = false; 
            }
        }

        /// <summary>
        /// グリッドコントロールのエディタ表示イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void gdSystemRestore_SetupEditor(object sender, RowColEventArgs e)
        {
            try
            {
                // Only a TextBox editor gets this menu; any other editor type keeps whatever menu
                // it already has.
                if (gdSystemRestore.Editor is System.Windows.Forms.TextBox)
                {
                    var curMenu = new ContextMenuStrip();
                    curMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextCopy, global::SupportTool.Commons.SSCommon.g_ImgCopy);
                    curMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextPaste, global::SupportTool.Commons.SSCommon.g_ImgPaste);
                    curMenu.Items[0].Click += (_, __) => {
                        // FinishEditing comes first so the text being typed is committed to the
                        // cell before the range is copied; otherwise the copy would read the
                        // cell's previous value.
                        gdSystemRestore.FinishEditing();
                        gdSystemRestore.CellRangeCopy();
                    };
                    curMenu.Items[1].Click += (_, __) => {
                        // Editing is ended first so the paste writes into the cells rather than
                        // into the still-open editor.
                        gdSystemRestore.FinishEditing();
                        gdSystemRestore.CellRangePaste();  //貼り付け
                    };

                    //エディター表示時
                    gdSystemRestore.Editor.ContextMenuStrip = curMenu;
                }
            }
            catch (Exception ex)
            {
                // The error is shown with the class and method name and is not rethrown, so the
                // editor still opens without the menu.
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                global::SupportTool.Commons.SSCommon.g_EditFlag = false;
            }
        }
        #endregion
        
        #region イベント
        /// <summary>
        /// リサイズ開始時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SystemRestore_ResizeBegin
        (
              object    sender
            , EventArgs e
        )
        {
            // SuspendLayout here is matched by the ResumeLayout at the end of
            // SystemRestore_ResizeEnd, so child controls are not laid out again on every drag
            // step.
            try
            {
                // 制御情報の一時中断
                this.SuspendLayout();

                // 画面の現在のサイズを取得
                this.m_Height = this.Height;
                // This snapshot lets ResizeEnd tell a real resize from a plain move, because
                // WinForms also raises ResizeBegin and ResizeEnd when the window is only dragged.
                this.m_Width  = this.Width;
            }
            catch ( Exception ex )
            {
                global::SupportTool.Commons.SSCommon.MessageError
                (
                      this.GetType().Name
                    , MethodBase.GetCurrentMethod().Name
                    , ex
                );
            }
        }

        /// <summary>
        /// リサイズ終了時処理
        /// </summary>
        private void SystemRestore_ResizeEnd(object sender,EventArgs e)
        {
            try
            {
                //サイズ変更されたか
                if (m_Width != this.Width || m_Height != this.Height)
                {
                    var cntLen = lblTerList.CreateGraphics().MeasureString(lblTerList.Text,lblTerList.Font).Width;
                    int totalColWidth = 0;
                    //グリッド列数分ループ
                    for (int colIdx = 0; colIdx < gdSystemRestore.Cols.Count; colIdx++)
                    {
                        //列が表示されているか
                        if (gdSystemRestore.Cols[colIdx].Visible)
                        {
                            totalColWidth = totalColWidth + gdSystemRestore.Cols[colIdx].Width + 1;
                        }
                    }

                    // The screen holding the dialog is used to keep its right and bottom edges on
                    // that screen.
                    var activeScreen = Screen.FromControl(this);

                    //リサイズ後最少の幅以下か
                    if (this.Width < WINDOW_MIN_WIDTH)
                    {
                        //リサイズ後最少の幅に変更
                        this.Width = WINDOW_MIN_WIDTH;
                    }

                    // The widest allowed width is the screen width minus the window's offset from
                    // the screen's left edge. For example, a screen at Left 0 and 1920 wide with
                    // the window at X 1200 allows at most 720.
                    if (this.Width > activeScreen.Bounds.Width - (this.Location.X - activeScreen.Bounds.Left))
                    {
                        this.Width = activeScreen.Bounds.Width - (this.Location.X - activeScreen.Bounds.Left);
                    }

                    //リサイズ後のサイズが最少の高さ以下か
                    if (this.Height < gdSystemRestore.Location.Y + m_BottomDiff + btnSystemRestore.Height + m_ScrollBarHeight + 108)
                    {
                        //リサイズ後最少の高さに変更
                        this.Height = gdSystemRestore.Location.Y + m_BottomDiff + btnSystemRestore.Height + m_ScrollBarHeight + 108;

                        // The screen limit is checked only after growing to the minimum height, so
                        // on a small screen it wins over the minimum. For example, a minimum of
                        // 800 on a 768-high screen with the window at Y 100 gives a height of 668.
                        if (this.Height > activeScreen.Bounds.Height - (this.Location.Y - activeScreen.Bounds.Top))
                        {
                            this.Height = activeScreen.Bounds.Height - (this.Location.Y - activeScreen.Bounds.Top);
                        }
                    }

                    ////タイトル行幅・バージョン位置
                    rctTitle.Size = new Size(this.Width - rctTitle.Location.X - 40, rctTitle.Size.Height);
                    // The version label keeps the same 40-pixel right margin as the title, less
                    // one more pixel.
                    lblVersion.Size = new Size(this.Width - lblVersion.Location.X - 40 - 1, lblVersion.Size.Height);

                    // The grid width leaves a 40-pixel right margin plus room for a vertical
                    // scroll bar. Its height leaves m_BottomDiff pixels below it for the controls
                    // underneath.
                    gdSystemRestore.SetGridSize(this.Width - (gdSystemRestore.Location.X + 40 + m_ScrollBarWidth), this.Height - (gdSystemRestore.Location.Y + m_BottomDiff));

                    // The header label above the grid is kept as wide as the grid minus its scroll
                    // bar.
                    lblTerList.Size = new Size(gdSystemRestore.Width - m_ScrollBarWidth, lblTerList.Height);
                }
                // This runs whether or not the size changed, which balances the SuspendLayout from
                // ResizeBegin.
                this.ResumeLayout();
                rctTitle.Refresh();
                this.Invalidate();
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// システム名入力時のキー押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSysName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string inputChar = e.KeyChar.ToString();
                // This is a regex character class in a verbatim string, where the doubled quote
                // stands for one quote. It matches / \ : ; * ? " < > |.
                var replacePattern = @"[/\\:;*?""<>|]"; //システム共通 設定エリアから入力不可EXCL：/ \ :; * ?」 <> | " ←使用不可半角文字 

                if (Regex.IsMatch(inputChar, replacePattern))
                {
                    // Marking the key handled discards the character so it never reaches the text
                    // box. All other characters, including backspace, pass through.
                    e.Handled = true;
                }

            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// クリックイベント
        /// </summary>
        private void btnSystemRestore_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can close it. It stays null on early
            // returns and on the failure branch, and is opened only on success.
            SQLiteConnection m_DataBaseConnect = null;
            try
            {
                string LoadSystemDirectry = string.Empty;   //待避用
                // Cleared on each run so a message from an earlier attempt is not shown again in
                // the failure branch below.
                m_strErrorMessage = string.Empty;   //退避用
                // A return inside the try still runs the finally block, which resets
                // g_isProcessCancel and releases the connection and dialog.
                if(!(_InputCheck())){
                   return;
                }
                if (SSCommon.MessageConfirm(MessageCommon.MsgConfSystemRestore,true) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                //結果をクリア
                for (int Idx = 1; Idx < gdSystemRestore.Rows.Count; Idx++)
                {
                    // Column 9 is the result column that gdSystemRestore_CellChanged colours. The
                    // loop starts at row 1, leaving row 0 as the header.
                    gdSystemRestore.SetData(Idx, 9, SSConstLanguage.LanguageData.StGridNotExec);
                }
                // The previous system directory is kept so the failure branch can point
                // g_LoadSystemDirectry back at it.
                LoadSystemDirectry = SSCommon.g_LoadSystemDirectry;
                MainDataList.SystemData.SystemName = txtSysName.Text.Trim();
                MainDataList.SystemData.Transmission = cmbTransmission.Text;
                MainDataList.SystemData.SystemExtendMode = true;
                MainDataList.SystemData.IxStationExist = false;
                MainDataList.SystemData.NewIxStationExist = false;
                TerminalDataList _TerminalList = MainDataList.TerminalList;

                //初期化
                SSCommon.InitializeDispParam();

                //ダンプファイルの内容のみで新規作成する際にエラーが出るとターミナル一覧の情報が変更されるため、待避
                var _TerminalBaseList = new SortedDictionary<string, TerminalBaseDataList>(MainDataList.TerminalBaseList);
                var _TerminalNumber = SSCommon.g_TerminalNumber;
                // The copy constructors build new dictionaries holding the same entries. Later
                // additions and removals in the live dictionaries therefore leave these snapshots
                // unchanged, although the entry objects themselves are shared.
                var _IPTerminalList = new SortedDictionary<string, TerminalBaseDataList>(MainDataList.IPTerminalList);

                SSCommon.g_MsgForm = SSCommon.CreateCancelDialog(MessageCommon.MsgExecSystemRestore, MessageCommon.MsgExec, MessageCommon.MsgExecSystemRestoreCle);
                // The thread is started before ShowDialog, so the restore runs while the modal
                // dialog blocks this handler. Execution continues only after g_MsgForm is closed.
                m_Thread = new Thread(new ThreadStart(this.isRestoreSystemThread));
                m_Thread.Start();
                SSCommon.g_MsgForm.ShowDialog(this);

                //サスペンド中の項目がいた場合は変更
                for (int Idx = 1; Idx < gdSystemRestore.Rows.Count; Idx++)
                {
                    // Rows still marked as executing when the dialog closes, for example after a
                    // cancel, are set back to not-executed.
                    if(SSConstLanguage.LanguageData.StGridExec.Equals(SSCommon.TryParseString(gdSystemRestore.GetData(Idx, 9))))
                    {
                        gdSystemRestore.SetData(Idx, 9, SSConstLanguage.LanguageData.StGridNotExec);
                    }
                }
                
                // isCompFlag is read only after the modal dialog returns, and it alone chooses
                // between finalizing and rolling back.
                if (isCompFlag)
                {
                    MainDataList.SystemData.SystemName = txtSysName.Text.Trim();
                    MainDataList.SystemData.Transmission = cmbTransmission.Text;
                    // Each company field is set to the not-executed text and every last-number
                    // counter restarts at 0 for the restored system.
                    MainDataList.SystemData.ConstCampany = SSConstLanguage.LanguageData.StGridNotExec;
                    MainDataList.SystemData.CreateCompany = SSConstLanguage.LanguageData.StGridNotExec;
                    MainDataList.SystemData.CallCompany = SSConstLanguage.LanguageData.StGridNotExec;
                    MainDataList.SystemData.iLastNoInterphone = 0;
                    MainDataList.SystemData.iLastNoCameraDoorphone = 0;
                    MainDataList.SystemData.iLastNoDoorphone = 0;
                    MainDataList.SystemData.iLastNoHandset = 0;
                    MainDataList.SystemData.iLastNoAdapter = 0;
                    MainDataList.SystemData.iLastNoAdapterTerm = 0;

                    var tcm = new TemplateFileCommon();
                    tcm.UpdateTemplateVersion();

                    // From here the order is: update the template version, write the settings,
                    // show the warnings and completion message, then reload the main form's lists
                    // from the new directory.
                    SSCommon.WriteSystemSettingXML(SSCommon.g_LoadSystemDirectry);

                    var message = string.Empty; //待避用

                    //恒温する機能参照エラーメッセージ作成
                    if (m_InconsistencyMsgList.Count > 0)
                    {
                        if (string.IsNullOrEmpty(message))
                        {
                            message = MessageCommon.MsgWarSystemRestoreInconsistency;
                        }
                        else
                        {
                            message = string.Format(@"{0}{1}{2}", message, Environment.NewLine, MessageCommon.MsgWarSystemRestoreInconsistency);
                        }
                        foreach (var inconsistencyMag in m_InconsistencyMsgList)
                        {
                            message = string.Format(@"{0}{1}{2}", message, Environment.NewLine, inconsistencyMag);
                        }
                        m_InconsistencyMsgList.Clear();
                    }
                    if (!string.IsNullOrEmpty(message))
                    {
                        SSCommon.MessageWarning(message);
                    }
                    SSCommon.MessageComplete(MessageCommon.MsgCompSystemRestore);
                    // Resets the directory's attributes, such as read-only, to Normal before its
                    // files are reloaded.
                    File.SetAttributes(SSCommon.g_LoadSystemDirectry, FileAttributes.Normal);
                    SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt");
                    // This is the connection that the finally block closes.
                    m_DataBaseConnect = SQLCommon.OpenDataBese(true);
                    var mainForm = m_MainForm;
                    // g_Opening is raised only around the call that rebuilds the main form's
                    // lists.
                    SSCommon.g_Opening = true;
                    mainForm.InitializeListAndSwitchDefaultForm(m_DataBaseConnect, SSCommon.g_LoadSystemDirectry, false, this);
                    SSCommon.g_Opening = false;
                    SSCommon.IsLoadFileSystemData();
                    // Returning OK tells the opener that the restore completed.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    if (m_TermMaxErr)
                    {
                        // The message's [ReplaceString] placeholder is filled with the limit 500.
                        SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreNotFoundExtendTerm
                        + "\r\n" + MessageCommon.MsgErrNewSysCnt.Replace("[ReplaceString]",500.ToString()));                                 
                    }
                    // On this branch isCompFlag is false, so the condition holds on every failure
                    // path. The directory is deleted while g_LoadSystemDirectry still names it,
                    // before the saved path is put back below.
                    if (SSCommon.g_isProcessCancel || !isCompFlag)
                    {
                        SSCommon.DBDeleteDirectory(SSCommon.g_LoadSystemDirectry);
                    }

                    //初期化前の状態に戻すために戻す
                    SSCommon.g_LoadSystemDirectry = LoadSystemDirectry;
                    // Puts back every value saved before the restore, so the main data again
                    // matches the previously loaded system.
                    SSCommon.g_TerminalNumber = _TerminalNumber;
                    MainDataList.TerminalBaseList = _TerminalBaseList;
                    MainDataList.TerminalList = _TerminalList;
                    MainDataList.IPTerminalList = _IPTerminalList;

                    if (!string.IsNullOrEmpty(m_strErrorMessage))
                    {
                        SSCommon.MessageWarning(m_strErrorMessage);
                    }
                    // Reloads system data, the location list and the setting file list from the
                    // restored previous directory.
                    SSCommon.IsLoadFileSystemData();
                    SSCommon.IsLoadLocationListFile(SSCommon.g_LoadSystemDirectry + "\\CommonData\\LocationList.txt");
                    SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt");
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the console as well as shown in the error dialog.
                Console.WriteLine(ex);
                global::SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Reset on every path so the next long-running operation does not start out
                // cancelled.
                SSCommon.g_isProcessCancel = false;
                SQLCommon.CloseDataBese(ref m_DataBaseConnect);
                if (SSCommon.g_MsgForm != null)
                {
                    // Disposing and nulling the global leaves no stale dialog for the next
                    // operation that checks g_MsgForm.
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

        /// <summary>
        /// クリックイベント
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Records the transmission that was selected at the moment the search started.
                m_SelectTrans = cmbTransmission.Text;   //選択した伝送路を格納
                SSCommon.g_MsgForm = SSCommon.CreateCancelDialog(MessageCommon.MsgTransTerminalSearch, MessageCommon.MsgExec, "");
                TerminalSearchCommon tsc = new TerminalSearchCommon();
                // TerminalSearchCommon is configured through static fields, so every field is set
                // before the search thread is created and started.
                TerminalSearchCommon.gdTerm = gdSystemRestore;
                TerminalSearchCommon.m_mForm = SSCommon.g_MsgForm;
                TerminalSearchCommon.m_dForm = this;
                TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Restore;

                TerminalSearchCommon.m_Trans = cmbTransmission.Text;
                // UpdateSearchTerList is registered as the callback for updating the terminal list
                // from the search.
                TerminalSearchCommon.UpdateListProc = new TerminalSearchCommon.UPSearChTerList(UpdateSearchTerList);

                m_Thread = new Thread(new ThreadStart(tsc.TermSearchThread));
                // The thread is also stored on TerminalSearchCommon before Start is called.
                TerminalSearchCommon.m_Thread = m_Thread;
                m_Thread.Start();
                SSCommon.g_MsgForm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SSCommon.g_isProcessCancel = false;
                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                    // The search's reference to the dialog is cleared together with the global
                    // one.
                    TerminalSearchCommon.m_mForm = null;
                }
            }
        }
        
        /// <summary>
        /// クリックイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {           
                // Returning Cancel tells the opener that no restore took place.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 全選択ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // The selected device-type item is passed as a string. Select-all and release-all
                // differ only in the true or false third argument to btnAllSet.
                var hexIp = SSCommon.TryParseString(cmbDeviceType.SelectedItem);   //IX-DV・IX-MV判定用（16進数6桁 "FE0300"）
                SSCommon.btnAllSet(gdSystemRestore, hexIp, true, 0, 4);
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 全解除ボタンクリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllRelease_Click(object sender, EventArgs e)
        {
            try
            {
                var hexIp = SSCommon.TryParseString(cmbDeviceType.SelectedItem);   //IX-DV・IX-MV判定用（16進数6桁 "FE0300"）
                SSCommon.btnAllSet(gdSystemRestore, hexIp, false, 0, 4);
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// A left click on the header of column 5 toggles its sort order. The rows are sorted by
        /// column 10 while the sort arrow is drawn on column 5.
        /// </summary>
        private void gdSystemRestore_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                var sortColNo = gdSystemRestore.SortColumn;

                var ht = gdSystemRestore.HitTest(e.X, e.Y);
                // HitTest returns -1 for a row or column when the click lands outside the cells.
                if (ht.Column == -1 || ht.Row == -1) return;

                //固定行以外はリターン
                if (ht.Row >= gdSystemRestore.Rows.Fixed)
                {
                    return;
                }

                //伝送路がIPv6の場合はIPv4端末番号でソートしない。
                if (MainDataList.SystemData.Transmission.Equals("IPv6"))
                {
                    return;
                }

                switch (e.Button)
                {
                    case MouseButtons.Left:
                        {
                            switch (ht.Column)
                            {
                                // 'IPv4端末番号'の場合、ソートする
                                case 5:
                                    // For example, when m_SortFlag is Ascending, a click sorts
                                    // descending and stores Descending, and the next click sorts
                                    // ascending. Any other value of m_SortFlag makes the click do
                                    // nothing.
                                    switch (m_SortFlag)
                                    {
                                        // 昇順
                                        case SortFlags.Ascending:
                                            gdSystemRestore.Sort(SortFlags.Descending, 10);
                                            gdSystemRestore.ShowSortAt(SortFlags.Descending, 5);
                                            m_SortFlag = SortFlags.Descending;
                                            break;
                                        // 降順
                                        case SortFlags.Descending:
                                            gdSystemRestore.Sort(SortFlags.Ascending, 10);
                                            gdSystemRestore.ShowSortAt(SortFlags.Ascending, 5);
                                            m_SortFlag = SortFlags.Ascending;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }

                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 結果欄の文字色によりフォントの色を変更する
        /// </summary>
        private void gdSystemRestore_CellChanged(object sender, RowColEventArgs e)
        {
            try
            {
                CellRange cellRange;            //ターミナル一覧のセルを格納する変数
                string value = string.Empty;

                switch (e.Col)
                {
                    // Only the result column is recoloured: finished text gets ColorFin, failure
                    // text gets ColorFailure, and any other value gets ColorDefault.
                    case 9:
                        value = SSCommon.TryParseString(gdSystemRestore.GetData(e.Row, 9));
                        if (value.Equals(SSConstLanguage.LanguageData.StGridFin))
                        {
                            cellRange = gdSystemRestore.GetCellRange(e.Row, e.Col);
                            // StyleNew gives the range its own style, so only this cell's text
                            // colour changes.
                            cellRange.StyleNew.ForeColor = StatusCommon.ColorFin;
                        }
                        else if (value.Equals(SSConstLanguage.LanguageData.StGridFailure))
                        {
                            cellRange = gdSystemRestore.GetCellRange(e.Row, e.Col);
                            cellRange.StyleNew.ForeColor = StatusCommon.ColorFailure;
                        }
                        else
                        {
                            cellRange = gdSystemRestore.GetCellRange(e.Row, e.Col);
                            cellRange.StyleNew.ForeColor = StatusCommon.ColorDefault;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void gdSystemRestore_KeyDown(object sender,KeyEventArgs e)
        {
            try
            {
                // A key from any sender that is not a BaseGrid is marked handled and dropped.
                var grid = sender as BaseGrid;
                if(grid == null)
                {
                    e.Handled = true;
                    return;
                }
                //貼り付け処理
                if (e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    e.Handled = true;
                    grid.CellRangePaste();
                }
                else if (e.KeyData == (Keys.C | Keys.Control))
                {
                    //コピー処理
                    e.Handled = true;
                    grid.CellRangeCopy();
                }
                return;
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                global::SupportTool.Commons.SSCommon.g_EditFlag = false;
            }
        }

        /// <summary>
        /// グリッドのキー処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void gdSystemRestore_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            try
            {
                // Backspace and Delete return straight away and are handled by the editor as
                // usual. The finally block still resets g_EditFlag.
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    return;
                }
                // keyCd strips the modifier bits, while the Alt state is read from the current
                // keyboard through Control.ModifierKeys rather than from the event.
                var keyCd = e.KeyData & Keys.KeyCode;
                var keyMo = Control.ModifierKeys & Keys.Alt;

                //改行防止
                if ((gdSystemRestore.Editor as System.Windows.Forms.TextBox)?.Multiline == false && keyCd == Keys.Return && keyMo == Keys.Alt)
                {
                    e.Handled = true;
                    return;
                }
                // Pasting while the editor is open first commits the edit, then pastes the range
                // into the grid.
                if (e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    e.Handled = true;
                    gdSystemRestore.FinishEditing();
                    gdSystemRestore.CellRangePaste();  //貼り付け
                }
                return;
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                global::SupportTool.Commons.SSCommon.g_EditFlag = false;
            }
        }

        /// <summary>
        /// グリッドのチェック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BaseGrid_CellChecked(object sender, RowColEventArgs e)
        {
            //チェック処理中
            try
            {
                // This only sets the global g_CheckClick flag; this handler never clears it.
                global::SupportTool.Commons.SSCommon.g_CheckClick = true;
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドコントロールの編集値取得イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdSystemRestore_ValidateEdit(object sender, ValidateEditEventArgs e)
        {
            try
            {
                // The CONS_SELECT column is skipped. For every other column, the editor's text is
                // passed to CellEditable before the edit is committed. Only this one statement is
                // governed by the if.
                if (gdSystemRestore.Cols[e.Col].Name != "CONS_SELECT")
                gdSystemRestore.CellEditable(e.Row, e.Col, gdSystemRestore.Editor.Text);
            }
            catch (Exception ex)
            {
                global::SupportTool.Commons.SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion イベント
    }
}
