/*
 * Base class for child displays that sit inside a parent form. Subclasses override DataLoad,
 * DoSave and the before/after save message hooks. The owner can take over search and save work
 * through the FilterStart and SaveStart delegate properties. The protected helpers pass through to
 * FormUtil, and _IxgGridDisplaySwitching runs a reload inside the parent's display-change message
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows.Forms;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;

namespace SupportTool.Ixg.Displays
{
    public class IxgChildDisplayBase : ChildDisplay
    {
        public IReadOnlyList<IxgSelectPanelPartsBase> SelectPanelPartsList { get; protected set; }

        // 検索処理、保存処理を親に代行してもらう
        public delegate void FilterStartDelegate(IxgChildDisplayBase sender, Action action);

        /// <summary>
        /// Auto-property with no initial value, so it stays null until the owner assigns a handler.
        /// </summary>
        public FilterStartDelegate FilterStart { get; set; }

        public delegate void SaveStartDelegate(IxgChildDisplayBase sender, Action action);

        public SaveStartDelegate SaveStart { get; set; }

        /// <summary>
        /// データロード
        /// </summary>
        public virtual void DataLoad(SQLiteConnection sqlConn)
        { }

        /// <summary>
        /// データ保存
        /// </summary>
        public virtual bool DoSave(SQLiteConnection sqlConn, ref string errMsg) => throw new NotSupportedException();

        /// <summary>
        /// 保存前のポップアップメッセージ表示
        /// true  => 保存処理を実行する
        /// false => 保存処理を中止する
        /// </summary>
        public virtual bool DisplayMessageSaveBefore() => true;

        /// <summary>
        /// 保存終了後にポップアップメッセージを表示する。
        /// </summary>
        public virtual void DisplayMessageSaveAfter()
        {
        }

        // ガイド表示を閉じる
        protected void _GuideHelpClose() => FormUtil.GuideHelpClose();

        /// <summary>
        /// Forwards every argument unchanged to FormUtil and returns its result, so subclasses can
        /// open the shared selector dialog through the base class.
        /// </summary>
        protected object _GenericSelectorDialogShow(
            string[] dialogTitles,
            IDictionary<object, string> keyValues,
            object selectedKey,
            GenericSelectorButtonDialog.SelectConfirmDelegate selectConfirmHandler) =>
            FormUtil.GenericSelectorDialogShow(dialogTitles, keyValues, selectedKey, selectConfirmHandler);

        protected delegate void _IxgReloadHandler(DbConnection dbConnection);

        protected void _IxgGridDisplaySwitching(SQLiteConnection sqlConn, _IxgReloadHandler reloadHandler)
        {
            // The cast throws if the hosting form is not a SupportTool.Displays.Parent.
            var parentForm = (SupportTool.Displays.Parent)ParentForm;

            // If the parent refuses the change, no message is shown and nothing is reloaded.
            if (!parentForm.PrepareChgDsp(sqlConn)) return;

            parentForm.CreateDispChangeMessage();

            // The SQLite connection is handed to the handler as the DbConnection it expects,
            // between the start and end of the parent's change message.
            reloadHandler(sqlConn);

            parentForm.EndDispChangeMessage();
        }
    }
}
