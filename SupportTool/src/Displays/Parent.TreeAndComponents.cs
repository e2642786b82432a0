/*
 * Runs the parent window's left tree menu, the selection panel shown above child displays, the
 * caution-list button and the restart that switches operation mode. CreateTreeView maps
 * SwitchDisplay.MenuTypeSelected to a tree menu type, loads its caption file and fills
 * SysConfTreeMenu from MainDataList.TreeMenuNodes. TreeMenuSelect and
 * _TreeMenuSelectFirstChildNode then pick a node from that tree. SwitchIxgMainPanel rebuilds
 * ShowTerminalPanel for a child form and wraps that form's filter and save actions with progress
 * messages. The caution button's visibility is shared state: _TerminalPanelClear hides it, and
 * updates from a child's CautionList show or hide it.
 */
using System.Linq;
using System.Threading;
using System.Collections.Generic;

using System.Windows.Forms;
using SupportTool.ConfigFiles;
using SupportTool.Commons;
using SupportTool.Forms;
using System.ComponentModel;
using static SupportTool.Commons.SSConstLanguage;
using System.Drawing;
using System;

using static SupportTool.Commons.SSCommon;
using Timer = System.Windows.Forms.Timer;
using DravoDex.Net.Application;

namespace SupportTool.Displays
{
    public partial class Parent : ParentDisplay
    {
        /// <summary>
        /// 表示切替メニューの設定
        /// </summary> 
        private void _MenuView_Exec(ToolStripMenuItem menuItem)
        {
            // The menu item's Tag string is the key into _menu2MenuTypeDic, so every view menu
            // item needs a Tag that appears in that dictionary.
            this.SwitchDisplay.MenuTypeSelected = _menu2MenuTypeDic[menuItem.Tag.ToString()];
            var menuType = SwitchDisplay.MenuTypeSelected;
            if (menuType == SupportTool.Controls.SwicthButton.EMenuType.IxgUserMode ||
                menuType == SupportTool.Controls.SwicthButton.EMenuType.IxgAdminMode)
            {
                // User mode is stored as Manager and admin mode as Constructor. The setting is
                // written to the settings file before exiting, so it is already on disk when the
                // new process starts.
                SupportTool.ConfigFiles.MainDataList.SupportData.OperationMode = SwitchDisplay.MenuTypeSelected == SupportTool.Controls.SwicthButton.EMenuType.IxgUserMode ?
                    SupportSoftData.EOperationMode.Manager :
                    SupportSoftData.EOperationMode.Constructor;
                SupportTool.Commons.SSCommon.WriteSupportSoftSettingFile();
                // Rebuilds the command line from every argument except index 0, which is the
                // executable path. Each argument is followed by a space, so arguments "a" and "b"
                // become "a b ".
                string arg = string.Empty;
                string[] commandLineArgs = Environment.GetCommandLineArgs();
                for (int i = 1; i < commandLineArgs.Length; i++)
                {
                    arg += commandLineArgs[i] + " ";
                }

                // Exit asks the message loops to close first, and then a new instance of the same
                // executable is started with the rebuilt arguments.
                Application.Exit();

                System.Diagnostics.Process.Start(Application.ExecutablePath, arg);
                // Mono posts the quit message to the closed Login window, where it is lost, so Login's loop would never end.
                if (Type.GetType("Mono.Runtime") != null) Environment.Exit(0);
            }
        }


        /// <summary>
        /// ターミナルパネルの内容を削除する。
        /// </summary>
        private void _TerminalPanelClear()
        {
            // Passing null hides the caution button, because nothing is shown in the panel any
            // more.
            _CautionIconDisp(null);

            this.ShowTerminalPanel.Controls.Clear();
            this.ShowTerminalPanel.AutoScroll = false;
            // Clears the remembered combo item, so the next panel starts without a previous
            // selection.
            this.m_SelLinkPanelComboPrevItem = string.Empty;
        }

        public void SwitchIxgMainPanel(Commons.SSConst.MainPanel tsSelPanel, Ixg.Displays.IxgChildDisplayBase ixgForm)
        {
            this._selPanel = tsSelPanel;

            // Clears any cancel request left over from the previous panel before the new one is
            // built.
            SupportTool.Commons.SSCommon.g_isProcessCancel = false;

            this._TerminalPanelClear();

            // The selection panel is built only when the form supplies a non-null, non-empty parts
            // list; otherwise the terminal panel stays hidden.
            if (ixgForm.SelectPanelPartsList?.Any() == true)
            {
                // The child form hands over the work as an action, and the parent runs it between
                // the opening and closing display-change messages.
                ixgForm.FilterStart += (_, action) =>
                {
                    this.CreateDispChangeMessage();
                    action();
                    this.EndDispChangeMessage();
                };
                // Save work is wrapped the same way, but with the save message.
                ixgForm.SaveStart += (_, action) =>
                {
                    this.CreateSaveMessage();
                    action();
                    this.EndSaveMessage();
                };


                var selPanel = new Ixg.Controls.IxgSelectPanel(ixgForm.SelectPanelPartsList);
                this.ShowTerminalPanel.Controls.Add(selPanel);

                selPanel.ReArrange();
                // Makes the panel as tall as the tree menu's vertical offset inside the tree
                // panel, which is 90 in the designer layout.
                this.ShowTerminalPanel.Height = this.SysConfTreeMenu.Location.Y;
                this.ShowTerminalPanel.Visible = true;
            }
            else
            {
                this.ShowTerminalPanel.Visible = false;
            }
        }

        /// <summary>
        /// タイトルバーの装置名更新
        /// </summary>
        private void _UpdateTitleBarThingName()
        {
            //一番上のIXG設定ソフトが表示されていない場合は終了
            if (!this.MdiChildren.Any())
            {
                return;
            }

            // Only the first MDI child gets its title updated.
            var topForm = this.MdiChildren[0];
            var TitleSysName = SupportTool.Commons.SSConstLanguage.LanguageData.SysLblSysName;
            // Keeps the title up to and including the system-name label and replaces the rest. For
            // example, "Settings System: Old" with the label "System: " becomes "Settings System:
            // " followed by the current system name.
            topForm.Text = topForm.Text.Substring(0, topForm.Text.IndexOf(TitleSysName) + TitleSysName.Length) + MainDataList.SystemData.SystemName;
        }

        /// <summary>
        /// ツリーメニューを作成する。
        /// </summary>
        private void CreateTreeView()
        {

            var tv = this.SysConfTreeMenu;

            SupportTool.Ixg.ConfigFiles.TreeMenuUtil.ETreeMenuType ixgMenu;
            // IxList and IxTerminal share the Ix menu. Any type without its own case, including
            // the user and admin modes, falls back to IxgBasic.
            switch (SwitchDisplay.MenuTypeSelected)
            {
                case SupportTool.Controls.SwicthButton.EMenuType.IxList:
                case SupportTool.Controls.SwicthButton.EMenuType.IxTerminal:
                    ixgMenu = SupportTool.Ixg.ConfigFiles.TreeMenuUtil.ETreeMenuType.Ix;
                    break;
                case SupportTool.Controls.SwicthButton.EMenuType.IxgAdvanced:
                    ixgMenu = SupportTool.Ixg.ConfigFiles.TreeMenuUtil.ETreeMenuType.IxgAdvanced;
                    break;
                case SupportTool.Controls.SwicthButton.EMenuType.IxgManagement:
                    ixgMenu = SupportTool.Ixg.ConfigFiles.TreeMenuUtil.ETreeMenuType.IxgManagement;
                    break;
                default:
                    ixgMenu = SupportTool.Ixg.ConfigFiles.TreeMenuUtil.ETreeMenuType.IxgBasic;
                    break;
            }

            //ツリーメニュー設定ファイルの読み込み
            SupportTool.Ixg.ConfigFiles.TreeMenuUtil.TreeMenuCaptionFileLoad(ixgMenu);

            //ツリー情報をクリア
            tv.Nodes.Clear();
            // Nodes are added in the dictionary's value order. A child is added under
            // tv.Nodes[iter.LEVEL0], so its level-0 parent must already have been added, and the
            // child's Tag records that parent's key.
            foreach (var iter in SupportTool.ConfigFiles.MainDataList.TreeMenuNodes.Values
                                                    .Where(x => x.Visible))
            {
                //node Levelがｌ＝０はツリーの親と子以外のﾉｰﾄﾞ時又は親と子以外のﾉｰﾄﾞ
                if (iter.NodeLevel == 0)
                {
                    // ItemHeight applies to the whole tree, so the value set for the last visible
                    // node wins: 25 if it is level 0, and 22 otherwise.
                    this.SysConfTreeMenu.ItemHeight = 25;
                    tv.Nodes.Add(iter.KeyName, iter.NodeText);

                }
                else
                {
                    tv.Nodes[iter.LEVEL0].Nodes.Add(iter.KeyName, iter.NodeText).Tag = iter.LEVEL0;
                    this.SysConfTreeMenu.ItemHeight = 22;
                }
            }

            // フォントの大きさを変更する。
            Font orgFont = tv.Font;
            Font newFont = new Font(orgFont.FontFamily, _TREEMENU_LABEL_FONT_SIZE, orgFont.Style | FontStyle.Bold);
            Graphics g = tv.CreateGraphics();

            // The width of one space in the bold font is the unit used for padding below.
            float spaceWidth = g.MeasureString(" ", newFont).Width;

            // 文末に空白を付与して、すると、位置が揃う。
            foreach (var node in tv.Nodes.Cast<TreeNode>()
                                         .Where(x => x.Nodes.Count == 0))
            {
                // Only top-level nodes without children are switched to the bold font; group nodes
                // keep their original font.
                float leafNodeWidth = g.MeasureString(node.Text, newFont).Width;
                float orgNodeWidth = g.MeasureString(node.Text, node.NodeFont ?? orgFont).Width;
                // For example, if the bold text is 120 wide, the original is 100 and a space is 4,
                // then floor(20/4) gives 5 spaces to append.
                int numSpaceInsert = (int)Math.Floor((leafNodeWidth - orgNodeWidth) / spaceWidth);
                node.NodeFont = newFont;

                if (numSpaceInsert > 0)
                {
                    // Padding is added only when the bold text is wider by at least one whole
                    // space.
                    node.Text = node.Text.PadRight(node.Text.Length + numSpaceInsert);
                }
            }
            return;
        }

        /// <summary>
        /// ツリーメニュの、最初のﾉｰﾄﾞを返す。
        /// </summary>
        /// <value>
        /// 最初のﾉｰﾄﾞ
        /// </value>
        private TreeNode _TreeMenuFirstGroupNode
            => this.SysConfTreeMenu.Nodes.Cast<TreeNode>().First(x => x.Nodes.Count > 0);

        /// <summary>
        /// ツリーメニュの、最初のﾉｰﾄﾞにフォーカスを当て,8
        /// かつそのﾉｰﾄﾞの子を選択した状態（明示的に選択する必要があるらしい）にする。
        /// </summary>
        private void _TreeMenuSelectFirstChildNode()
        {
            if (this.SysConfTreeMenu.Nodes.Count == 0)
            {
                return;
            }

            //　ツリー表示されているけど選択できないような奇妙な状況を回避するため、
            // 一旦選択をnullにする。
            this.SysConfTreeMenu.SelectedNode = null;
            // _TreeMenuFirstGroupNode uses First, so at least one top-level node must have
            // children or this throws.
            this.SysConfTreeMenu.SelectedNode = this._TreeMenuFirstGroupNode.FirstNode;
            // Moves keyboard focus to the tree so that the selection is active.
            this.SysConfTreeMenu.Select();
        }

        /// <summary>
        /// ツリーメニュから指定された名前のノードを取得する。
        /// 指定された名前のノードが存在しない場合は、nullが帰る。
        /// </summary>
        /// <param name="nodeName">取得したいノードの名前</param>
        /// <returns>ノードの名前</returns> 
        private TreeNode _TreeMenuNodeFirstOrDefault(string nodeName)
        {
            // The existence check looks only at second-level nodes, so a name that is found only
            // at the top level returns null.
            if (!this.SysConfTreeMenu.Nodes.Cast<TreeNode>().SelectMany(x => x.Nodes.Cast<TreeNode>()).Where(x => x.Name == nodeName).Any())
            {
                return null;
            }

            // Find searches every level and returns the first match, so a duplicate name can
            // resolve to a node other than the one the check found.
            return this.SysConfTreeMenu.Nodes.Find(nodeName, true).First();
        }

        /// <summary>
        /// ツリーメニュの指定したノードを選択状態にする。
        /// なお、ツリーメニュをspecifiedNodeNameで指定されたノードが見つからないとき、
        /// selectFirstChildNodeIfNodeNameNotFoundがtrueならばツリーメニュの最初の子ノードを
        /// 選択し、falseならば何も選択せず、nullが選ばれる。
        /// </summary>
        /// <param name="nodeName">activateしたいツリーメニュのノードの名前</param>
        /// <param name="selectFirstChildNodeIfNodeNameNotFound">ツリーメニュをspecifiedNodeNameで指定されたノードが見つからないとき、最初の子を選択するならtrue、何も選択しないならならfalse</param>
        /// <returns>動作点</returns>
        public TreeNode TreeMenuSelect(
                        string nodeName,
                        bool selectFirstChildNodeIfNodeNameNotFound
                        )
        {
            var selectedTreeNode = this._TreeMenuNodeFirstOrDefault(nodeName);

            if (selectedTreeNode == null)
            {
                if (selectFirstChildNodeIfNodeNameNotFound)
                {
                    // Falls back to the first child of the first top-level node that has children.
                    selectedTreeNode = this._TreeMenuFirstGroupNode.FirstNode;

                }
                else
                {
                    // Returns null and leaves the current selection unchanged.
                    return null;
                }
            }


            // 表示されていないノードに対しては、SelectedNodeは機能しないので、先に表示されて
            // いるかを確認する。
            if (selectedTreeNode.Parent != null)
            {
                // EnsureVisible expands the parent nodes and scrolls to the node before it is
                // selected.
                selectedTreeNode.EnsureVisible();
            }

            this.SysConfTreeMenu.SelectedNode = selectedTreeNode;
            return selectedTreeNode;
        }

        private void _ChildDisplayOnCautionListUpdate(object sender, System.EventArgs ev)
        {

            // Senders that do not implement ICautionList are ignored.
            if (!(sender is Forms.ICautionList displayForm))
            {
                return;
            }

            _CautionIconDisp(displayForm.CautionList);


        }

        private void _CautionIconDisp(IEnumerable<string> cautionList)
        {
            // The button is shown only when the list is non-null and has at least one entry.
            this.lblCautionListButton.Visible = cautionList?.Any() == true;
        }

        private void _lblCautionListButton_OnClick(object sender, System.EventArgs e)
        {
            IReadOnlyList<string> currentCautionList;
            // The first MDI child takes priority, and its entries are numbered: ["A","B"] becomes
            // ["1.A","2.B"]. A selection panel's list is used unchanged. If neither exists,
            // nothing happens.
            if (this.MdiChildren.Length > 0
                && this.MdiChildren[0] is Forms.ICautionList currentIxgForm)
            {
                currentCautionList = currentIxgForm.CautionList
                                                    .Select((x, i) => (i + 1).ToString() + "." + x)
                                                    .ToArray();
            }
            else if (this.ShowTerminalPanel.Controls.Count > 0
                    && this.ShowTerminalPanel.Controls[0] is Controls.BaseSelectPanel ixgSelectPanel)
            {
                currentCautionList = ixgSelectPanel.CautionList;
            }
            else
            {
                return;
            }

            try
            {
                using (var cautionListDialog = new Ixg.Dialogs.CautionListDialog(currentCautionList))
                {
                    // Any open help window is closed before the modal dialog opens.
                    SupportTool.Commons.SSCommon.frmHelp?.Close();

                    // Only an OK result marks the settings as edited.
                    if (cautionListDialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    SupportTool.Commons.SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog are logged and shown to the user, not rethrown.
                AppCommon.Logger.Error(ex, ex.Message);
                SupportTool.Commons.SSCommon.MessageError(ex.Message);
            }

        }

        protected override void Dispose(bool disposing)
        {
            // Container components are released only on an explicit dispose, before the base class
            // cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the MDI container's layout: the terminal panel is docked at the top and the tree
        /// panel on the left. SwitchDisplay, TopPanel and the caution button start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Parent));
            this.ToplblName = new System.Windows.Forms.Label();
            this.ShowTerminalPanel = new System.Windows.Forms.Panel();
            this.ShowTreePanel = new System.Windows.Forms.Panel();
            this.lblCautionListButton = new DravoDex.WinForms.Controls.GradientButton();
            this.lblUpdateButton = new DravoDex.WinForms.Controls.GradientButton();
            this.SysConfTreeMenu = new System.Windows.Forms.TreeView();
            this.SwitchDisplay = new SupportTool.Controls.SwicthButton();
            this.TopPanel = new System.Windows.Forms.Panel();
            this.lblUnitType = new System.Windows.Forms.Label();
            this.lblUnitTypeTitle = new System.Windows.Forms.Label();
            this.lblUnitTypeName = new System.Windows.Forms.Label();
            this.lblUnitTypeNameTitle = new System.Windows.Forms.Label();
            this.TopPicture = new System.Windows.Forms.PictureBox();
            this.TopPictureR = new System.Windows.Forms.PictureBox();
            this.msMenu = new System.Windows.Forms.MenuStrip();
            this.ShowTreePanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPictureR)).BeginInit();
            this.SuspendLayout();
            // 
            // ToplblName
            // 
            this.ToplblName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ToplblName.AutoSize = true;
            this.ToplblName.BackColor = System.Drawing.Color.GhostWhite;
            this.ToplblName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ToplblName.Location = new System.Drawing.Point(690, 8);
            this.ToplblName.Name = "ToplblName";
            this.ToplblName.Size = new System.Drawing.Size(331, 12);
            this.ToplblName.TabIndex = 7;
            this.ToplblName.Text = "設定項目を選択してF1ｷｰで設定項目の説明ｳｨﾝﾄﾞｳを表示します。";
            // 
            // ShowTerminalPanel
            // 
            this.ShowTerminalPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ShowTerminalPanel.Location = new System.Drawing.Point(204, 89);
            this.ShowTerminalPanel.Name = "ShowTerminalPanel";
            this.ShowTerminalPanel.Size = new System.Drawing.Size(817, 90);
            this.ShowTerminalPanel.TabIndex = 3;
            // 
            // ShowTreePanel
            // 
            this.ShowTreePanel.Controls.Add(this.lblCautionListButton);
            this.ShowTreePanel.Controls.Add(this.lblUpdateButton);
            this.ShowTreePanel.Controls.Add(this.SysConfTreeMenu);
            this.ShowTreePanel.Controls.Add(this.SwitchDisplay);
            this.ShowTreePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ShowTreePanel.Location = new System.Drawing.Point(0, 89);
            this.ShowTreePanel.Name = "ShowTreePanel";
            this.ShowTreePanel.Size = new System.Drawing.Size(204, 565);
            this.ShowTreePanel.TabIndex = 7;
            // 
            // lblCautionListButton
            // 
            this.lblCautionListButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCautionListButton.BackgroundColor1 = System.Drawing.Color.MistyRose;
            this.lblCautionListButton.BackgroundColor2 = System.Drawing.Color.Salmon;
            this.lblCautionListButton.BorderColor = System.Drawing.Color.SteelBlue;
            this.lblCautionListButton.DisabledBackgroundColor1 = System.Drawing.Color.LightGray;
            this.lblCautionListButton.DisabledBackgroundColor2 = System.Drawing.Color.LightGray;
            this.lblCautionListButton.DisabledBorderColor = System.Drawing.Color.DimGray;
            this.lblCautionListButton.DisabledFontBorderColor = System.Drawing.Color.DarkGray;
            this.lblCautionListButton.DisabledFontColor = System.Drawing.Color.DarkGray;
            this.lblCautionListButton.Font = new System.Drawing.Font("MS UI Gothic", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCautionListButton.FontBorderColor = System.Drawing.Color.OrangeRed;
            this.lblCautionListButton.FontColor = System.Drawing.Color.White;
            this.lblCautionListButton.Location = new System.Drawing.Point(16, 56);
            this.lblCautionListButton.MouseDownBackgroundColor1 = System.Drawing.Color.WhiteSmoke;
            this.lblCautionListButton.MouseDownBackgroundColor2 = System.Drawing.Color.DarkSalmon;
            this.lblCautionListButton.MouseDownBorderColor = System.Drawing.Color.DimGray;
            this.lblCautionListButton.MouseOverBackgroundColor1 = System.Drawing.Color.White;
            this.lblCautionListButton.MouseOverBackgroundColor2 = System.Drawing.Color.LightSalmon;
            this.lblCautionListButton.MouseOverBorderColor = System.Drawing.Color.SteelBlue;
            this.lblCautionListButton.Name = "lblCautionListButton";
            this.lblCautionListButton.Size = new System.Drawing.Size(168, 24);
            this.lblCautionListButton.TabIndex = 10;
            this.lblCautionListButton.Text = "Button";
            this.lblCautionListButton.Visible = false;
            // 
            // lblUpdateButton
            // 
            this.lblUpdateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUpdateButton.BackgroundColor1 = System.Drawing.Color.White;
            this.lblUpdateButton.BackgroundColor2 = System.Drawing.Color.Orange;
            this.lblUpdateButton.BorderColor = System.Drawing.Color.SteelBlue;
            this.lblUpdateButton.DisabledBackgroundColor1 = System.Drawing.Color.LightGray;
            this.lblUpdateButton.DisabledBackgroundColor2 = System.Drawing.Color.LightGray;
            this.lblUpdateButton.DisabledBorderColor = System.Drawing.Color.DimGray;
            this.lblUpdateButton.DisabledFontBorderColor = System.Drawing.Color.DarkGray;
            this.lblUpdateButton.DisabledFontColor = System.Drawing.Color.DarkGray;
            this.lblUpdateButton.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUpdateButton.FontBorderColor = System.Drawing.Color.OrangeRed;
            this.lblUpdateButton.FontColor = System.Drawing.Color.White;
            this.lblUpdateButton.Location = new System.Drawing.Point(8, 8);
            this.lblUpdateButton.MouseDownBackgroundColor1 = System.Drawing.Color.WhiteSmoke;
            this.lblUpdateButton.MouseDownBackgroundColor2 = System.Drawing.Color.DarkOrange;
            this.lblUpdateButton.MouseDownBorderColor = System.Drawing.Color.DimGray;
            this.lblUpdateButton.MouseOverBackgroundColor1 = System.Drawing.Color.White;
            this.lblUpdateButton.MouseOverBackgroundColor2 = System.Drawing.Color.LightSalmon;
            this.lblUpdateButton.MouseOverBorderColor = System.Drawing.Color.SteelBlue;
            this.lblUpdateButton.Name = "lblUpdateButton";
            this.lblUpdateButton.Size = new System.Drawing.Size(184, 40);
            this.lblUpdateButton.TabIndex = 6;
            this.lblUpdateButton.Text = "Button";
            // 
            // SysConfTreeMenu
            // 
            this.SysConfTreeMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.SysConfTreeMenu.Location = new System.Drawing.Point(0, 90);
            this.SysConfTreeMenu.Name = "SysConfTreeMenu";
            this.SysConfTreeMenu.Size = new System.Drawing.Size(204, 475);
            this.SysConfTreeMenu.TabIndex = 8;
            // 
            // SwitchDisplay
            // 
            this.SwitchDisplay.Dock = System.Windows.Forms.DockStyle.Top;
            this.SwitchDisplay.Location = new System.Drawing.Point(0, 0);
            this.SwitchDisplay.MenuTypeSelected = SupportTool.Controls.SwicthButton.EMenuType.IxgBasic;
            this.SwitchDisplay.Name = "SwitchDisplay";
            this.SwitchDisplay.Size = new System.Drawing.Size(204, 10);
            this.SwitchDisplay.TabIndex = 7;
            this.SwitchDisplay.Visible = false;
            // 
            // TopPanel
            // 
            this.TopPanel.Controls.Add(this.lblUnitType);
            this.TopPanel.Controls.Add(this.lblUnitTypeTitle);
            this.TopPanel.Controls.Add(this.lblUnitTypeName);
            this.TopPanel.Controls.Add(this.lblUnitTypeNameTitle);
            this.TopPanel.Controls.Add(this.TopPicture);
            this.TopPanel.Controls.Add(this.TopPictureR);
            this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopPanel.Location = new System.Drawing.Point(0, 24);
            this.TopPanel.Name = "TopPanel";
            this.TopPanel.Size = new System.Drawing.Size(1021, 65);
            this.TopPanel.TabIndex = 6;
            this.TopPanel.Visible = false;
            // 
            // lblUnitType
            // 
            this.lblUnitType.AutoSize = true;
            this.lblUnitType.BackColor = System.Drawing.Color.Silver;
            this.lblUnitType.ForeColor = System.Drawing.Color.Black;
            this.lblUnitType.Location = new System.Drawing.Point(215, 50);
            this.lblUnitType.Name = "lblUnitType";
            this.lblUnitType.Size = new System.Drawing.Size(38, 12);
            this.lblUnitType.TabIndex = 5;
            this.lblUnitType.Text = "IX-MV";
            // 
            // lblUnitTypeTitle
            // 
            this.lblUnitTypeTitle.AutoSize = true;
            this.lblUnitTypeTitle.BackColor = System.Drawing.Color.Silver;
            this.lblUnitTypeTitle.ForeColor = System.Drawing.Color.Black;
            this.lblUnitTypeTitle.Location = new System.Drawing.Point(180, 50);
            this.lblUnitTypeTitle.Name = "lblUnitTypeTitle";
            this.lblUnitTypeTitle.Size = new System.Drawing.Size(35, 12);
            this.lblUnitTypeTitle.TabIndex = 4;
            this.lblUnitTypeTitle.Text = "品番：";
            // 
            // lblUnitTypeName
            // 
            this.lblUnitTypeName.AutoSize = true;
            this.lblUnitTypeName.BackColor = System.Drawing.Color.Silver;
            this.lblUnitTypeName.ForeColor = System.Drawing.Color.Black;
            this.lblUnitTypeName.Location = new System.Drawing.Point(62, 50);
            this.lblUnitTypeName.Name = "lblUnitTypeName";
            this.lblUnitTypeName.Size = new System.Drawing.Size(112, 12);
            this.lblUnitTypeName.TabIndex = 3;
            this.lblUnitTypeName.Text = "ﾓﾆﾀｰ付ｲﾝﾀｰﾎﾝ端末";
            // 
            // lblUnitTypeNameTitle
            // 
            this.lblUnitTypeNameTitle.AutoSize = true;
            this.lblUnitTypeNameTitle.BackColor = System.Drawing.Color.Silver;
            this.lblUnitTypeNameTitle.ForeColor = System.Drawing.Color.Black;
            this.lblUnitTypeNameTitle.Location = new System.Drawing.Point(3, 50);
            this.lblUnitTypeNameTitle.Name = "lblUnitTypeNameTitle";
            this.lblUnitTypeNameTitle.Size = new System.Drawing.Size(59, 12);
            this.lblUnitTypeNameTitle.TabIndex = 2;
            this.lblUnitTypeNameTitle.Text = "機種種別：";
            // 
            // TopPicture
            // 
            this.TopPicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.TopPicture.Location = new System.Drawing.Point(0, 0);
            this.TopPicture.Name = "TopPicture";
            this.TopPicture.Size = new System.Drawing.Size(830, 65);
            this.TopPicture.TabIndex = 0;
            this.TopPicture.TabStop = false;
            // 
            // TopPictureR
            // 
            this.TopPictureR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopPictureR.Location = new System.Drawing.Point(0, 0);
            this.TopPictureR.Name = "TopPictureR";
            this.TopPictureR.Size = new System.Drawing.Size(1021, 65);
            this.TopPictureR.TabIndex = 1;
            this.TopPictureR.TabStop = false;
            // 
            // msMenu
            // 
            this.msMenu.Location = new System.Drawing.Point(0, 0);
            this.msMenu.Name = "msMenu";
            this.msMenu.Size = new System.Drawing.Size(1021, 24);
            this.msMenu.TabIndex = 11;
            this.msMenu.Text = "menuStrip1";
            // 
            // Parent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 654);
            this.Controls.Add(this.ToplblName);
            this.Controls.Add(this.ShowTerminalPanel);
            this.Controls.Add(this.ShowTreePanel);
            this.Controls.Add(this.TopPanel);
            this.Controls.Add(this.msMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "Parent";
            this.Text = "SystemConfForm";
            this.ShowTreePanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.TopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopPictureR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
