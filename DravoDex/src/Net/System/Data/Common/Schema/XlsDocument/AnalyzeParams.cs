namespace DravoDex.Net.System.Data.Common.Schema.XlsDocument
{
    /// <summary>
    /// 解析用パラメータ
    /// </summary>
    public class AnalyzeParams
    {
        /// <summary>
        /// バージョンを取得するシート名
        /// </summary>
        public string VersionSheetName { get; set; }

        /// <summary>
        /// バージョンを取得する列名
        /// </summary>
        public string VersionCell { get; set; }

        /// <summary>
        /// 最終更新番号を取得するシート名
        /// </summary>
        public string LastUpdateNoSheetName { get; set; }

        /// <summary>
        /// 最終更新番号を取得する列名
        /// </summary>
        public string LastUpdateNoColumn { get; set; }

        /// <summary>
        /// シート種別判定用のセル情報
        /// </summary>
        public string MagicHeaderCell { get; set; }

        /// <summary>
        /// シート種別判定用のセル情報
        /// </summary>
        public string MagicHeaderValue { get; set; }

        /// <summary>
        /// シート種別判定用のセル情報
        /// </summary>
        public string DomainsMagicHeaderCell { get; set; }

        /// <summary>
        /// シート種別判定用のセル情報
        /// </summary>
        public string DomainsMagicHeaderValue { get; set; }

        /// <summary>
        /// ドメイン参照プレフィクス
        /// </summary>
        public string DomainAliasPrefix { get; set; }

        /// <summary>
        /// ユーザー定義型プレフィクス
        /// </summary>
        public string DomainUserTypePrefix { get; set; }

        /// <summary>
        /// テーブル名(英)が記載されているセルの位置
        /// </summary>
        public string TableNameEnCell { get; set; }

        /// <summary>
        /// テーブル名(日本語)が記載されているセルの位置
        /// </summary>
        public string TableNameJpCell { get; set; }

        /// <summary>
        /// テーブル名(英)につけるビュープレフィクス
        /// </summary>
        public string TableNameViewPrefix { get; set; }

        /// <summary>
        /// テーブルの表領域に記載されているセルの位置
        /// </summary>
        public string TableSpaceCell { get; set; }

        /// <summary>
        /// テーブル定義開始行
        /// </summary>
        public int FieldStartRow { get; set; }

        /// <summary>
        /// テーブル定義途中の空白行を検出するスキップ行数
        /// </summary>
        public int FieldSkipBreakRow { get; set; }

        /// <summary>
        /// フィールド名(英)の列
        /// </summary>
        public string FieldNameEnColumn { get; set; }

        /// <summary>
        /// フィールド名(日本語)の列
        /// </summary>
        public string FieldNameJpColumn { get; set; }

        /// <summary>
        /// フィールドのデータ型の列
        /// </summary>
        public string FieldTypeColumn { get; set; }

        /// <summary>
        /// フィールドサイズの列
        /// </summary>
        public string FieldSizeColumn { get; set; }

        /// <summary>
        /// フィールドの非NULL制約情報の列
        /// </summary>
        public string FieldNullColumn { get; set; }

        /// <summary>
        /// フィールドのPK制約情報の列
        /// </summary>
        public string FieldPKeyColumn { get; set; }

        /// <summary>
        /// フィールドの関連付け情報の列１
        /// </summary>
        public string FieldKey1Column { get; set; }

        /// <summary>
        /// フィールドの関連付け情報の列２
        /// </summary>
        public string FieldKey2Column { get; set; }

        /// <summary>
        /// フィールドの関連付け情報の列３
        /// </summary>
        public string FieldKey3Column { get; set; }

        /// <summary>
        /// フィールドの関連付け情報の列４
        /// </summary>
        public string FieldKey4Column { get; set; }

        /// <summary>
        /// フィールドの関連付け情報の列５
        /// </summary>
        public string FieldKey5Column { get; set; }

        /// <summary>
        /// フィールドのインデックス名のプレフィクス
        /// </summary>
        public string IndexUniquePrefix { get; set; }

        /// <summary>
        /// インデックスの設定テーブルの数
        /// </summary>
        public int IndexNum { get; set; }

        /// <summary>
        /// インデックスの定義テーブルのインデックス区分の行の行
        /// </summary>
        public int IndexTypeRow { get; set; }

        /// <summary>
        /// フィールドの初期値の列
        /// </summary>
        public string FieldInitValColumn { get; set; }

        /// <summary>
        /// フィールドの値域の列
        /// </summary>
        public string FieldValueRangeColumn { get; set; }

        /// <summary>
        /// フィールドのコメントの列
        /// </summary>
        public string FieldCommentColumn { get; set; }

        /// <summary>
        /// コメントの判定に使用する列
        /// </summary>
        public string SPL_DudgeColumn { get; set; }

        /// <summary>
        /// コメントの判定に使用する値
        /// </summary>
        public string SPL_DudgeValue { get; set; }

        /// <summary>
        /// This is the column holding the value of a row judged as SPL.
        /// </summary>
        public string SPL_ValueColumn { get; set; }

        /// <summary>
        /// nhibernateオブジェクトの生成SQLの判定に使用する列
        /// </summary>
        public string SQL_DudgeColumn { get; set; }

        /// <summary>
        /// nhibernateオブジェクトの生成SQLの判定に使用する値
        /// </summary>
        public string SQL_DudgeValue { get; set; }

        /// <summary>
        /// nhibernate
        /// </summary>
        public string SQL_ValueColumn { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AnalyzeParams()
        {
            // These defaults are cell addresses and sheet names in the design-workbook layout;
            // they must match the template being parsed.
            VersionSheetName = "表紙";
            VersionCell = "I19";
            LastUpdateNoSheetName = "修正履歴";
            LastUpdateNoColumn = "A";
            MagicHeaderCell = "B1";
            MagicHeaderValue = "Table/View Design Sheet";
            DomainsMagicHeaderCell = "B1";
            DomainsMagicHeaderValue = "Domain Design Sheet";
            DomainAliasPrefix = "X";
            DomainUserTypePrefix = "Z";
            TableNameEnCell = "D7";
            TableNameJpCell = "D8";
            TableNameViewPrefix = "V_";
            TableSpaceCell = "M8";
            // Rows are 1-based sheet row numbers. Field rows start at 14, just below the index
            // header at row 13.
            FieldStartRow = 14;
            // This is the number of blank rows to skip before the field list counts as ended.
            FieldSkipBreakRow = 10;
            SPL_DudgeColumn = "B";
            SPL_DudgeValue = "SPL";
            SPL_ValueColumn = "C";
            SQL_DudgeColumn = "B";
            SQL_DudgeValue = "SQL";
            SQL_ValueColumn = "C";
            FieldNameEnColumn = "C";
            FieldNameJpColumn = "D";
            FieldTypeColumn = "E";
            FieldSizeColumn = "F";
            FieldNullColumn = "G";
            FieldPKeyColumn = "H";
            FieldKey1Column = "I";
            FieldKey2Column = "J";
            FieldKey3Column = "K";
            FieldKey4Column = "L";
            FieldKey5Column = "M";
            IndexUniquePrefix = "U-";
            IndexNum = 5;
            IndexTypeRow = 13;
            FieldInitValColumn = "P";
            FieldValueRangeColumn = "Q";
            FieldCommentColumn = "T";
        }
    }
}
