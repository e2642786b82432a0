/*
 * Event handlers for a screen that carries one settings-file row over to a target terminal. The
 * terminal can be given either by MAC address or by picking it from a list that is searched when
 * the screen is shown. The search runs on a background thread while a modal cancel dialog blocks
 * the UI, and it is wired up through static fields on TerminalSearchCommon. In each grid, the
 * selected row is marked by putting SSCommon.g_ImgOn into column 0 and g_ImgOff into the other
 * rows; the execute handler reads the selection back from those images. Execute validates the
 * inputs, opens a SQLite connection, and checks the source gateway and any IX-SOFT address match.
 * It then runs AssociationExecThread behind a modal transferring dialog, reports the result flags,
 * may warn about firmware, reloads the grids and clears the request members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using System.Data.SQLite;

using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Net;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using SupportTool.Transmissions;

using static SupportTool.Commons.SSConstLanguage;
using EVersion = QuaviLin.IxgConsts.EVersion;

namespace SupportTool.Displays
{
    /// <summary>
    /// 一覧引継画面コントローラクラス
    /// </summary>
    public partial class ListSettingAssociation : ChildDisplay
    {
        /// <summary>
        /// Applies the shared default font at the sizes this screen uses, then sets each control's
        /// text from LanguageData. Both steps are in one try block, so an exception while building
        /// a font skips all later font and text assignments; those controls keep their designer
        /// values, and the error is reported through MessageError.
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            try
            {
                // Each control gets a new Font built from SSCommon.g_DefaultFont. The title uses
                // 14.25pt bold, section headings use 11.25pt bold, and everything else uses 9pt.
                lblTitle.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold);

                label2.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                lblSettingList.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 11.25f, FontStyle.Bold);

                // For the grids, the font is set on the Normal cell style rather than on the
                // control, so that it reaches the cell text.
                gdSettingList.Styles[CellStyleEnum.Normal].Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);

                grbTerList.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                rbTerMac.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                txtMacAddress.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                rbTerNet.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                lblTerList.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 11.25f, FontStyle.Bold);
                chkAnotherNet.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                chkIdPassword.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                lblAdminID.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                lblAdminPW.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                gdTerList.Styles[CellStyleEnum.Normal].Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                btnExec.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                btnSearch.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                label4.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                lblRelease.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 11.25f, FontStyle.Bold);
                gdAssociationList.Styles[CellStyleEnum.Normal].Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                btnRelease.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                btnReExec.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);
                lblTERM_SEARCH_NIC_SELECT_GUIDE.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9f);

                // 表示言語を設定する
                // ﾀｲﾄﾙ
                this.lblTitle.Text = LanguageData.AssocLblDisplayTitle;
                // 説明
                this.label2.Text = LanguageData.AssocLblText_1;
                // 設定ﾌｧｲﾙ一覧
                this.lblSettingList.Text = LanguageData.AssocLblSettingFileList;
                // 対象宅内端末指定ｸﾞﾙｰﾌﾟﾎﾞｯｸｽ
                this.grbTerList.Text = LanguageData.AssocLblText_2;
                // MACｱﾄﾞﾚｽ指定ﾗｼﾞｵﾎﾞﾀﾝ
                this.rbTerMac.Text = LanguageData.AssocRdoText_1;
                // 宅内端末指定
                this.rbTerNet.Text = LanguageData.AssocRdoText_2;
                // 他ﾈｯﾄﾜｰｸを指定する
                this.chkAnotherNet.Text = LanguageData.AssocChkAnotherNet;
                // IDﾊﾟｽﾜｰﾄﾞを指定する
                this.chkIdPassword.Text = LanguageData.AssocChkIdPassword;
                // AdminID
                this.lblAdminID.Text = LanguageData.BiLblIdPassAdminId;
                // AdminPW
                this.lblAdminPW.Text = LanguageData.BiLblIdPassAdminPass;
                // 宅内端末検索結果一覧
                this.lblTerList.Text = LanguageData.AssocLblTerSearchList;
                // 実行ﾎﾞﾀﾝ
                this.btnExec.Text = LanguageData.AssocBtnExec;
                // 宅内端末検索ﾎﾞﾀﾝ
                this.btnSearch.Text = LanguageData.AssocBtnTermSearch;
                // 選択
                this.label4.Text = LanguageData.AssocLblText_3;
                // 引継一覧
                this.lblRelease.Text = LanguageData.AssocLblAssocList;
                // 引継解除実行ﾎﾞﾀﾝ
                this.btnRelease.Text = LanguageData.AssocBtnRelease;
                // 引継再実行ﾎﾞﾀﾝ
                this.btnReExec.Text = LanguageData.AssocBtnRerun;
                // The NIC selection guide label gets its own initialization through
                // InitializeControlLabel instead of a LanguageData string.
                this.lblTERM_SEARCH_NIC_SELECT_GUIDE.InitializeControlLabel();
            }
            catch (Exception e)
            {
                // Reports the failure together with the class and method name instead of letting
                // the exception escape the form's load path.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
            }
        }

        /// <summary>
        /// 表示時の処理
        /// </summary>
        /// <param name="sender">Objectｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">EventArgsｵﾌﾞｼﾞｪｸﾄ</param>
        ///
        /// <example> このメソッドに対するの例を記述します。
        /// <code>
        /// TerminalSearch_Shown(sender, e);
        /// </code>
        /// </example>
        ///
        /// <remarks>
        /// 表示時の処理を実施する。
        /// </remarks>
        private void TerminalSearch_Shown(object sender, EventArgs e)
        {
            // Runs the terminal search when the screen is first shown. The static fields on
            // TerminalSearchCommon must all be assigned before the thread starts, because the
            // search thread works through them: the target grid, the dialog, this display, the
            // search type, the update callback and the thread itself. ShowDialog then blocks here
            // until the cancel dialog is closed.
            try
            {
                // The cancel dialog is created before the thread exists, so that it can be handed
                // to TerminalSearchCommon as m_mForm.
                m_Form = SSCommon.CreateCancelDialog(MessageCommon.MsgTransTerminalSearch,
                                                     MessageCommon.MsgExec,
                                                     "");
                // ﾊﾟﾗﾒｰﾀの設定
                m_checkTargetTermList = new List<string>();

                // A fresh TerminalSearchCommon instance supplies the thread entry point, but the
                // state the search uses is held in static members that other screens can also
                // overwrite.
                TerminalSearchCommon ts = new TerminalSearchCommon();
                // 20150623 障害#298対応 add --- ここから　
                TerminalSearchCommon.gdTerm = gdTerList;
                // 20150623 障害#298対応 add --- ここまで　
                
                // 20150622 障害#299対応 upd --- ここから　
                TerminalSearchCommon.m_mForm = m_Form;
                // 20150622 障害#299対応 upd --- ここまで　
                TerminalSearchCommon.m_dForm = this;
                // SearchType.Assoc tells the shared search code which kind of screen is asking;
                // UpdateSearchTerList is the callback used to fill gdTerList.
                TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Assoc;
                TerminalSearchCommon.UpdateListProc = UpdateSearchTerList;
                // The thread is kept both in m_Thread and in TerminalSearchCommon.m_Thread, so
                // that either side can reach it.
                m_Thread = new System.Threading.Thread(ts.TermSearchThread);

                TerminalSearchCommon.m_Thread = m_Thread;
                
                // ｽﾚｯﾄﾞの開始
                m_Thread.Start();

                // Modal wait: the UI thread stays in this call until the dialog is closed, and
                // only then does the finally block run.
                m_Form.ShowDialog();
            }

            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // 20150622 障害#299対応 add --- ここから
                SSCommon.g_isProcessCancel = false;

                // The finally block runs even when thread setup throws. It clears the global
                // cancel flag, so that the next operation does not start cancelled, and it
                // disposes the dialog and nulls both references to it, so that the search code
                // cannot touch a disposed form.
                if (m_Form != null)
                {
                    m_Form.Dispose();
                    m_Form = null;
                    TerminalSearchCommon.m_mForm = null;
                }

                // 20150622 障害#299対応 add --- ここまで
            }
        }
        /// <summary>
        /// gdSettingListのイベント(クリック)
        /// </summary>
        /// <param name="sender">Objectｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">EventArgsｵﾌﾞｼﾞｪｸﾄ</param>
        ///
        /// <example> このメソッドに対するの例を記述します。
        /// <code>
        /// gdSettingList_Click(sender, e);
        /// </code>
        /// </example>
        ///
        /// <remarks>
        /// 一覧を選択した時に行う処理。
        /// </remarks>
        private void gdSettingList_Click(object sender, EventArgs e)
        {
            // Clicking a settings-file row selects it as the transfer source, but only when every
            // rule passes: the row index is valid, the row is not a dependent (StGridComp) row,
            // its terminal number exists in TerminalBaseList, it is not already in the association
            // list, and it has an address if its setting method needs one. Any failed rule returns
            // quietly and leaves the previous selection in place.
            try
            {
                // Row is the grid's current row; a negative value means no row is current.
                int iRowIdx = gdSettingList.Row;

                // 選択した行がｿﾌﾄﾌｪｰｽﾞ以降のｻﾌﾞは除外
                if (iRowIdx < 0)
                {
                    return;
                }

                // 従属の場合、除外
                if (SSCommon.TryParseString(gdSettingList.GetData(iRowIdx,
                                                                    (int)( C1SettingList.EDATA_FILE)))
                    .Equals(LanguageData.StGridComp))
                {
                    // Rows whose file column holds LanguageData.StGridComp belong to another row
                    // and cannot be chosen on their own.
                    return;
                }

                // 媒体附属情報（端末情報テーブル）
                string strTer = SSCommon.TryParseString(gdSettingList.GetData(iRowIdx, ( int ) C1SettingList.EDEVICE_TYPE));
                // The device-type column holds the terminal number used as the key into
                // TerminalBaseList; without this check the indexer further down would throw.
                if (MainDataList.TerminalBaseList.ContainsKey(strTer) == false)
                {
                    return;
                }
                // IPｱﾄﾞﾚｽ
                string strIP = SSCommon.TryParseString(gdSettingList.GetData(iRowIdx,
                                                                              ( int ) C1SettingList.EADDRESS));
                // 端末番号
                string strTerminalNumber = SSCommon.TryParseString(gdSettingList.GetData(iRowIdx,
                                                                                          ( int ) C1SettingList.EDEVICE_TYPE));




                // チェックを付けようとしている端末の端末情報テーブルの値を取得
                var tmpBaseData = MainDataList.TerminalBaseList[strTerminalNumber];
                // アドレス設定方式を取得する
                var tmpSetMethod = SSCommon.TBDataListRead(tmpBaseData, "NE_ADDRESS_SET_METHOD");


                // 引継ぎ中チェック
                for (int i = gdAssociationList.Rows.Fixed; i < gdAssociationList.Rows.Count; i++)
                {
                    // Scans every data row of the association list and compares its BI_NODE_NO
                    // text with the node number of the clicked terminal. A single match means the
                    // terminal has already been transferred, so it cannot be picked again.
                    if (SSCommon.TryParseString(gdAssociationList.GetData(i,
                                                                          ( int ) C4ConditionAss.EBI_NODE_NO)) ==
                        tmpBaseData.TerminalData[ "BI_NODE_NO" ] )
                    {
                        // ﾁｪｯｸしようとしている端末番号が既に引き継がれている場合、ﾁｪｯｸを付けない。
                        return;
                    }
                }
                // ここにくるときは未引継

                // 固定IPアドレスの設定方式かどうか
                if (tmpSetMethod.Equals("1") == false &&
                    tmpSetMethod.Equals("3") == false &&
                    string.IsNullOrEmpty(strIP))
                {
                    // 固定IPアドレスの設定方式で、IPｱﾄﾞﾚｽが空のとき、ﾁｪｯｸを付けない。
                    return;
                }

                // Skipped when the grid has only fixed rows. The Tag of the clicked row's image is
                // compared as text with the Tag of g_ImgOn, so clicking a row that is already on
                // changes nothing.
                if (gdSettingList.Rows.Count > gdSettingList.Rows.Fixed)
                {
                    if (SSCommon.TryParseString(gdSettingList.GetCellImage(iRowIdx,
                                                                           0).Tag) != SSCommon.TryParseString(SSCommon.g_ImgOn.Tag))
                    {
                        // Radio behaviour: every data row is first switched off and then only the
                        // clicked row is switched on. For example, with rows 1 to 3 and a click on
                        // row 2, rows 1 and 3 end Off, row 2 ends On, and m_IntSettingSelectRow
                        // becomes 2.
                        for (int i = gdSettingList.Rows.Fixed; i < gdSettingList.Rows.Count; i++)
                        {
                            // 画像削除
                            gdSettingList.SetCellImage(i, 0, SSCommon.g_ImgOff);

                            if (i == iRowIdx)
                            {
                                gdSettingList.SetCellImage(i, 0, SSCommon.g_ImgOn);

                                m_IntSettingSelectRow = iRowIdx;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }

        /// <summary>
        /// gdSettingListのイベント(変更)
        /// </summary>
        /// <param name="sender">Objectｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">EventArgsｵﾌﾞｼﾞｪｸﾄ</param>
        ///
        /// <example> このメソッドに対するの例を記述します。
        /// <code>
        /// gdSettingList_SelChange(sender, e);
        /// </code>
        /// </example>
        ///
        /// <remarks>
        /// 選択している行が変更された時に行う処理。
        /// </remarks>
        private void gdSettingList_SelChange(object sender, EventArgs e)
        {
            // Keeps the parent form's device-type label in step with the current row of
            // gdSettingList through SSCommon.g_TerminalNumber. The global is shared with other
            // code, which is why btnExec_Click saves and restores it.
            try
            {
                // ParentForm is cast to Parent; when this display is not hosted in any form, the
                // cast yields null and nothing is updated.
                Parent main = (Parent) ParentForm;

                if (main != null)
                {
                    // Only rows past both the fixed and the frozen rows count as terminals. For
                    // example, with 1 fixed row and 0 frozen rows, row 1 and later rows set the
                    // number, and row 0 clears it.
                    if (gdSettingList.Row >= gdSettingList.Rows.Fixed + gdSettingList.Rows.Frozen)
                    {
                        SSCommon.g_TerminalNumber =
                            SSCommon.TryParseString(gdSettingList.GetData(gdSettingList.Row,
                                                                          ( int ) C1SettingList.EDEVICE_TYPE));
                    }
                    else
                    {
                        // 下端か端子盤類の場合はNullを入れることで現在選択している端末で表示されないようにする。
                        SSCommon.g_TerminalNumber = string.Empty;
                    }

                    // The label is refreshed on both paths, so that an empty number clears
                    // whatever terminal was shown before.
                    main.SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 対象宅内端末指定で「MACアドレス指定」ラジオボタン変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 対象宅内端末指定で「MACアドレス指定」ラジオボタン変更時の処理
        ///     宅内端末検索ボタンの使用可能制御
        ///     宅内端末検索一覧選択不可制御
        /// </remarks>
        private void rbTerMac_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires when the MAC radio button is checked and again when it is
            // unchecked, so this one handler switches between the two ways of choosing a target.
            // MAC mode enables the text box and chkAnotherNet and locks the terminal list. List
            // mode does the opposite and re-enables the rows that are still free.
            try
            {
                string strMac = string.Empty;
                if (rbTerMac.Checked == true)
                {
                    txtMacAddress.Enabled = true;
                    plTerList.Enabled = false;

                    chkAnotherNet.Enabled = true;

                    // In MAC mode, every row starting at row 1 whose unit column is not StGridComp
                    // is made read-only, greyed with m_ColorUnSelect and switched off, whatever
                    // its usable state, so that no list row stays marked as the target.
                    for (int i = 1; i < gdTerList.Rows.Count; i++)
                    {
                        if (!SSCommon.TryParseString(gdTerList.GetData(i,
                                                                       (int) C2IpTermList.EUNIT)).Equals(
                                                                           LanguageData.StGridComp))
                        {
                            // 使用可/不可どちらでも選択不可にする。
                            gdTerList.Rows[i].AllowEditing = false;

                            gdTerList.GetCellRange(i, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;

                            gdTerList.SetCellImage(i, 0, SSCommon.g_ImgOff);
                        }
                    }
                }
                else
                {
                    txtMacAddress.Enabled = false;
                    plTerList.Enabled = true;

                    strMac = string.Empty;

                    bool blsetRow = false;

                    // In list mode, a row is locked and switched off when IsAssociationData finds
                    // its MAC in m_aryListMac. Every other row is made editable and coloured
                    // m_ColorEditable.
                    for (int i = 1; i < gdTerList.Rows.Count; i++)
                    {
                        // 20140211 現地調査要望不具合対応 upd --- ここから
                        if (SSCommon.IsAssociationData(SSCommon.TryParseString(gdTerList.GetData(i, ( int ) C2IpTermList.EMAC)), m_aryListMac))
                        // 20140211 現地調査要望不具合対応 upd --- ここまで
                        {
                            // 選択不可の処理
                            gdTerList.Rows[i].AllowEditing = false;

                            gdTerList.GetCellRange(i, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;

                            gdTerList.SetCellImage(i, 0, SSCommon.g_ImgOff);
                        }
                        else
                        {
                            //--- 選択可能
                            string strMessage = SSCommon.TryParseString(gdTerList.GetData(i, ( int ) C2IpTermList.EUNIT));

                            // 選択可の処理
                            gdTerList.Rows[i].AllowEditing = true;

                            gdTerList.GetCellRange(i, 0).StyleNew.BackColor = SSConst.m_ColorEditable;

                            // Only the first free row is switched on and stored in
                            // m_IntTerSelectRow. For example, if rows 1 and 2 are already
                            // transferred and row 3 is free, row 3 becomes the default target.
                            if (blsetRow == false)
                            {
                                gdTerList.SetCellImage(i, 0, SSCommon.g_ImgOn);

                                m_IntTerSelectRow = i;

                                blsetRow = true;
                            }
                        }
                    }

                    // Choosing another network only applies to the MAC mode, so it is disabled
                    // here.
                    chkAnotherNet.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }
        /// <summary>
        /// IDﾊﾟｽﾜｰﾄﾞを指定するCheckbox変更時の処理
        /// </summary>
        /// <param name="sender">Objectｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">EventArgsｵﾌﾞｼﾞｪｸﾄ</param>
        ///
        /// <example> このメソッドに対するの例を記述します。
        /// <code>
        /// chkIdPassword_CheckedChanged(sender, e);
        /// </code>
        /// </example>
        ///
        /// <remarks>
        /// 対象端末のAdminIDとAdminパスワードを入力することできるパネルの表示を制御する
        /// </remarks>
        private void chkIdPassword_CheckedChanged(object sender, EventArgs e)
        {
            // The admin ID and password controls follow the checkbox state directly, even when
            // focus has not moved, so the panel is usable as soon as the box is checked.
            try
            {
                // Focus取得できていなくても、パネルを表示できるように変更
                if (chkIdPassword.Checked == true)
                {
                    lblAdminID.Enabled = true;
                    lblAdminPW.Enabled = true;
                    txtAdminID.Enabled = true;
                    txtAdminPW.Enabled = true;
                }
                else
                {
                    lblAdminID.Enabled = false;
                    lblAdminPW.Enabled = false;
                    txtAdminID.Enabled = false;
                    txtAdminPW.Enabled = false;

                    // Unchecking also clears both text boxes, so that credentials typed earlier
                    // cannot be sent with a later transfer.
                    txtAdminID.ResetText();
                    txtAdminPW.ResetText();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex);
            }
        }
        /// <summary>
        /// 実行ボタンイベント
        /// </summary>
        /// <param name="sender">Objectｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">EventArgsｵﾌﾞｼﾞｪｸﾄ</param>
        ///
        /// <example> このメソッドに対するの例を記述します。
        /// <code>
        /// btnExec_Click(sender, e);
        /// </code>
        /// </example>
        ///
        /// <remarks>
        /// 実行ボタンを押した時の処理を実装する。
        /// </remarks>
        private void btnExec_Click(object sender, EventArgs e)
        {
            // Checks run in order, and the first failure warns and returns. The order is: MAC
            // input, ID and password, chosen settings-file row, chosen list terminal, duplicate
            // ID, source gateway subnet, IX-SOFT address match, and user confirmation. After that
            // the transfer thread runs behind a modal dialog. The finally block always closes the
            // connection, restores g_TerminalNumber and disposes g_MsgForm, including on the early
            // returns after the database has been opened.
            string strOldSelectedTerminalNumber = String.Empty;

            SQLiteConnection oCn = null;

            try
            {
                NetworkCommon common = new NetworkCommon();

                // The global current terminal number is saved here and put back in finally,
                // whatever path this handler takes.
                strOldSelectedTerminalNumber = SSCommon.g_TerminalNumber;

                string strIXaddress = string.Empty;
                string strIXSubMask = string.Empty;

                // The firmware version and the DHCP result flag are reset on every run, so that
                // values from a previous transfer do not carry over.
                m_FirmwareVersion = TransConst.FirmwareVersion.VER1;

                // 20140211 現地調査要望不具合対応 add --- ここから
                m_bln_DHCP_Result = true;
                // 20140211 現地調査要望不具合対応 add --- ここまで

                // ｲﾝｽﾄｰﾙ再構築時のことを踏まえて
                //  入力及びﾁｪｯｸは実行ボタンクリック時に行う。
                //--- 対象端末の指定方法の入力ﾁｪｯｸ
                if (rbTerMac.Checked == true)
                {
                    // MACｱﾄﾞﾚｽ指定

                    //--- MACｱﾄﾞﾚｽ入力ﾁｪｯｸ
                    string strMac = txtMacAddress.Text.ToUpper();
                    // The MAC is uppercased before the format check and before the case-sensitive
                    // Equals against the association list, so lowercase input is compared in
                    // uppercase form.
                    if (string.IsNullOrEmpty(strMac) == true)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarAssocNoInputMAC);
                        txtMacAddress.Focus();
                        return;
                    }
                    else if (common.isMacAddress(strMac) == false)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarAssocInputMacErr);
                        txtMacAddress.Focus();
                        return;
                    }

                    //--- MACｱﾄﾞﾚｽ重複ﾁｪｯｸ(引継一覧にMACｱﾄﾞﾚｽが存在するかﾁｪｯｸ)
                    for (int i = 1; i < gdAssociationList.Rows.Count; i++)
                    {
                        // Rejects a MAC that already appears in any association row from row 1 on;
                        // this is shown as an error rather than a warning.
                        if (strMac.Equals(SSCommon.TryParseString
                            (gdAssociationList.GetData(i,
                                (int)C4ConditionAss.EMAC))) == true)
                        {
                            SSCommon.MessageError(MessageCommon.MsgWarAssocOverlapMAC);
                            txtMacAddress.Focus();
                            return;
                        }
                    }
                }   // EndIf --- MACｱﾄﾞﾚｽ指定

                //--- IDﾊﾟｽﾜｰﾄﾞ入力ﾁｪｯｸ(引継元端末はIDﾊﾟｽﾜｰﾄﾞ指定出来ないようにしてあるが念のため)
                bool blRes;
                // CheckIdPassword handles its own messages; a false result only stops the handler
                // here.
                if (chkIdPassword.Checked)
                {
                    blRes = CheckIdPassword();
                    if (blRes == false)
                    {
                        return;
                    }
                }   // EndIf --- AdminID/ﾊﾟｽﾜｰﾄﾞ入力ﾁｪｯｸ

                bool blChk = false;
                string strKey = string.Empty;

                string strIXaddressChk = string.Empty;
                string strIXSubMaskChk = string.Empty;

                //--- IPｱﾄﾞﾚｽ入力ﾁｪｯｸ
                blChk = false;
                // Finds the first settings-file row whose column-0 image is the g_ImgOn object
                // itself (a reference comparison). From that row it takes the address and mask
                // used by the IX-SOFT check, and the model key used to choose that check.
                for (int i = gdSettingList.Rows.Fixed; i < gdSettingList.Rows.Count; i++)
                {
                    if (gdSettingList.GetCellImage(i, 0) == SSCommon.g_ImgOn)
                    {
                        blChk = true;
                        strIXaddressChk = SSCommon.TryParseString(gdSettingList.GetData(i, (int)C1SettingList.EADDRESS));
                        strIXSubMaskChk = SSCommon.TryParseString(gdSettingList.GetData(i, (int)C1SettingList.EMUSKADDRESS));

                        strKey = SSCommon.GetKeyName(SSCommon.TryParseString(gdSettingList.GetData(i, (int)C1SettingList.EMODEL)));
                        break;
                    }
                }
                // A transfer needs a source row, so with nothing switched on the handler warns and
                // stops.
                if (blChk == false)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarAssocNotSelectFile);
                    return;
                }

                //--- 他ﾈｯﾄﾜｰｸ指定かどうか
                if (rbTerNet.Checked) // 宅内端末指定
                {
                    // 宅内端末指定の場合

                    //--- 宅内端末指定の場合、IPｱﾄﾞﾚｽの入力ﾁｪｯｸを行う。
                    if (gdTerList.Rows.Count <= gdTerList.Rows.Fixed)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarAssocNotSelectTermExec);
                        return;
                    }
                    else
                    {
                        blChk = false;
                        // As with the settings list, the first terminal row with g_ImgOn supplies
                        // the target address and mask.
                        for (int i = gdTerList.Rows.Fixed; i < gdTerList.Rows.Count; i++)
                        {
                            if (gdTerList.GetCellImage(i, 0) == SSCommon.g_ImgOn)
                            {
                                blChk = true;
                                strIXaddress = SSCommon.TryParseString(gdTerList.GetData(i, (int)C2IpTermList.EUNITIPADDRESS));
                                strIXSubMask = SSCommon.TryParseString(gdTerList.GetData(i, (int)C2IpTermList.EUNITMASCADDRESS));
                                SSCommon.GetKeyName(SSCommon.TryParseString(gdTerList.GetData(i, (int)C2IpTermList.EUNITMODELS)));
                                break;
                            }
                        }
                        if (blChk == false)
                        {
                            SSCommon.MessageWarning(MessageCommon.MsgWarAssocNotSelectTermExec);
                            return;
                        }
                    }   // EndIf
                }

                // The connection is opened only after the cheap grid checks pass. Every return
                // after this point still reaches the finally block, which closes it.
                oCn = SQLCommon.OpenDataBese(true);

                // The source row is found again through getGridRadioRow on column 0, and its
                // device-type value is the terminal number used as the database key.
                int iFileSelectRow = SSCommon.getGridRadioRow(gdSettingList, 0);
                string strFileSelectcode = SSCommon.TryParseString(gdSettingList.GetData(iFileSelectRow, ( int ) C1SettingList.EDEVICE_TYPE));

                // 引継元がID/PWを使用する機器の場合
                if (chkIdPassword.Checked)
                {
                    // IDが重複してないかチェック
                    if (CheckDuplicationID(new List<string> { strFileSelectcode }) == false)
                    {
                        return;
                    }
                }

                // 引継元のデフォルトゲートウェイが引継元のネットワーク内にあるかチェック
                string strDefGateway = SSCommon.DBDataRead(oCn, strFileSelectcode, "NE_IPV4_DEFAULT_GATEWAY");
                // The subnet check only runs when the source has a default gateway.
                // IPAddress.Parse throws FormatException on an empty or malformed address or mask,
                // and the catch block below reports that.
                if (string.IsNullOrEmpty(strDefGateway) == false)
                {
                    string strSrcAddr = SSCommon.DBDataRead(oCn, strFileSelectcode, "NE_IPV4_SRC_ADDR");
                    string strSubnetMask = SSCommon.DBDataRead(oCn, strFileSelectcode, "NE_SUBNET_MASK");
                    if (IPAddressExtensions.IsInSameSubnet(IPAddress.Parse(strSrcAddr), IPAddress.Parse(strDefGateway), IPAddress.Parse(strSubnetMask)) == false)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarListUpdate);
                        return;
                    }
                }

                //--- 引継ぎ種別の確認
                if (strKey.Equals("IX-SOFT") && rbTerNet.Checked)
                {
                    // IPv4の場合
                    if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                    {
                        // For IPv4, the text of the address must match first and then the text of
                        // the subnet mask, each with its own message.
                        if (strIXaddress.Equals(strIXaddressChk) == false)
                        {
                            SSCommon.MessageWarning(MessageCommon.MsgErrIxsoftAddressMismatch);
                            return;
                        }
                        else if (strIXSubMask.Equals(strIXSubMaskChk) == false)
                        {
                            SSCommon.MessageWarning(MessageCommon.MsgErrIxsoftSubnetMismatch);
                            return;
                        }
                    }
                    else
                    {
                        // IPv6の場合
                        strIXaddressChk = strIXaddressChk.ChangeStringv6().ChangeV6AllZero().ToLower();
                        // For IPv6, both sides are normalized through ChangeStringv6 and
                        // ChangeV6AllZero and then lowercased, so that different written forms of
                        // the same address compare equal; the mask is not compared.
                        strIXaddress = strIXaddress.ChangeStringv6().ChangeV6AllZero().ToLower();
                        if (strIXaddress.Equals(strIXaddressChk) == false)
                        {
                            SSCommon.MessageWarning(MessageCommon.MsgErrIxsoftAddressMismatch);
                            return;
                        }   // EndIf
                        // IPv6の場合はマスクチェックしない
                    }   // EndIf
                }

                // This is the last point where the user can back out; nothing has been written
                // yet.
                if (SSCommon.MessageConfirm(MessageCommon.MsgConfAssocExec, true) == System.Windows.Forms.DialogResult.Cancel)
                {
                    // ｷｬﾝｾﾙ
                    return;
                }

                // The selected rows are read again after confirmation, and they are what the
                // transfer thread works from. MAC mode stores -1, which later skips the firmware
                // and default-ID step.
                m_IntSettingSelectRow = SSCommon.getGridRadioRow(gdSettingList, 0);

                if (rbTerNet.Checked)
                {
                    //--- 宅内端末の一覧の指定ﾁｪｯｸ
                    m_IntTerSelectRow = SSCommon.getGridRadioRow(gdTerList, 0);
                }
                else if (rbTerMac.Checked)
                {
                    //--- 宅内端末のMACｱﾄﾞﾚｽ指定
                    m_IntTerSelectRow = -1;
                }


                // The source row's fields are copied into members, from which the transfer thread
                // takes its input.
                m_StrIPAddress = SSCommon.TryParseString(gdSettingList.GetData(m_IntSettingSelectRow, ( int ) C1SettingList.EADDRESS));
                m_StrTou = SSCommon.TryParseString(gdSettingList.GetData(m_IntSettingSelectRow, ( int ) C1SettingList.ETOUNO));
                m_StrRoom = SSCommon.TryParseString(gdSettingList.GetData(m_IntSettingSelectRow, ( int ) C1SettingList.EROOMNO));
                m_StrDevice = SSCommon.TryParseString(gdSettingList.GetData(m_IntSettingSelectRow, ( int ) C1SettingList.EDEVICE_TYPE));
                m_StrDevName = SSCommon.TryParseString(gdSettingList.GetData(m_IntSettingSelectRow, ( int ) C1SettingList.EDEVICE_NAME));
                m_StrLocation = SSCommon.TryParseString(gdSettingList.GetData(m_IntSettingSelectRow, ( int ) C1SettingList.ELOCATION));

                // 端末情報テーブルからデータ取得。
                string strKinds = MainDataList.TerminalBaseList[ m_StrDevice ].TerminalData["BI_DEVICE_TYPE"];

                m_StrKind = MainDataList.DeviceTypes[ strKinds ].KeyName;

                // The transferring dialog is kept in the global g_MsgForm, and the finally block
                // disposes it and clears the global.
                SSCommon.g_MsgForm = SSCommon.CreateTransferringDialog(MessageCommon.MsgTransAssociationExec);

                // The open connection is handed to the thread through _AssociationThreadArgs, and
                // the finally block here closes that same connection once ShowDialog has returned.
                _AssociationThreadArgs args = new _AssociationThreadArgs(oCn);
                //---ｽﾚｯﾄﾞ処理開始
                m_Thread = new Thread(AssociationExecThread);
                m_Thread.Start(args);

                // The UI thread blocks here until the transferring dialog closes; the result flags
                // below are read only after that.
                SSCommon.g_MsgForm.ShowDialog();


                //--- 引継ぎ完了失敗
                if (m_MsgErrTransResultAssociation == true)
                {
                    SSCommon.MessageError(MessageCommon.MsgErrTransResultAssociation);
                }
                //-難引継警告表示有無-
                if (m_MsgWarAssocDiffKind == true)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarAssocDiffKind);
                }

                // ファームウェアバージョンアップ対象かどうか
                if ( m_IntTerSelectRow > 0 )
                {
                    // 引き継ぎ先のIDが未設定の場合はデフォルトIDとPWで書き込む
                    if ( string.IsNullOrEmpty ( SSCommon.TryParseString ( gdTerList.GetData ( m_IntTerSelectRow,
                                                                                              ( int ) C2IpTermList.EUSER_ID ) ) ) == true )
                    {
                        // 設定ファイルの対象列をかく
                        var tmp = SSCommon.TryParseString ( gdSettingList.GetData ( m_IntSettingSelectRow,
                                                                                   ( int ) C1SettingList.EDEVICE_TYPE ) );
                        SSCommon.WriteSettingFileCommunicationIdPwdToDefault ( oCn, tmp );
                    }


                    // The target's program version comes from the search-result grid; when
                    // CheckFirmVersion rejects it for this device kind, an upgrade warning is
                    // shown.
                    var tmpFirmWareVer = SSCommon.TryParseString ( gdTerList.GetData ( m_IntTerSelectRow,
                                                                                       ( int ) C2IpTermList.EUNITPROGRAMVERSION ) );

                    // 20200624 機進障害対応要望No44 行追加 --- ここから
                    if (common.CheckFirmVersion(tmpFirmWareVer, m_StrKind) == false)
                    {
                        string strMsgId = string.Empty;
                        // IXGの場合、Ver06以降の場合
                        if (QuaviLin.Commons.Device.ReleaseSeries(QuaviLin.Commons.Device.DeviceTypeNameToEnum(m_StrKind)) >= EVersion.IxgPhase1)
                        {
                            strMsgId = MSG_WAR_ASSOC_UPGRADE_FIRMWARE_IXG;
                        }
                        else
                        {
                            strMsgId = MSG_WAR_ASSOC_UPGRADE_FIRMWARE;
                        }

                        // The warning uses a link-capable message dialog with one OK button and no
                        // handler for opening a help entry; the using block disposes it after Show
                        // returns.
                        using ( MessageLinkBoxDialog dialog = new MessageLinkBoxDialog())
                        {
                            dialog.Show(
                                LanguageData.Get(strMsgId),
                                LanguageData.CmnMessageCaption, //    タイトル
                                SystemIcons.Warning,            //    アイコン画像
                                MessageBoxDialogButton.OK,      //    使用するダイアログのボタン
                                null                            //    指定QA番号を開く処理のメソッド
                                );
                        }
                    }
                    // 20200624 機進障害対応要望No44 行追加 --- ここまで
                }

                //--- 一覧を再読込
                ReloadGridData();

                //--- 取得値設定し初期化
                m_blnSearchRes = false;

                m_strReqMsgType = string.Empty;
                m_strReqMacAdd = string.Empty;
                m_strReqIPaddress = string.Empty;
                m_strReqSubAddress = string.Empty;
                m_strReqDefGateWay = string.Empty;
                m_strTargetMac = string.Empty;
                m_strTargetTerm = string.Empty;
                m_strTargetKind = string.Empty;
                m_StrKind = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception, including parse and lookup failures from the steps above, is
                // reported here, and finally still runs.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // The finally steps run on every exit: the connection is closed by ref, the saved
                // terminal number is put back, and the transferring dialog is disposed if it was
                // created.
                SQLCommon.CloseDataBese(ref oCn);
                SSCommon.g_TerminalNumber = strOldSelectedTerminalNumber;

                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }
    }
}
