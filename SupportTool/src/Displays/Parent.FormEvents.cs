/*
 * Event handlers for the MDI parent window: startup system loading, the save button, switching the
 * menu type, tree-menu navigation, resizing, closing and the menu bar commands. Each handler opens
 * its own SQLite connection through SQLCommon and closes it in a finally block, so no connection
 * is kept between events. The handlers share state through SSCommon globals (loaded system
 * directory, current tree node name and tag, edit flag, message form, terminal number) and through
 * the fields m_NodeClickCancel, m_Thread and m_CloseMode. Tree navigation runs in two steps:
 * BeforeSelect asks the user to save and starts a message-form thread, and AfterSelect records the
 * node, switches the child form and ends that message form. Closing also runs in two steps:
 * FormClosing asks the user to save unless m_CloseMode is Kill, and FormClosed then saves window
 * and session settings.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using C1.Win.C1FlexGrid;
using NLog;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using QuaviLin.Entities.Setting;

namespace SupportTool.Displays;

public partial class Parent : ParentDisplay
{
    /// <summary>
    /// Maps the switch button's menu type to a tree menu type: IxList and IxTerminal both become
    /// Ix, and any value not listed becomes IxgBasic. It then loads the menu captions into
    /// menuItems and wires each one into the menu strip.
    /// </summary>
    private void CreateMenu()
    {
        List<ToolStripMenuItem> menuItems = [];

        var menuType = SwitchDisplay.MenuTypeSelected switch
        {
            SwicthButton.EMenuType.IxList or SwicthButton.EMenuType.IxTerminal => TreeMenuUtil.ETreeMenuType.Ix,
            SwicthButton.EMenuType.IxgAdvanced => TreeMenuUtil.ETreeMenuType.IxgAdvanced,
            SwicthButton.EMenuType.IxgManagement => TreeMenuUtil.ETreeMenuType.IxgManagement,
            _ => TreeMenuUtil.ETreeMenuType.IxgBasic,
        };
        TreeMenuUtil.MenuBarCaptionFileLoad(menuItems, menuType);

        foreach (var menuItem in menuItems)
        {
            // The foreach casts every entry, so each drop-down list must contain only
            // ToolStripMenuItem entries. Only first-level drop-down items get the click handler,
            // and _Menu_OnClick then dispatches on their Tag.
            foreach (ToolStripMenuItem item in menuItem.DropDownItems)
            {
                item.Click += _Menu_OnClick;
            }

            // These lines run once for each top-level item. Each pass replaces msMenu's items with
            // the whole list, so the final result is the same as doing it once. If menuItems is
            // empty, msMenu keeps its old items and MainMenuStrip is not replaced.
            MainMenuStrip = new MenuStrip();

            msMenu.Items.Clear();
            msMenu.Items.AddRange(menuItems.ToArray());
        }
    }

    private void CloseMdiChildren()
    {
        // MdiChildren is read once as an array before the loop, so closing children inside the
        // loop does not change what is being enumerated.
        foreach (var childForm in MdiChildren)
        {
            childForm.Close();
        }
    }

    private void Parent_Shown(object sender, EventArgs e)
    {
        SQLiteConnection SqlConn = null;

        try
        {
            SSCommon.WriteLog("Debug::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START " + " g_LoadSystemDirectry=[" + SSCommon.g_LoadSystemDirectry + "]");

            // A non-empty g_LoadSystemDirectry means a system directory is already known. The code
            // then tries to load it directly and returns, skipping the selection dialog.
            if (!string.IsNullOrEmpty(SSCommon.g_LoadSystemDirectry))
            {
                // Open
                SqlConn = SQLCommon.OpenDataBese(true);
                
                try
                {
                    // SYSTEM_PASSWORD_CIPHER_TEXT 取得
                    var setting = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(SqlConn).First();
                    string? systemPassword = setting.SYSTEM_PASSWORD_CIPHER_TEXT;
                    
                    // システム設定ファイルを復号化
                    var result = DecryptDPAPIUtil.DecryptAtSystemLoading(systemPassword);

                    this.InitializeListAndSwitchDefaultForm(SqlConn, SSCommon.g_LoadSystemDirectry, false);
                    return;
                }
                catch (CryptographicException exception)
                {
                    AppCommon.Logger.Error(exception, exception.Message);
                    SSCommon.MessageError(exception.Message);

                    // Clearing the directory makes the code below treat startup as if no system
                    // had been loaded, so the user is offered SystemSelect or the new-system
                    // wizard instead.
                    SSCommon.g_LoadSystemDirectry = string.Empty;
                }
            }

            // If system data exists under the ProgramData path, the user picks a system. Otherwise
            // the new-system wizard is opened by its type name.
            if (SSCommon.IsSystemExists(SSCommon.g_ProgramDataPath + "\\SystemData"))
            {
                using var cForm = new SystemSelect(this, false);
                cForm.ShowDialog();
                // Kill mode makes Parent_FormClosing skip the save prompt and Parent_FormClosed
                // skip writing the settings, so the window closes without further questions.
                if (cForm.ClosedMode == SystemSelect.CloseMode.Kill)
                {
                    m_CloseMode = CloseMode.Kill;
                    Close();
                }
            }
            else
            {
                var formName = "SupportTool.Dialogs.NewSystemCreate";
                WizardMenu(formName, false);
            }
        }
        catch (OutOfMemoryException exception)
        {
            SSCommon.WriteLog("OutOfMemoryException::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + exception);
            SSCommon.MessageWarning(MessageCommon.MsgWarSystemIsBusy);
        }
        catch (Exception exception)
        {
            SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
        }
        finally
        {
            // Runs on every path, including the early return after a successful load. SqlConn
            // stays null when no directory was known.
            SQLCommon.CloseDataBese(ref SqlConn);
        }
    }

    private void btnUpdate_Click(object sender, EventArgs e)
    {
        _Update();
    }

    /// <summary>
    /// Closes the help window, disables saving and runs the save through IsSaveExec. If the save
    /// happens, the completion message depends on the type of the first MDI child.
    /// </summary>
    private void _Update()
    {
        SQLiteConnection SqlConn = null;

        try
        {
            if (SSCommon.frmHelp != null)
            {
                SSCommon.frmHelp?.Close();
            }

            this.lblUpdateButton.Focus();

            // Saving is disabled before the save starts and is not re-enabled in this method.
            this.SetSaveEnable(false);

            SqlConn = SQLCommon.OpenDataBese(true);

            this.ShowZeroManualMessage();

            if (this.IsSaveExec(SqlConn))
            {
                // With no MDI child, indexing MdiChildren[0] throws. The catch below logs that
                // exception and shows it as an error.
                var form = this.MdiChildren[0];
                if (form.GetType().Equals(typeof(LocationRegistration)))
                {
                    SSCommon.MessageComplete(MessageCommon.MsgCompLocation);
                }
                else
                {
                    SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
                    // Only Ixg child displays get the after-save callback. LocationRegistration
                    // gets its own completion message instead.
                    if (form is IxgChildDisplayBase b)
                    {
                        b.DisplayMessageSaveAfter();
                    }
                }
            }
        }
        catch (Exception exception)
        {
            AppCommon.Logger.Error(exception);
            SSCommon.MessageError(exception.Message);
        }
        finally
        {
            SQLCommon.CloseDataBese(ref SqlConn);
        }
    }

    private void SwitchDisplay_OnMenuTypeChanged(object sender, SwicthButton.ChangedEventArgs e)
    {
        SQLiteConnection SqlConn = null;

        try
        {
            SqlConn = SQLCommon.OpenDataBese(true);

            if (SSCommon.frmHelp != null)
            {
                SSCommon.frmHelp?.Close();
            }

            // If the user cancels the save prompt, e.Cancel rejects the switch so the previous
            // menu type stays selected.
            if (this.IsFinishSave(SqlConn) == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            // While this flag is set, BeforeSelect skips the save prompt and AfterSelect skips
            // switching the child form, so rebuilding the tree does not start navigation. The
            // finally block always resets it.
            m_NodeClickCancel = true;

            // The name is captured before CreateTreeView because AfterSelect writes
            // g_NextSelectName even while m_NodeClickCancel is set. The reload must use the node
            // that was selected before the rebuild.
            var nextSelectName = SSCommon.g_NextSelectName;

            switch (SwitchDisplay.MenuTypeSelected)
            {
                case SwicthButton.EMenuType.IxList:
                case SwicthButton.EMenuType.IxTerminal:
                    // The IxList and IxTerminal types return without rebuilding the menu or tree.
                    // The finally block still resets the flag and closes the connection.
                    return;
                default:
                    CreateMenu();
                    break;
            }

            CreateTreeView();

            _ChildFormReload(SqlConn, nextSelectName);
        }
        catch (Exception exception)
        {
            // Any failure during the switch also rejects the menu type change.
            e.Cancel = true;
            SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
        }
        finally
        {
            m_NodeClickCancel = false;
            SQLCommon.CloseDataBese(ref SqlConn);
        }
    }

    private void SysConfTreeMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        // A click on the node already recorded as current does nothing.
        if (SSCommon.g_NextSelectName == e.Node?.Name)
        {
            return;
        }

        AppCommon.Logger.Info($"SelectedNode[Tag[{SSCommon.g_NextSelectTag}->{e.Node?.Tag}], Name[{SSCommon.g_NextSelectName}->{e.Node?.Name}]]");

        // Clearing SelectedNode when the clicked node is already selected lets a later selection
        // of the same node raise the select events again. A null node is ignored by the early
        // returns in the select handlers.
        if (SysConfTreeMenu.SelectedNode == e.Node)
        {
            SysConfTreeMenu.SelectedNode = null;
        }
    }


    /// <summary>
    /// Guards against re-entry. The counter goes from 0 to 1 for the outer call, which runs
    /// normally. A nested BeforeSelect, raised while the outer one is still running (for example
    /// during its save dialog), takes the counter to 2 and is cancelled. The finally block
    /// decrements the counter on every path, so it returns to 0.
    /// </summary>
    private void SysConfTreeMenu_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
        var currNodeName = SysConfTreeMenu.SelectedNode?.Name;
        var currMethodLogText = $"TreeMenu: BeforeSelect[{currNodeName}->{e.Node?.Name}], Nest[{_sysConfTreeMenuOnBeforeSelectNestCnt}] {nameof(m_NodeClickCancel)}[{m_NodeClickCancel}]";

        try
        {
            ++_sysConfTreeMenuOnBeforeSelectNestCnt;

            // 再入不可
            if (_sysConfTreeMenuOnBeforeSelectNestCnt != 1)
            {
                e.Cancel = true;
                return;
            }

            _SysConfTreeMenu_BeforeSelect(sender, e);
        }
        finally
        {
            --_sysConfTreeMenuOnBeforeSelectNestCnt;
            AppCommon.Logger.Debug($"{currMethodLogText}: Cancel[{e.Cancel}], Node[{SysConfTreeMenu.SelectedNode?.Text}]");
        }
    }

    private void _SysConfTreeMenu_BeforeSelect(object sender, TreeViewCancelEventArgs e)
    {
        SQLiteConnection SqlConn = null;

        try
        {
            // 子ノードの Focus 处理にて、TreeMenu の BeforeSelect から連動して処理される
            // BeforeSelect はユーザによるTreeMenu入力以外に、プログラムで tree.SelectedNode を設定しても発火する故の反応
            if (m_NodeClickCancel)
            {
                return;
            }

            if (e.Node == null)
            {
                return;
            }

            // Root nodes (level 0) can never be selected. Only their children open screens.
            if (e.Node.Level == 0)
            {
                e.Cancel = true;
                return;
            }

            if (SSCommon.frmHelp != null)
            {
                SSCommon.frmHelp?.Close();
            }

            SqlConn = SQLCommon.OpenDataBese(true);

            // The selection goes ahead only if the save prompt and the pre-checks in the helper
            // pass.
            e.Cancel = !_SaveAndTreeMenuNodeChangePrepare(SqlConn, e.Node.Name);
        }
        catch (Exception exception)
        {
            // Any error cancels the selection, so the tree stays on the previous node.
            e.Cancel = true;

            AppCommon.Logger.Error(exception);
            SSCommon.MessageError(exception.Message);
        }
        finally
        {
            SQLCommon.CloseDataBese(ref SqlConn);
        }
    }


    /// <summary>
    /// 現在編集中の子DISP保存、TreeMenuノード変更 前の 事前処理と検査を行います
    /// </summary>
    private bool _SaveAndTreeMenuNodeChangePrepare(SQLiteConnection SqlConn, string nextTreeMenuNodeName)
    {
        // Cancelling the save prompt stops the node change before any other work is done.
        if (this.IsFinishSave(SqlConn) == DialogResult.Cancel)
        {
            return false;
        }

        var lPresentationForm = 0;

        // A true result from InitializeCheckDisp stops the node change. The user has already
        // answered the save prompt at this point.
        if (SSCommon.InitializeCheckDisp(SqlConn, true, nextTreeMenuNodeName, ref lPresentationForm))
        {
            return false;
        }

        if (SSCommon.g_MsgForm != null)
        {
            // A message form created on another thread must be ended through Invoke. g_EndFormFlag
            // is set first for that path.
            if (SSCommon.g_MsgForm.InvokeRequired)
            {
                SSCommon.g_EndFormFlag = true;
                Invoke(new EndMsgFormDelegate(EndMsgForm));
            }
            else
            {
                EndMsgForm();
            }
        }

        try
        {
            // Any earlier message thread is stopped and dropped before a new one starts. A
            // ThreadStateException only clears the field. Any other exception propagates to the
            // caller, whose catch cancels the selection.
            if (m_Thread != null)
            {
                if (m_Thread.IsAlive)
                {
                    m_Thread.IsBackground = true;
                    m_Thread.Abort();
                }

                m_Thread = null;
            }
        }
        catch (ThreadStateException te)
        {
            m_Thread = null;
            AppCommon.Logger.Error(te);
        }

        // Starts the "executing" message form on its own thread with two messages. AfterSelect's
        // finally block ends it after the new node's screen has been built.
        m_Thread = new Thread(SSCommon.MsgForm);
        m_Thread.Start(new[] { MessageCommon.MsgExec, MessageCommon.MsgExecSelectSystemLoad });

        return true;
    }

    private void SysConfTreeMenu_AfterSelect(object sender, TreeViewEventArgs e)
    {
        SQLiteConnection SqlConn = null;

        try
        {
            AppCommon.Logger.Debug("TreeMenu: AfterSelect[" + e.Node?.Name + "]");
            if (e.Node == null)
            {
                return;
            }

            // The tag and name are stored before the m_NodeClickCancel check, so a selection made
            // by code still updates the current node even though the child form is not switched.
            SSCommon.g_NextSelectTag = SSCommon.TryParseString(e.Node?.Tag);
            SSCommon.g_NextSelectName = SSCommon.TryParseString(e.Node?.Name);

            // 最終ノードを再選択した時にchildDisp入力編集データを更新しない（refreshにて元に戻す）
            if (m_NodeClickCancel)
            {
                return;
            }

            SqlConn = SQLCommon.ROpenDataBese();

            TreeMenuSwitchChildForm(SqlConn);

            // ---------------------------------------
            // 端末設定系は端末単位での操作のため、端末未選択の場合はあり得ない
            Control? gdBase = null;
            
            // 情報表示画面
            if (m_PersonalForm.Controls.ContainsKey("gdSysConf"))
            {
                gdBase = m_PersonalForm.Controls["gdSysConf"];
            }
            // 設定変更画面
            else if (MdiChildren.Any())
            {
                var childForm = MdiChildren[0];
                if (childForm.Controls.ContainsKey("gdBase"))
                {
                    gdBase = childForm.Controls["gdBase"];
                }
            }

            var terminalNumber = string.Empty;

            // The pattern also rejects a null grid. The row test skips header and frozen rows:
            // with Rows.Fixed = 1 and Rows.Frozen = 0, the cursor must be on row 1 or lower down,
            // so row 0 gives an empty terminal number.
            if (gdBase is C1FlexGrid { } cGdBase && cGdBase.Cols.Contains("BI_NODE_NO")
                                                 && cGdBase.Row >= cGdBase.Rows.Fixed + cGdBase.Rows.Frozen)
            {
                terminalNumber = SSCommon.TryParseString(cGdBase.GetData(cGdBase.Row, "BI_NODE_NO"));
            }

            // The global is overwritten on every non-cancelled selection, including with an empty
            // string.
            SSCommon.g_TerminalNumber = terminalNumber;

            SetDeviceTypeLabel(SSCommon.g_TerminalNumber);

            SysConfTreeMenu.Focus();
        }
        catch (Exception exception)
        {
            AppCommon.Logger.Error(exception);
            SSCommon.MessageError(exception.Message);
        }
        finally
        {
            // Runs even after the early returns for a null node or m_NodeClickCancel, so the
            // message form started by BeforeSelect is always ended here.
            SQLCommon.CloseDataBese(ref SqlConn);

            if (SSCommon.g_MsgForm != null)
            {
                if (SSCommon.g_MsgForm.InvokeRequired)
                {
                    SSCommon.g_EndFormFlag = true;
                    Invoke(new EndMsgFormDelegate(EndMsgForm));
                }
                else
                {
                    EndMsgForm();
                }
            }
        }
    }


    private void Parent_ResizeEnd(object sender, EventArgs e)
    {
        try
        {
            // Only the first control in ShowTerminalPanel is checked, and the types must match
            // exactly, so a subclass of either panel is not refreshed.
            if (ShowTerminalPanel.Controls.Count > 0)
            {
                if (ShowTerminalPanel.Controls[0].GetType() == typeof(SelectListPanel))
                {
                    m_SelListPanel.Refresh();
                }
                else if (ShowTerminalPanel.Controls[0].GetType() == typeof(SelectLinkPanel))
                {
                    m_SelLinkPanel.Refresh();
                }
            }

            // サイズ変更モードが通常のサイズ変更である場合においてのみサイズを記憶する
            if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
            {
                // The size is stored only in the Normal state, so a maximized window keeps the
                // last normal size. A minimized window stores nothing.
                if (WindowState == FormWindowState.Normal)
                {
                    MainDataList.SupportData.iMainDispWidth = Size.Width;
                    MainDataList.SupportData.iMainDispHeight = Size.Height;
                }

                // The stored X and Y are the origin of the monitor containing the window, not the
                // window's own position.
                var screen = Screen.FromControl(this);
                MainDataList.SupportData.iMainDispX = screen.Bounds.X;
                MainDataList.SupportData.iMainDispY = screen.Bounds.Y;
            }
        }
        catch (Exception exception)
        {
            SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
        }
    }

    private void Parent_FormClosing(object sender, FormClosingEventArgs e)
    {
        SQLiteConnection SqlConn = null;

        try
        {
            SSCommon.WriteLog("Debug::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START this.m_CloseMode=[" + this.m_CloseMode + "]");

            var dRslt = DialogResult.Cancel;

            // The foreach casts each MDI child to ChildDisplay. A child of another type throws,
            // and the catch reports the error without cancelling the close.
            foreach (ChildDisplay f in MdiChildren)
            {
                if (f.Controls["gdSysConf"] != null)
                {
                    var gdInfo = ((SystemConfigGrid)f.Controls["gdSysConf"]);
                    gdInfo.FinishEditing();
                }
                else
                {
                    foreach (Control conChild in f.Controls)
                    {
                        // The edit flag is checked before each control, so once it is true, no
                        // further controls in this child have their edits finished.
                        if (SSCommon.g_EditFlag)
                        {
                            break;
                        }

                        BaseGridFinishEditing(conChild);
                    }
                }
            }

            // A Kill close skips the save prompt. Any other close asks, and Cancel keeps the
            // window open.
            if (m_CloseMode != CloseMode.Kill)
            {
                SqlConn = SQLCommon.OpenDataBese(true);
                dRslt = this.IsFinishSave(SqlConn);

                if (DialogResult.Cancel == dRslt)
                {
                    e.Cancel = true;
                    return;
                }
                // Set only after the user has allowed the close.
                SSCommon.g_TermFlg = true;
            }

            SSCommon.WriteLog("Debug::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END   ");
        }
        catch (Exception exception)
        {
            AppCommon.Logger.Error(exception, exception.Message);
            SSCommon.MessageError(exception, Name);
        }
        finally
        {
            SQLCommon.CloseDataBese(ref SqlConn);
        }
    }

    private void Parent_FormClosed(object sender, FormClosedEventArgs e)
    {
        try
        {
            SSCommon.WriteLog("Debug::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START this.m_CloseMode=[" + this.m_CloseMode + "]");
            if (m_CloseMode != CloseMode.Kill)
            {
                // 前回アクセスパスを保存する
                MainDataList.SupportData.LastSessionPath = SSCommon.g_LoadSystemDirectry;
                // Replace removes every occurrence of the ProgramData prefix. For example, a path
                // made of that prefix followed by "\SystemData\A" is stored as "\SystemData\A".
                var path = SSCommon.g_LoadSystemDirectry.Replace(SSCommon.g_ProgramDataPath, "");
                MainDataList.SupportData.LastSessionRelativePath = path;

                // 最大化か元に戻す
                if (WindowState == FormWindowState.Maximized)
                {
                    MainDataList.SupportData.bMainDispFull = true;
                }
                else
                {
                    MainDataList.SupportData.bMainDispFull = false;
                }

                SSCommon.WriteSupportSoftSettingFile();

                // 共通ヘッダーの横幅の情報を保存する
                SSCommon.WriteListHeaderStyle();
            }
            // Stops any message-form thread still running, on both Kill and normal closes.
            if (m_Thread != null)
            {
                if (m_Thread.IsAlive)
                {
                    m_Thread.IsBackground = true;
                    m_Thread.Abort();
                }

                m_Thread = null;
            }

            SSCommon.WriteLog("Debug::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END   ");
        }
        catch (ThreadStateException te)
        {
            m_Thread = null;
            SSCommon.WriteLog("ThreadStateException::Parent::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::NoThrow::" + te);
        }
        catch (Exception exception)
        {
            SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, exception);
        }
    }

    private void _Menu_OnClick(object? sender, EventArgs e)
    {
        if (sender is not ToolStripMenuItem menuItem)
        {
            return;
        }

        // The part of the tag before the first underscore picks the command group. The whole tag
        // is used later as the key.
        var tag = menuItem.Tag.ToString();

        var main = tag!.Split('_').First();

        try
        {
            AppCommon.Logger.Debug("Menu: START[" + tag + "]");

            if (main == "LANGUAGE")
            {
                // Only the final segment after the last underscore is used. A tag of the form
                // LANGUAGE_a_b yields b.
                var langCodeShort = tag.Split('_').Last();       // en_US
                var langDetail = LanguageCommon.LanguageDetailDic.Values.FirstOrDefault(x => x.CodeShort == langCodeShort);
                if (langDetail == null)
                {
                    AppCommon.Logger.Error("Unknown language[" + tag + "]");
                    return;
                }

                // Choosing the language that is already active does nothing, so no save prompt is
                // shown.
                if (MainDataList.SupportData.Language.Equals(langDetail.No))
                {
                    return;
                }
            }
            else if (main == "VIEW")
            {
                // Choosing the view that is already active does nothing. A tag missing from
                // _menu2MenuTypeDic throws, and the catch below reports it.
                if (SwitchDisplay.MenuTypeSelected == _menu2MenuTypeDic[tag])
                {
                    return;
                }
            }

            msMenu.Focus();

            if (SSCommon.frmHelp != null)
            {
                SSCommon.frmHelp?.Close();
            }

            // The edit flag is read before the save prompt so that the file commands can restore
            // it later. They use it together with dlRslt when their dialog is not completed.
            var blEditFlg = SSCommon.g_EditFlag;

            // -----------------------------------------------------------------------------
            var dlRslt = DialogResult.Yes;
            SQLiteConnection? prevSqlConn = null;
            try
            {
                prevSqlConn = SQLCommon.OpenDataBese(true);
                dlRslt = this.IsFinishSave(prevSqlConn);

                // Cancel stops every command. The prompt's connection is closed before dispatch,
                // and each command opens its own connection.
                if (DialogResult.Cancel == dlRslt)
                {
                    return;
                }
            }
            finally
            {
                SQLCommon.CloseDataBese(ref prevSqlConn);
            }

            switch (main)
            {
                case "FILE":
                    _MenuFile_Exec(menuItem, blEditFlg, dlRslt);
                    break;
                case "SETTING":
                    _MenuSetting_Exec(menuItem);
                    break;
                case "MOBILE":
                    _MenuMobile_Exec(menuItem);
                    break;
                case "VIEW":
                    _MenuView_Exec(menuItem);
                    break;
                case "LANGUAGE":
                    _MenuLanguage_Exec(menuItem);
                    break;
                case "HELP":
                    _MenuHelp_Exec(menuItem, blEditFlg, dlRslt);
                    break;
                default:
                    AppCommon.Logger.Error("Unknown menu[" + tag + "]");
                    break;
            }
        }
        catch (Exception exception)
        {
            AppCommon.Logger.Error(exception);
            SSCommon.MessageError(exception.Message);
        }
        finally
        {
            AppCommon.Logger.Debug("Menu: END[" + tag + "]");
        }
    }

    /// <summary>
    /// Looks up the clicked item's key in MainMenuItems and runs the matching file command. A key
    /// that is missing throws out to _Menu_OnClick's catch. Several branches restore the edit flag
    /// saved before the save prompt, but only when the user answered No and the dialog was not
    /// completed.
    /// </summary>
    private void _MenuFile_Exec(ToolStripMenuItem menuItem, bool bEditFlag, DialogResult dResult)
    {
        SQLiteConnection SqlConn = null;

        try
        {
            var key = SSCommon.TryParseString(menuItem);

            SqlConn = SQLCommon.OpenDataBese(true);

            if (MainDataList.MainMenuItems[key].Equals("FILE_NEW"))
            {
                // A false result from the wizard counts as not completed.
                if (!this.WizardMenu("SupportTool.Dialogs.NewSystemCreate", true) && System.Windows.Forms.DialogResult.No == dResult)
                {
                    SSCommon.g_EditFlag = bEditFlag;
                }
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_EDIT"))
            {
                using var cForm = new SystemSelect(this, true);
                cForm.ShowDialog();
                if (SystemSelect.CloseMode.OK != cForm.ClosedMode && System.Windows.Forms.DialogResult.No == dResult)
                {
                    SSCommon.g_EditFlag = bEditFlag;
                }
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_DELETE"))
            {
                using var frm = new SystemDelete();
                frm.ShowDialog();
                // The edit flag is always restored after the delete dialog, whatever the dialog
                // result or the save answer.
                SSCommon.g_EditFlag = bEditFlag;
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_RESTORE"))
            {
                using var frm = new SystemRestore(this, false);
                if (System.Windows.Forms.DialogResult.OK == frm.ShowDialog())
                {
                    // Only a completed restore updates the last session path, taking it from the
                    // now-current system directory.
                    MainDataList.SupportData.LastSessionPath = SSCommon.g_LoadSystemDirectry;
                }
                else
                {
                    if (System.Windows.Forms.DialogResult.No == dResult)
                    {
                        SSCommon.g_EditFlag = bEditFlag;
                    }
                }
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_SYSTEM_OUTPUT"))
            {
                using var frm = new SystemConfigOutputDialog(false, false);
                frm.ShowDialog();
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_OUTPUT"))
            {
                // The output screen opens as a child form with no tree tag.
                _SwitchShowChildForm(null, "FILE_OUTPUT", new SuperVisionFileOutput(SqlConn), SSConst.MainPanel.None, SqlConn);
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_SETTING"))
            {
                var tmpTransmission = MainDataList.SystemData.Transmission;
                using var frm = new SupportSoftSetting();

                frm.ShowDialog();
                // The open list screen is rebuilt only when the dialog closed with OK and the
                // transmission setting changed. Indexing MdiChildren[0] throws when no child is
                // open.
                if (SupportSoftSetting.CloseMode.OK == frm.ClosedMode
                    && tmpTransmission != MainDataList.SystemData.Transmission)
                {
                    var childForm = this.MdiChildren[0];
                    if (childForm != null)
                    {
                        if (childForm is ListFirmwareVersionUp ||
                            childForm is ListSettingFileUpload ||
                            childForm is ListSettingFileDownload ||
                            childForm is ListSettingAssociation ||
                            childForm is ListFailureTerminalChange ||
                            childForm is ListSIFFileUpload ||
                            childForm is ListSIFFileDownload ||
                            childForm is ListInitialize)
                        {
                            // These list types are rebuilt with their parameterless constructor.
                            // ListCertificateUpload keeps its Mode, and TerminalSearch is built
                            // with the connection.
                            this._SwitchShowChildForm(SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName,
                                (ChildDisplay)Activator.CreateInstance(this.MdiChildren[0].GetType())!,
                                SSConst.MainPanel.None, SqlConn);
                        }
                        else if (childForm is ListCertificateUpload listCertificateUpload)
                        {
                            _SwitchShowChildForm(SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName,
                                new ListCertificateUpload(listCertificateUpload.Mode),
                                SSConst.MainPanel.None, SqlConn);
                        }
                        else if (childForm is TerminalSearch)
                        {
                            this._SwitchShowChildForm(SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName,
                                (ChildDisplay)Activator.CreateInstance(this.MdiChildren[0].GetType(), SqlConn)!,
                                SSConst.MainPanel.None, SqlConn);
                        }
                    }
                }

                if (System.Windows.Forms.DialogResult.No == dResult)
                {
                    SSCommon.g_EditFlag = bEditFlag;
                }
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_ACCOUNT_MANAGEMENT"))
            {
                using var form = new AccountManagement();
                form.ShowDialog();
            }
            else if (MainDataList.MainMenuItems[key].Equals("FILE_EXIT"))
            {
                // Close goes through Parent_FormClosing, which asks to save again unless
                // m_CloseMode is Kill.
                Close();
            }
        }
        finally
        {
            SQLCommon.CloseDataBese(ref SqlConn);
        }
    }
}
