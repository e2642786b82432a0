/*
 * Holds part of the contact-output settings screen: disposal, two helpers that adjust stored
 * records for one terminal, a grid input check and the designer layout. When m_DispContact is 0 or
 * 1 and the matching usage setting in dbTerminalDataList is not "4", each helper reads the
 * terminal's records from SQLite and changes a contact-output value of 1 to 2 in memory.
 * Pre-change clones and changed records go into caller-supplied lists, and no database write
 * happens here. The input check scans the grid's data rows for a time selection of "0".
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// 連動出力設定画面表示クラス
    /// </summary>
    public partial class ListContactOutput :ChildDisplay
    {
        #region Dispose
        /// <summary>
        /// Disposeメソッド
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when Dispose is called explicitly (disposing is true),
            // while the base call below runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// 自動開錠情報の連動出力関連項目を更新します
        /// </summary>
        /// <param name="SqlConn">SQLConnection</param>
        /// <param name="term">対象の端末データ</param>
        /// <param name="dbTerminalDataList">端末設定情報リスト</param>
        /// <param name="updateAutomaticOpenContactOutputList">登録対象リスト</param>
        /// <param name="oldAutomaticOpenContactOutputList">変更前情報保存リスト</param>
        private void AutomaticOpenRelationUpdate(
            SQLiteConnection SqlConn,
            M_TERM term,
            List<DBTerminalData> dbTerminalDataList,
            ref List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT> updateAutomaticOpenContactOutputList, 
            ref List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT> oldAutomaticOpenContactOutputList)
        {
            //対象の自動開錠出力情報を取得する
            var automaticOpenContactOutputlist = SqlConn.SelectFetchToNewInstances<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>(
                    "OPEN_TERM_ID = @termId", null, null, new SQLiteParameter("@termId", term.TERM_ID));
            // When the terminal has no auto-unlock output records, both caller lists are left
            // exactly as passed in.
            if (!automaticOpenContactOutputlist.Any())
            {
                return;
            }
            //条件、事前条件を満たしたら領域を編集する
            foreach (var automaticOpenContactOutput in automaticOpenContactOutputlist)
            {
                // The clone is taken before the switch can change the record, so the old list
                // keeps the values as fetched.
                var oldAutomaticOpenContactOutput = automaticOpenContactOutput.Clone();
                bool isUpdateTarget = false;

                // Only 0 and 1 select an output, and any other value leaves every record
                // unchanged. LINQ First throws InvalidOperationException if the usage key is
                // missing from dbTerminalDataList.
                switch (m_DispContact)
                {
                case 0:
                    // A usage of "4" on output 1 keeps CONTACT_OUTPUT1 as it is. Otherwise a value
                    // of 1 becomes 2, while 0 or 2 stays unchanged.
                    if (dbTerminalDataList.First(x => x.Keyname == "CU_CONTACT_OUTPUT_1_USAGE_VER3").Value != "4")
                    {
                        if (automaticOpenContactOutput.CONTACT_OUTPUT1 == 1)
                        {
                            automaticOpenContactOutput.CONTACT_OUTPUT1 = 2;
                            isUpdateTarget = true;
                        }
                    }
                    break;
                case 1:
                    if (dbTerminalDataList.First(x => x.Keyname == "CU_CONTACT_OUTPUT_2_USAGE_VER3").Value != "4")
                    {
                        if (automaticOpenContactOutput.CONTACT_OUTPUT2 == 1)
                        {
                            automaticOpenContactOutput.CONTACT_OUTPUT2 = 2;
                            isUpdateTarget = true;
                        }
                    }
                    break;
                default:
                    break;
                }

                // Every changed record adds its pre-change clone to the old list. It enters the
                // update list only if either output still equals 1 after the change. Example: with
                // case 0, OUTPUT1=1 and OUTPUT2=1 become 2 and 1, so the record is added. With
                // OUTPUT2=0 only the old copy is recorded.
                if (isUpdateTarget)
                {
                    //変更前情報を列挙する
                    oldAutomaticOpenContactOutputList.Add(oldAutomaticOpenContactOutput);

                    //更新対象の情報を列挙する
                    if (
                        automaticOpenContactOutput.CONTACT_OUTPUT1 == 1 ||
                        automaticOpenContactOutput.CONTACT_OUTPUT2 == 1)
                    {
                        updateAutomaticOpenContactOutputList.Add(automaticOpenContactOutput);
                    }
                }

            }
        }
        /// <summary>
        /// カードデータの連動出力関連項目を更新します
        /// </summary>
        /// <param name="SqlConn">SQLConnection</param>
        /// <param name="term">対象の端末データ</param>
        /// <param name="dbTerminalDataList">端末設定情報リスト</param>
        /// <param name="updateCardList">更新対象のカードテーブルデータリスト</param>
        /// <param name="oldCardList">変更前カードテーブルデータリスト</param>
        private void CardRelationUpdate(
            SQLiteConnection SqlConn,
            M_TERM term,
            List<DBTerminalData> dbTerminalDataList,
            ref List<T_CARD> updateCardList,
            ref List<T_CARD> oldCardList)
        {
            //対象のカード情報を取得する
            var cardlist = SqlConn.SelectFetchToNewInstances<T_CARD>(
                    "TERM_ID = @termId", null, null, new SQLiteParameter("@termId", term.TERM_ID));
            // No cards for the terminal means no additions to either list.
            if (!cardlist.Any())
            {
                return;
            }
            //条件、事前条件を満たしたら領域を編集する
            foreach (var card in cardlist)
            {
                // Here every changed card goes into both lists. The clone at 140 must precede the
                // assignment at 141, or the old list would hold the new value.
                switch (m_DispContact)
                {
                case 0:
                    if (dbTerminalDataList.First(x => x.Keyname == "CU_CONTACT_OUTPUT_1_USAGE_VER3").Value != "4")
                    {
                        if (card.CONTACT_OUTPUT1 == 1)
                        {
                            oldCardList.Add(card.Clone());
                            card.CONTACT_OUTPUT1 = 2;
                            updateCardList.Add(card);
                        }
                    }
                    break;
                case 1:
                    if (dbTerminalDataList.First(x => x.Keyname == "CU_CONTACT_OUTPUT_2_USAGE_VER3").Value != "4")
                    {
                        if (card.CONTACT_OUTPUT2 == 1)
                        {
                            oldCardList.Add(card.Clone());
                            card.CONTACT_OUTPUT2 = 2;
                            updateCardList.Add(card);
                        }
                    }
                    break;
                default:
                    break;
                }
            }
        }

        /// <summary>
        /// 画面情報入力チェック（時刻入力規制あり）
        /// </summary>
        /// <returns></returns>
        public bool CheckConditionZeroManual()
        {
            // Stays false unless every display condition holds and a row with "0" is found.
            bool result = false;
            try
            {
                //連動出力画面では、IX-MVに移行のみ必須入力となる項目を入力している場合
                if (MainDataList.SystemData.IxStationExist
                    && MainDataList.SystemData.NewIxStationExist
                    && gdBase.Cols.Contains("CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL")
                    && gdBase.Cols["CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL"].Visible)
                {
                    // Row scanning starts after the fixed and frozen rows, so header rows are
                    // never checked. The first "0" ends the loop with true. With no data rows the
                    // result stays false.
                    string value = string.Empty;
                    //グリッドの行数分繰り返し値が"0"の行がある場合は、チェック結果にtrueを返す。
                    for (int r = gdBase.Rows.Fixed + gdBase.Rows.Frozen; r < gdBase.Rows.Count; r++)
                    {
                        value = gdBase.GetData(r, "CU_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL").TryParseString();
                        if ("0" == value)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception )
            {
                // Any exception from the grid or data access reaches the caller unchanged.
                throw;
            }
            // True means at least one data row has "0" in the output-1 time-selection column while
            // that column is shown.
            return result;
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListContactOutput));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlu" +
    "e;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style" +
    ":\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(496, 396);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(418, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 7;
            this.lblInputRequired.Text = "label1";
            // 
            // ListContactOutput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(496, 396);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListContactOutput";
            this.Text = "ListContactOutput";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion
    }
}
