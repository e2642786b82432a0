using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using System;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// Typingした文字でGrid内を検索
    /// </summary>
    /// <remarks>
    /// ダイアログを前面に表示したまま、GridControlで一致した
    /// </remarks>
    public partial class GridSearchBox : SizableDialogDisplay
    {
        // 検索対象のGrid
        private readonly NorveviaC1FlexGridBase _grid;
        // 検索済みか
        private bool isExist = false;
        // 検索対象のGridの開始行
        private int startRowIndex = 0;
        // 検索対象のGridの開始列
        private int startColIndex = 0;
        //先頭から検索したか
        private bool isFirstSearch = false;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="grid">検索対象のGrid</param>
        /// <param name="search">検索文字</param>
        public GridSearchBox(NorveviaC1FlexGridBase grid, string search = null)
        {
            try
            {
                InitializeComponent();

                this.InitializeFontAndLabelText();

                // 画面タイトル
                this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("DLG_SEARCH_TITLE") + "]";

                this.InitializeControlsLabel();

                this.btnDLG_SEARCH_SEARCH.Click += new System.EventHandler(this.btnOk_Click);
                this.btnDLG_SEARCH_CLOSE.Click += new System.EventHandler(this.btnCancel_Click);

                this._grid = grid;

                this.txtlDLG_SEARCH_TEXT.Text = search ?? string.Empty;
            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
                throw;
            }
        }

        /// <summary>
        /// 画面パーツの初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel();
        }

        #region ■ イベント処理関連 ■

        /// <summary>
        /// OKボタン クリック
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // '先頭から検索する場合
            if (this._grid.Row == this._grid.Rows.Fixed
             && this._grid.Col == 0)
            {
                //先頭から検索を行う
                this.isFirstSearch = true;
            }

            //'開始行位置を決める
            this.startRowIndex = this._grid.Row;

            //'開始列位置を決める
            this.startColIndex = (this.isExist) ? this._grid.Col + 1 : this._grid.Col;

            // 検索文字がマッチしたら、カレントセルを検索文字がマッチした位置に移動する。

            QuaviLin.Controls.NorveviaC1FlexGridBase.SearchOption option = new QuaviLin.Controls.NorveviaC1FlexGridBase.SearchOption();

            // 除外カラムの設定（パスワード）
            for (var i = 0; i < this._grid.Cols.Count; i++)
            {
                if (MainDataList.InputStyle.TryGetValue(this._grid.Cols[i].Name, out InputStyleList inputStyle))
                {
                    if (inputStyle.IsPassword)
                    {
                        option.ExcludeColIndexList.Add(i);
                    }
                }
            }

            if (this._grid.SearchNext(
                out C1.Win.C1FlexGrid.CellRange range,
                this.txtlDLG_SEARCH_TEXT.Text ?? string.Empty,
                option,
                this.startRowIndex,
                this.startColIndex))
            {
                // 見つかった場合

                // 見つかったフラグ
                this.isExist = true;

                this._grid.Col = range.LeftCol;
                this._grid.Row = range.TopRow;
                this._grid.LeftCol = range.LeftCol;
                this._grid.TopRow = range.TopRow;
            }
            else
            {
                // 見つからなかった場合

                //未発見で初回の場合
                if (!this.isExist && this.isFirstSearch)
                {
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_SEARCH_NOT_FOUND"));
                    return;
                }

                //確認メッセージでOKを押下
                if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_SEARCH_FROM_BEGINNING")) == DialogResult.OK)
                {
                    // 先頭から再検索
                    this._grid.Col = 0;
                    this._grid.Row = this._grid.Rows.Fixed;
                    this.isExist = false;
                    this.isFirstSearch = false;
                    this.btnDLG_SEARCH_SEARCH.PerformClick();
                }
            }
        }

        /// <summary>
        /// Closeボタン押下
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
