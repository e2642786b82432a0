/*
 * Button, grid and key handlers for a display that lists terminals and their associations. Retry
 * and release first check the rows ticked in gdAssociationList, then open an SQLite connection.
 * They hand it to a worker thread and block on a modal progress dialog held in the global
 * SSCommon.g_MsgForm. When it closes, they reload the grid and report results from member flags.
 * Search sets static fields on TerminalSearchCommon and runs its search thread behind a cancel
 * dialog. The other handlers keep at most one terminal row marked through column-0 images, toggle
 * header sorts through one shared m_SortFlag, re-mark a row after filtering, copy on Ctrl+C and
 * limit the keys typed into the MAC address box.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Net;
using SupportTool.ConfigFiles;
using SupportTool.Sql;
using SupportTool.Transmissions;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Threading;
using C1.Win.C1FlexGrid;
using SupportTool.Controls;
using SupportTool.Commons;
using SupportTool.Forms;
using System.Text.RegularExpressions;

namespace SupportTool.Displays
{
    public partial class ListSettingAssociation : ChildDisplay
    {
        #region メソッド
        /// <summary>
        /// Retries association for the ticked rows of gdAssociationList. It refuses when no row is
        /// ticked or when a ticked row already shows the completed result text. If chkIdPassword is
        /// ticked, it checks the ID and password and duplicate terminal numbers. It then checks
        /// each row's stored gateway against its address and mask. After confirmation it runs
        /// ReAssociationExecThread on the opened connection behind a modal dialog, then reloads the
        /// grid and shows one message for each result flag that is set.
        /// </summary>
        private void btnReExec_Click(object sender, EventArgs e)
        {
            SQLiteConnection sqlConn = null;
            string allowInDoorTermNo = string.Empty;

            // The global terminal number is saved first so that the finally block can restore it
            // on every exit path, including each early return and any exception, whatever the
            // steps below or the worker leave in it.
            try
            {
                //値を退避する(最後に元に戻す)
                allowInDoorTermNo = SSCommon.g_TerminalNumber;

                // i counts every ticked row, duplicates included, while checkTargetTermList keeps
                // each terminal number once; only the count decides the nothing-selected warning.
                int i = 0;

                //親機対象端末
                List<string> checkTargetTermList = new List<string>();

                //対象の必須項目チェック
                for (int intGdAssociation = gdAssociationList.Rows.Fixed;
                     intGdAssociation < gdAssociationList.Rows.Count; intGdAssociation++)
                {

                    if (gdAssociationList.GetCellCheck(intGdAssociation, (int)GD_ASSOCIATION.CHAECK_COLUMN) ==
                        CheckEnum.Checked)
                    {

                        // One ticked row that already holds the completed text aborts the whole
                        // retry, not just that row; the warning names that text by putting it in
                        // place of the [ReplaceString] placeholder.
                        if (SSCommon.TryParseString(
                                        gdAssociationList.GetData(intGdAssociation, (int)GD_ASSOCIATION.RESULT_COLUMN)).Equals(
                                            SSConstLanguage.LanguageData.StGridRefrectComp))
                        {
                            string errorStr = SSConstLanguage.LanguageData.StGridRefrectComp;

                            SSCommon.MessageWarning(MessageCommon.MsgWarAssocRetryFailOnly.Replace("[ReplaceString]", errorStr));
                            return;
                        }

                        i++;
                        string checkTarget = SSCommon.TryParseString(gdAssociationList.GetData(intGdAssociation, (int)GD_ASSOCIATION.TERMNUM_COLUMN));
                        // Example: ticked rows with terminal numbers 5, 5 and 7 give i = 3 and a
                        // list of {5, 7}, which is what CheckDuplicationID receives.
                        if (!checkTargetTermList.Contains(checkTarget))
                        {
                            checkTargetTermList.Add(checkTarget);
                        }
                    }
                }

                if (i <= 0)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarAssocNotSelectTermRetry);
                    return;
                }

                //同一端末番号が存在しないかチェック
                if (this.chkIdPassword.Checked)
                {
                    //ID・パスワードチェック
                    if (!this.CheckIdPassword())
                    {
                        return;
                    }

                    //UIで選択した端末番号が重複してないかチェック
                    if (!this.CheckDuplicationID(checkTargetTermList))
                    {
                        return;
                    }
                }

                // The connection is opened only after the grid and credential checks pass; from
                // here on the finally block closes it, whether the method returns early, finishes
                // or throws.
                sqlConn = SQLCommon.OpenDataBese(true);

                //端末の「通信」のIPv4アドレス/デフォルトゲートウェイが同一サブネットかをチェック
                if (!_ReExec_IpAddressCheck(sqlConn))
                {
                    return;
                }

                //メッセージ（実行しますか？）
                if (SSCommon.MessageConfirm(MessageCommon.MsgConfAssocRetry, true) != DialogResult.OK)
                {
                    return;
                }

                // The dialog is stored in the global before the thread starts, so it exists for
                // the whole run of the worker; the finally block disposes it and sets the global
                // back to null.
                SSCommon.g_MsgForm = SSCommon.CreateTransferringDialog(MessageCommon.MsgTransAssociationExec);

                // The worker receives this same open connection; because ShowDialog below blocks
                // until the dialog closes, the finally block closes the connection only after that
                // point.
                _AssociationThreadArgs param = new _AssociationThreadArgs(

                          sqlConn                        // SQLiteConnection
                        );

                m_Thread = new Thread(new ParameterizedThreadStart(ReAssociationExecThread));
                m_Thread.Start(param);

                // 情報通知ダイアログ表示（モーダルダイアログ）
                SSCommon.g_MsgForm.ShowDialog();
                // This line runs only after the modal dialog has closed, so the grid is reloaded
                // before any result message. The flags below are each checked on their own, so
                // several messages can appear one after another.
                ReloadGridData();

                //関連付け再試行にて再関連付けThreadのトランザクションエラーの場合
                if (m_MsgErrTransResultAssociation)
                {
                    //常設システムデータとの関連付けが一致しない端末を含むため、正常に関連付けできませんでした。再試行してください。
                    SSCommon.MessageError(MessageCommon.MsgErrTransResultAssociation);
                }

                //ネットワーク内に同期親機VC[0]に定義されているIPアドレスが存在しているため、実行できませんでした。
                if (m_MsgErrIxsoftAddressMismatch)
                {
                    SSCommon.MessageError(MessageCommon.MsgErrIxsoftAddressMismatch);
                }
                //同期親機VC[0]のネットワーク内に存在する同期子機VCとサブネットマスクが一致せず、通信するこのできない同期子機VCが含まれているため、実行できませんでした。
                if (m_MsgErrIxsoftSubnetMismatch)
                {
                    SSCommon.MessageError(MessageCommon.MsgErrIxsoftSubnetMismatch);
                }

                //関連付けに失敗しました。再試行してください。
                if (m_MsgErrAssocFail)
                {
                    SSCommon.MessageError(MessageCommon.MsgErrAssocFail);
                }

                //関連付け再試行の時、システムデータの「設備機器製品型番：種類」と常設システムデータの「設備機器製品型番：種類」を確認して値を変更してください。
                if (m_MsgWarAssocDiffKind)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarAssocDiffKind);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends here as an error dialog naming this class and method,
                // including one from parsing a stored address in _ReExec_IpAddressCheck.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);

                //値を元に戻す
                SSCommon.g_TerminalNumber = allowInDoorTermNo;

                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

	    /// <summary>
	    /// Returns false at the first ticked row whose stored default gateway is not in the same
	    /// subnet as its stored IPv4 address under its stored mask, after logging the three values
	    /// and showing a warning. Returns true when every ticked row passes or no row is ticked.
	    /// Rows with no stored gateway are skipped without reading the other two values.
	    /// </summary>
	    private bool _ReExec_IpAddressCheck(SQLiteConnection sqlConn)
	    {
	        var gdAssocList = this.gdAssociationList;
	        for (int intGdAssociation = gdAssocList.Rows.Fixed;
	             intGdAssociation < gdAssocList.Rows.Count;
	             intGdAssociation++)
	        {
	            if (gdAssocList.GetCellCheck(intGdAssociation, (int) GD_ASSOCIATION.CHAECK_COLUMN) !=
	                CheckEnum.Checked)
	            {
	                continue;
	            }

	            // 選択した端末番号から、DBに登録している以下の値を取得する
	            var termNumber = SSCommon.TryParseString(gdAssocList.GetData(intGdAssociation, (int) GD_ASSOCIATION.TERMNUM_COLUMN));
	            var defaultGateway = SSCommon.DBDataRead(sqlConn, termNumber,
	                "NE_IPV4_DEFAULT_GATEWAY");
	            // Noneは入力されていない扱いとして、何もチェックしない
	            if (string.IsNullOrEmpty(defaultGateway))
	            {
	                continue;
	            }

	            var ipAddress = SSCommon.DBDataRead(sqlConn, termNumber, "NE_IPV4_SRC_ADDR");
	            var subnetMask = SSCommon.DBDataRead(sqlConn, termNumber, "NE_SUBNET_MASK");

	            // IPアドレス、デフォルトゲートウェイ、サブネットマスクの組み合わせから、
	            // デフォルトゲートウェイが同一サブネットマスクかどうか判定する
	            if (!IPAddress.Parse(ipAddress).IsInSameSubnet(IPAddress.Parse(defaultGateway), IPAddress.Parse(subnetMask)))
	            {
	                AppCommon.Logger.Error($"TermNo[{termNumber}]: Invalid default-gateway(IPAddress[{ipAddress}], " +
	                                       $"NetMask[{subnetMask}], Gateway[{defaultGateway}])");
	                // エラーリストのデータが更新されました。[更新]ボタンを押下して一覧を更新してください。
	                SSCommon.MessageWarning(MessageCommon.MsgWarListUpdate);
	                // Only the first failing row is logged and reported; the rows after it are not
	                // checked.
	                return false;
	            }
	        }

	        return true;
	    }

        /// <summary>
        /// 選択した端末の関連付けを解除し、一覧を再表示する。
        /// </summary>
        private void btnRelease_Click(object sender, EventArgs e)
        {
            // The first loop only counts ticked rows for the warning; the rows themselves are
            // gathered again after the user confirms.
            SQLiteConnection sqlConn = null;

            try
            {
                //チェックボックスがチェックされていない場合
                int intCheckField = 0;

                //選択していない場合
                //:チェックカウントゼロ
                for (int i = this.gdAssociationList.Rows.Fixed; i < this.gdAssociationList.Rows.Count; i++)
                {
                    if (this.gdAssociationList.GetCellCheck(i, (int)GD_ASSOCIATION.CHAECK_COLUMN) == CheckEnum.Checked)
                    {
                        intCheckField += 1;
                    }
                }

                //未選択のときはダイアログでエラー表示
                if (intCheckField == 0)
                {
                    //メッセージ：関連付け解除を行いたい端末が１つも選択されていません。
                    SSCommon.MessageWarning(MessageCommon.MsgWarAssocNotSelectTermCancel);
                    return;
                }

                //メッセージ：関連付けを解除しますか？
                if (SSCommon.MessageConfirm(MessageCommon.MsgConfAssocCancel, true) == DialogResult.OK)
                {
                    // The connection is opened only after the user confirms; if the user declines,
                    // sqlConn is still null when the finally block runs.
                    sqlConn = SQLCommon.OpenDataBese(true);

                    string[] strArray = null;
                    object[] args = new Object[1];
                    string[] delimiter = new string[] { "&&&" };
                    string strTermNumList = string.Empty;

                    // DataView上の件数分ループする
                    for (int intGdAssociationRel = this.gdAssociationList.Rows.Count - 1;
                         intGdAssociationRel >= this.gdAssociationList.Rows.Fixed;
                         intGdAssociationRel--)
                    {
                        //選択された行番号を取得する
                        if (this.gdAssociationList.GetCellCheck(intGdAssociationRel, (int)GD_ASSOCIATION.CHAECK_COLUMN) == CheckEnum.Checked)
                        {
                            // The value collected is the grid row index, not a terminal number,
                            // followed by the "&&&" delimiter. The loop runs from the last row
                            // down to the first data row, so indices come in descending order.
                            // Example: with rows 1 and 3 ticked, the text becomes "3&&&1&&&".
                            strTermNumList = strTermNumList + SSCommon.TryParseString(
                                intGdAssociationRel) + "&&&";
                        }
                    }
                    // RemoveEmptyEntries drops the empty piece after the trailing delimiter, so
                    // "3&&&1&&&" splits into {"3", "1"}.
                    strArray = strTermNumList.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);

                    args[0] = sqlConn;
                    // Array.Resize keeps element 0, the connection, and adds room after it. The
                    // copy then places the index strings from position 1, giving {sqlConn, "3",
                    // "1"} for the example above. That single array is the object handed to
                    // ReleaseAssociationThread.
                    Array.Resize(ref args, strArray.Length + 1);
                    Array.Copy(strArray, 0, args, 1, strArray.Length);

                    // 直接引数に代入するとぬるぽするので一度、配列にいれたものを渡す


                    SSCommon.g_MsgForm = SSCommon.CreateTransferringDialog(MessageCommon.MsgTransAssociationRelease);

                    m_Thread = new Thread(new ParameterizedThreadStart(ReleaseAssociationThread));
                    m_Thread.Start(args);

                    // 情報通知ダイアログ表示（モーダルダイアログ）
                    SSCommon.g_MsgForm.ShowDialog();
                    // m_ReleaseAssociationThread is read only after the modal dialog closes; it
                    // decides only the completion message, and the grid is reloaded either way.
                    if (m_ReleaseAssociationThread)
                    {
                        // 関連付けを解除しました。
                        SSCommon.MessageComplete(MessageCommon.MsgCompAssocCancel);
                    }

                    ReloadGridData();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            finally
            {
                // Runs for every path, including a declined confirmation, so the connection is
                // closed and the global dialog disposed and cleared.
                SQLCommon.CloseDataBese(ref sqlConn);

                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

        /// <summary>
        /// 「検索」ボタンクリック処理
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Starts a terminal search on a worker thread and waits on a cancel dialog; the search
            // is set up through static fields of TerminalSearchCommon rather than through the
            // tsearch instance.
            try
            {
                string strTitle = MessageCommon.MsgTransTerminalSearch;
                string strCancel = MessageCommon.MsgExec;
                string strMessage = string.Empty;
                m_Form = SSCommon.CreateCancelDialog(strTitle, strCancel, strMessage);

                this.m_checkTargetTermList = new List<string>();

                TerminalSearchCommon tsearch = new TerminalSearchCommon();
                // All of these static settings are assigned before Start is called, so they are in
                // place before TermSearchThread begins running.
                TerminalSearchCommon.gdTerm = gdTerList;
                TerminalSearchCommon.m_mForm = m_Form;
                TerminalSearchCommon.m_dForm = this;

                //検索の種類
                TerminalSearchCommon.m_SearchType = TerminalSearchCommon.SearchType.Assoc;

                //一覧更新処理
                TerminalSearchCommon.UpdateListProc = this.UpdateSearchTerList;

                m_Thread = new Thread(tsearch.TermSearchThread);
                // The same thread object is kept both in this display's m_Thread and in
                // TerminalSearchCommon's static m_Thread.
                TerminalSearchCommon.m_Thread = m_Thread;
                m_Thread.Start();

                m_Form.ShowDialog();
            }
            catch (Exception ex)
            {

                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // The global cancel flag is cleared on every exit, so a cancel during this search
                // does not stay set for the next operation that reads it. The static m_mForm is
                // cleared along with the dialog so it does not keep a disposed form.
                SSCommon.g_isProcessCancel = false;

                if (m_Form != null)
                {
                    m_Form.Dispose();
                    m_Form = null;
                    TerminalSearchCommon.m_mForm = null;
                }
            }
        }

        /// <summary>
        /// 端末一覧のクリックイベント処理
        /// </summary>
        private void gdTerList_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Despite its name, intCol holds the grid's current row; it is negative when no
                // row is current.
                int intCol = this.gdTerList.Row;

                if (intCol < 0)
                {
                    return;
                }
                if (this.gdTerList.Rows.Count > this.gdTerList.Rows.Fixed)
                {
                    // When IsAssociationData returns true for the row's VALBETO_CD value against
                    // m_aryListMac, the row cannot be selected and all marks stay as they are.
                    if (SSCommon.IsAssociationData(SSCommon.TryParseString(this.gdTerList.GetData(intCol, (int)GD_SEARCH_TER.VALBETO_CD))
                                                    ,this.m_aryListMac) == true)
                    {
                        return;
                    }
                    // The tag comparison tells whether the clicked row already shows the on image.
                    // If it does not, every row gets the off image and only the clicked row the on
                    // image, so at most one row is marked. m_IntTerSelectRow records that row for
                    // gdTerList_AfterFilter.
                    if (SSCommon.TryParseString(this.gdTerList.GetCellImage(intCol, 0).Tag) != SSCommon.TryParseString(SSCommon.g_ImgOn.Tag))
                    {
                        for (int intIndex = this.gdTerList.Rows.Fixed; intIndex < this.gdTerList.Rows.Count; intIndex++)
                        {
                            this.gdTerList.SetCellImage(intIndex, 0, SSCommon.g_ImgOff);
                            if (intIndex == intCol)
                            {
                                this.gdTerList.SetCellImage(intIndex, 0, SSCommon.g_ImgOn);

                                // マウスで選択した行を保持
                                this.m_IntTerSelectRow = intIndex;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 同期元VC一覧列ソート
        /// </summary>
        private void gdSettingList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Only a left click on a header cell of VALBETO_CD_COLUMN changes the sort, and
                // nothing happens when the system transmission setting is "IPv6"; a hit-test value
                // of -1 means the point is outside any row or column.
                HitTestInfo hInfo = this.gdSettingList.HitTest(e.X, e.Y);

                //列の値が無い場合は処理を抜けます
                if (-1 == hInfo.Column ||
                    -1 == hInfo.Row) return;

                //固定行以外の場合は処理を抜けます
                if (hInfo.Row >= this.gdSettingList.Rows.Fixed) return;

                //IPv6の場合はカラムソートの実施をやめる
                if (ConfigFiles.MainDataList.SystemData.Transmission.Equals("IPv6")) return;

                MouseButtons mButton = e.Button;

                switch (mButton)
                {
                    case MouseButtons.Left:

                        int intCol = hInfo.Column;
                        switch (intCol)
                        {
                            case (int)GD_SELECT_SEARCH.VALBETO_CD_COLUMN:

                                //表示順序の状態は、以下の３つ
                                //ａ．none：ソート未実施の状態
                                //ｂ．Ascending：昇順ソートの実施状態
                                //ｃ．Descending：降順ソートの実施状態
                                switch (this.m_SortFlag)
                                {
                                    case SortFlags.Ascending:
                                        this.m_SortFlag = SortFlags.Descending;
                                        // The rows are sorted by SELECT_VALBETO_CD_COLUMN while
                                        // the sort glyph is shown on VALBETO_CD_COLUMN, the column
                                        // the user clicked.
                                        this.gdSettingList.Sort(this.m_SortFlag, (int)GD_SELECT_SEARCH.SELECT_VALBETO_CD_COLUMN);
                                        this.gdSettingList.ShowSortAt(this.m_SortFlag, (int)GD_SELECT_SEARCH.VALBETO_CD_COLUMN);
                                        break;

                                    case SortFlags.Descending:
                                        this.m_SortFlag = SortFlags.Ascending;
                                        this.gdSettingList.Sort(this.m_SortFlag, (int)GD_SELECT_SEARCH.SELECT_VALBETO_CD_COLUMN);
                                        this.gdSettingList.ShowSortAt(this.m_SortFlag, (int)GD_SELECT_SEARCH.VALBETO_CD_COLUMN);
                                        break;

                                    default:
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 再関連付け対象端末一覧列ソート
        /// </summary>
        private void gdAssociationList_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Same rules as gdSettingList_MouseClick, but here only MAC_ADDRESS_COLUMN reacts
                // and the rows are sorted by SELECT_ADDRESS_COLUMN.
                HitTestInfo hInfo = this.gdAssociationList.HitTest(e.X, e.Y);

                //列の値が無い場合は処理を抜けます
                if (-1 == hInfo.Column ||
                    -1 == hInfo.Row) return;

                //固定行以外の場合は処理を抜けます
                if (hInfo.Row >= this.gdAssociationList.Rows.Fixed) return;

                //IPv6の場合はカラムソートの実施をやめる
                if (ConfigFiles.MainDataList.SystemData.Transmission.Equals("IPv6")) return;

                MouseButtons mButton = e.Button;

                switch (mButton)
                {
                    case MouseButtons.Left:

                        int intCol = hInfo.Column;
                        switch (intCol)
                        {
                            case (int)GD_ASSOCIATION.MAC_ADDRESS_COLUMN:

                                // This is the same m_SortFlag that gdSettingList_MouseClick
                                // toggles, so a header click on either grid flips the direction
                                // the other grid uses next. Example: from Ascending, a click on
                                // the setting grid sorts it descending, and a following click on
                                // this grid sorts ascending.
                                switch (this.m_SortFlag)
                                {

                                    //内容：同期元VC一覧列ソートと同様
                                    case SortFlags.Ascending:
                                        this.m_SortFlag = SortFlags.Descending;
                                        this.gdAssociationList.Sort(this.m_SortFlag, (int)GD_ASSOCIATION.SELECT_ADDRESS_COLUMN);
                                        this.gdAssociationList.ShowSortAt(this.m_SortFlag, (int)GD_ASSOCIATION.MAC_ADDRESS_COLUMN);
                                        break;

                                    case SortFlags.Descending:
                                        this.m_SortFlag = SortFlags.Ascending;
                                        this.gdAssociationList.Sort(this.m_SortFlag, (int)GD_ASSOCIATION.SELECT_ADDRESS_COLUMN);
                                        this.gdAssociationList.ShowSortAt(this.m_SortFlag, (int)GD_ASSOCIATION.MAC_ADDRESS_COLUMN);
                                        break;

                                    default:
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region 選択中の行をフィルタ後も表示する
        /// <summary>
        /// AfterFilterイベント（C1FlexGridControlでフィルタがかかった後に発行する）
        /// 同期元VC一覧で最後にフィルタで消えても表示する設定を使用しなくても、最後に選択した行は表示するように
        /// 選択した行をフィルタ後も常時表示させる為に使用
        /// </summary>
        private void gdSettingList_AfterFilter(object sender, EventArgs e)
        {
            try
            {
                // If the remembered row is still visible after filtering, the marks are left
                // alone; -1 means no row is remembered, and the && keeps -1 from being used as an
                // index.
                if (this.m_IntSettingSelectRow != -1 &&
                    this.gdSettingList.Rows[this.m_IntSettingSelectRow].Visible == true)
                {
                    return;
                }

                //選択した行の青色を解除
                CellRange cr;
                // Both loops start at row 1 rather than Rows.Fixed, so they treat row 0 as the
                // only header row.
                for (int intIndex = 1; intIndex < this.gdSettingList.Rows.Count; intIndex++)
                {
                    cr = this.gdSettingList.GetCellRange(intIndex, 0);
                    cr.Image = SSCommon.g_ImgOff;
                }

                //選択した行を再選択させる
                for (int intRows = 1; intRows < this.gdSettingList.Rows.Count; intRows++)
                {
                    // Because of &&, gdSettingList_SelectRow is called only for rows whose
                    // column-0 back colour differs from SSConst.m_ColorUnSelect. The search stops
                    // at the first row for which it returns true; if none does, every row keeps
                    // the off image.
                    if (this.gdSettingList.GetCellRange(intRows, 0).StyleNew.BackColor
                        != SSConst.m_ColorUnSelect && gdSettingList_SelectRow(intRows))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// AfterFilterイベント（C1FlexGridControlでフィルタがかかった後に発行する）
        /// 端末一覧で最後にフィルタで消えても表示する設定を使用しなくても、最後に選択した行は表示するように
        /// 選択した行をフィルタ後も常時表示させる為に使用
        /// </summary>
        private void gdTerList_AfterFilter(object sender, EventArgs e)
        {
            try
            {
                // Same steps as gdSettingList_AfterFilter, applied to the terminal grid;
                // m_IntTerSelectRow is the row recorded by gdTerList_Clicked.
                if (this.m_IntTerSelectRow != -1 &&
                    this.gdTerList.Rows[this.m_IntTerSelectRow].Visible == true)
                {
                    return;
                }

                //選択した行の青色を解除
                CellRange cr;
                for (int intIndex = 1; intIndex < this.gdTerList.Rows.Count; intIndex++)
                {
                    cr = this.gdTerList.GetCellRange(intIndex, 0);
                    cr.Image = SSCommon.g_ImgOff;
                }

                //選択した行を再選択させる
                for (int intRows = 1; intRows < this.gdTerList.Rows.Count; intRows++)
                {
                    // Example: if rows 2 and 4 both differ from the unselect colour and
                    // gdTerList_SelectRow returns true for row 2, row 4 is never tried.
                    if (this.gdTerList.GetCellRange(intRows, 0).StyleNew.BackColor
                        != SSConst.m_ColorUnSelect && gdTerList_SelectRow(intRows))
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion


        #region コピー処理
        /// <summary>
        /// 端末一覧のキーダウンイベント
        /// </summary>
        private void gdTerList_KeyDown(object sender, KeyEventArgs e)
        {
                // Delete, Ctrl+V and Shift+Insert return at once without setting Handled. Only an
                // exact Control plus C passes the KeyData test, so Ctrl+Shift+C does not copy.
                try
                {
                //削除・貼り付けのキー操作の場合は処理を行わない
                if (e.KeyCode == Keys.Delete ||
                    e.KeyData == (Keys.Control | Keys.V) ||
                    e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    return;
                }


                //Ctrl+Cキーが押下されたら、gdGridをコピーする
                if (e.KeyData == (Keys.Control | Keys.C))
                {
                    // The key is marked handled before the grid's CellRangeCopy runs.
                    e.Handled = true;
                    gdTerList.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region MacAddress入力チェック
        /// <summary>
        /// MacAddress入力チェック
        /// </summary>
        private void txtMacAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Each keystroke is tested on its own, so only single characters 0-9, A-F, a-f and
                // ':' pass; the pattern does not check the overall MAC format. Example: 'G' or '-'
                // is suppressed, while 'b' and ':' are accepted.
                string strKey = e.KeyChar.ToString();

                //IXG-5074:MACアドレス入力項目【半角コロン(:)】を認めるように変更
                string strInputPtn = "^[0-9A-Fa-f:]+$";

                // (int)Keys.Back is 8, the character code a backspace keystroke produces, so
                // backspace skips the pattern test and deleting still works.
                if (e.KeyChar != (int)Keys.Back)
                {
                    if (!Regex.IsMatch(strKey, strInputPtn))
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
        #endregion
	}
}
