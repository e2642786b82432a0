using System.Xml;
using System.Windows.Forms;
using System.IO;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using C1.Win.C1FlexGrid;
using QuaviLin;
using QuaviLin.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Sql;

using SupportTool.Commons;

namespace SupportTool.Commons
{
    ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 言語切替共通クラス
    /// </summary>
    ////////////////////////////////////////////////////////////////////////
    public static partial class LanguageCommon
    {
        /// <summary>
        /// 言語詳細
        /// </summary>
        public class LanguageDetail
        {
            /// <summary>言語番号（IxgConsts.ELanguage の数値）</summary>
            public string No { get; }
            /// <summary>言語略称（文言ファイル名・メニューキーに使用）</summary>
            public string CodeShort { get; }
            /// <summary>既定フォント名</summary>
            public string FontName { get; }
            /// <summary>ふりがなを使うか</summary>
            public bool HasPhonetic { get; }

            public LanguageDetail(string no, string codeShort, string fontName, bool hasPhonetic)
            {
                No = no;
                CodeShort = codeShort;
                FontName = fontName;
                HasPhonetic = hasPhonetic;
            }
        }

        /// <summary>
        /// 言語番号→言語詳細
        /// </summary>
        public static IReadOnlyDictionary<string, LanguageDetail> LanguageDetailDic { get; } = IxgConsts.LanguageDic.ToDictionary(
            x => ((int)x.Key).ToString(),
            x => new LanguageDetail(((int)x.Key).ToString(), x.Value.Abbreviation, x.Key == IxgConsts.ELanguage.Japanese ? "Meiryo UI" : "Microsoft Sans Serif", x.Value.NeedKana));

        /// <summary>
        /// 表示言語（言語番号）
        /// </summary>
        public static string g_DisplayLanguage = string.Empty;

        /// <summary>
        /// 表示言語
        /// </summary>
        public static IxgConsts.ELanguage Ixg_DisplayLanguage => LanguageUtil.StringToEnum(g_DisplayLanguage);

        /// <summary>
        /// 表示言語（g_DisplayLanguage）の文言ファイルを読み込む
        /// </summary>
        public static void ChangeLanguage()
        {
            LanguageDetail detail = LanguageDetailDic[g_DisplayLanguage];
            SSCommon.g_FileDetailCaptionList = "\\DetailCaption_" + detail.CodeShort + ".xml";
            SSCommon.g_FileDialogCaptionList = "\\DialogCaption_" + detail.CodeShort + ".xml";
            SSCommon.g_FileConfigCaptionList = "\\ConfigCaption_" + detail.CodeShort + ".xml";
            SSCommon.g_FileHeaderCaptionList = "\\ListHeaderCaption_" + detail.CodeShort + ".xml";
            SSCommon.g_DefaultFont = detail.FontName;

            GetDetailXML();
            GetDialogXML();
            GetConfigMemberXML();
            ListHeaderData.LoadFromFile();
            ListHeaderStyle.LoadFromFile();
        }

        /// <summary>
        /// 言語変更を設定とDBに反映する
        /// </summary>
        public static void LanguageChangeSetting(SQLiteConnection conn, string lang)
        {
            MainDataList.SupportData.Language = lang;
            LanguageChange_TermSetting(conn, lang);
        }

        /// <summary>
        /// DBの各端末の言語（BI_LANGUAGE）を表示言語にする
        /// </summary>
        public static void LanguageChange_TermSetting(SQLiteConnection conn, string lang)
        {
            foreach (string termNo in SQLCommon.TermTablesGet(conn).ToList())
            {
                using (var cmd = new SQLiteCommand("UPDATE Tbl" + termNo + " SET VALUE = @Value WHERE KEYNAME = 'BI_LANGUAGE'", conn))
                {
                    cmd.Parameters.AddWithValue("@Value", lang);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// [メソッド名]詳細設定XMLから詳細設定情報を取得
        /// </summary>
        /// <remarks></remarks>
        private static void GetDetailXML()
        {
            int i = 0;
            try
            {
                // _DETAIL.XMLファイルのパスを取得
                string sSuginsoPath = SSCommon.g_ApplicationPath + "\\Config" + SSCommon.g_FileDetailCaptionList;
                // _DETAIL.XMLファイルの存在チェック
                if (!File.Exists(sSuginsoPath))
                {
                    // The check is made before the file is opened, so a missing caption file is
                    // reported with its full path in FileName. The path is always taken from the
                    // application start-up folder, never from the current directory.
                    throw new FileNotFoundException("Detail", sSuginsoPath);
                }
                // ファイル読み込み
                using (StreamReader sr = new StreamReader(sSuginsoPath, SSCommon.g_FileFormatEncoding))
                using (XmlReader r = XmlReader.Create(sr))
                {
                    // Both values are overwritten for every matching DETAIL element before they
                    // are used, so nothing carries over from the previous element, apart from the
                    // missing-attribute cases noted below.
                    string sStrName = string.Empty;
                    string sStrText = string.Empty;

                    // Read returns false at end of file. Malformed XML throws an XmlException
                    // partway through, after earlier captions have already been stored. The
                    // exception leaves through the rethrow below, and the already-stored values
                    // are not undone.
                    while (r.Read())
                    {
                        i += 1;
                        // MoveToContent skips the XML declaration, whitespace, comments and
                        // processing instructions, and stops on the next element, text or end tag.
                        // The DETAIL test below therefore sees real content nodes rather than
                        // formatting between them.
                        r.MoveToContent();
                        // Only start tags named DETAIL that carry at least one attribute are
                        // handled. End tags, text and DETAIL elements without attributes are
                        // skipped. LocalName ignores any namespace prefix, and the name match is
                        // case-sensitive.
                        if (r.LocalName == "DETAIL" && r.NodeType == XmlNodeType.Element && r.HasAttributes) 
                        {
                            //属性読み込み（KEYNAME）
                            r.MoveToAttribute("KEYNAME");
                            // If KEYNAME is missing, MoveToAttribute returns false and leaves the
                            // reader on the element. The Value of an element node is empty, so the
                            // caption is then dispatched under an empty name.
                            sStrName = r.Value;
                            //属性読み込み（TEXT）
                            r.MoveToAttribute("TEXT");
                            // If TEXT is missing, the reader stays on the KEYNAME attribute, so
                            // sStrText receives the key name itself instead of a caption. Every
                            // comparison below is ordinal and case-sensitive, and the first match
                            // wins. If the same KEYNAME appears twice in the file, a named field
                            // simply takes the later TEXT.
                            sStrText = r.Value;
                            //[目的] ハッシュキー重複エラー回避    2017-06-16
                            if (sStrName == "DTL_CMN_LBL_NODE_NO") SSConstLanguage.LanguageData.DtlCommonLblTermNo = sStrText;             //0 [共通] [CMN-LBL-010] [端末No]
                            else if (sStrName == "DTL_CMN_LBL_DEVICE_NAME") SSConstLanguage.LanguageData.DtlCommonLblTermName = sStrText;   //1 [共通] [CMN-LBL-020] [端末名]
                            else if (sStrName == "DTL_CMN_LBL_LOCATION") SSConstLanguage.LanguageData.DtlCommonLblLocation = sStrText;      //2 [共通] [CMN-LBL-030] [設置場所]
                            else if (sStrName == "DTL_CMN_LBL_CHANGE_TERM") SSConstLanguage.LanguageData.DtlCommonLblChangeTerm = sStrText;  //3 [共通] [CMN-LBL-040] [切替対象端末名]
                            else if (sStrName == "DTL_CMN_LBL_CHANGE_MODEL") SSConstLanguage.LanguageData.DtlCommonLblChangeModel = sStrText;  //3 [共通] [CMN-LBL-050] [切替対象機種]
                            else if (sStrName == "DTL_CMN_LBL_CHANGE_NODE_NO") SSConstLanguage.LanguageData.DtlCommonLbllChangeTermNo = sStrText; //3 [共通] [CMN-LBL-060] [切替対象端末No]
                            else if (sStrName == "DTL_CMN_BTN_PREV_TERM") SSConstLanguage.LanguageData.DtlCommonBtnPrevTerm = sStrText;       //4 [共通] [CMN-BTN-010] [前端末へ]
                            else if (sStrName == "DTL_CMN_BTN_CHANGE_TERM") SSConstLanguage.LanguageData.DtlCommonBtnChangeTerm = sStrText;   //5 [共通] [CMN-BTN-020] [切替対象設定]
                            else if (sStrName == "DTL_CMN_BTN_NEXT_TERM") SSConstLanguage.LanguageData.DtlCommonBtnNextTerm = sStrText;       //6 [共通] [CMN-BTN-030] [次端末へ]
                            else if (sStrName == "DTL_CMN_LBL_COPY_INPUT_ITEM") SSConstLanguage.LanguageData.DtlCommonLblCopyInputItem = sStrText;                //7 [共通] [CMN-LBL-070] [転写項目]
                            else if (sStrName == "DTL_CMN_RDO_SET_ALL_TERMS") SSConstLanguage.LanguageData.DtlCommonRdoSetAllTerms = sStrText;                   //9 [共通] [CMN-RDO-010] [すべての端末に設定する]
                            else if (sStrName == "DTL_CMN_RDO_SET_ALL_SAME_TERM_TYPE") SSConstLanguage.LanguageData.DtlCommonRdoSetAllSameTermType = sStrText;  //9 [共通] [CMN-RDO-020] [同じ機種の端末に設定する]
                            else if (sStrName == "DTL_CMN_LBL_COPY_ITEM") SSConstLanguage.LanguageData.DtlCommonLblCopyItem = sStrText;          //8 [共通] [CMN-LBL-080] [転写項目]
                            else if (sStrName == "DTL_CMN_LBL_COPY_ITEM_WITH_MARK") SSConstLanguage.LanguageData.DtlCommonLblCopyItemWithMark = sStrText; //8 [共通] [CMN-LBL-090] [転写項目]*
                            else if (sStrName == "DTL_CMN_BTN_COPY") SSConstLanguage.LanguageData.DtlCommonBtnCopy = sStrText;                 //10 [共通] [CMN-BTN-040] [項目転写]
                            else if (sStrName == "DTL_CMN_BTN_SEL_TERM") SSConstLanguage.LanguageData.DtlCommonBtnSelTerm = sStrText;          //11 [共通] [CMN-BTN-050] [転写対象の端末で選択]
                            else if (sStrName == "DTL_CMN_BTN_SEL_GROUP") SSConstLanguage.LanguageData.DtlCommonBtnSelGroup = sStrText;        //12 [共通] [CMN-BTN-060] [転写対象のグループNoで選択]
                            else if (sStrName == "DTL_CMN_LBL_HOUR") SSConstLanguage.LanguageData.DtlCommonLblHour = sStrText;                 //33 [共通] [CMN-LBL-090] [時]
                            else if (sStrName == "DTL_CMN_LBL_MINUTE") SSConstLanguage.LanguageData.DtlCommonLblMinute = sStrText;              //37 [共通] [CMN-LBL-100] [分]
                            else if (sStrName == "DTL_CMN_BTN_REFER") SSConstLanguage.LanguageData.DtlCommonBtnRefer = sStrText;               //62 [共通] [CMN-BTN-070] [参照...]
                            else if (sStrName == "DTL_CMN_BTN_UPLOAD") SSConstLanguage.LanguageData.DtlCommonBtnUpLoad = sStrText;             //63 [共通] [CMN-BTN-080] [アップロード]
                            else if (sStrName == "DTL_CMN_LBL_IPV4") SSConstLanguage.LanguageData.DtlCommonLblIPv4 = sStrText;                 //64 [共通] [CMN-LBL-110] [IPv4]
                            else if (sStrName == "DTL_CMN_LBL_IPV6") SSConstLanguage.LanguageData.DtlCommonLblIPv6 = sStrText;                 //65 [共通] [CMN-LBL-120] [IPv6]
                            else if (sStrName == "DTL_CMN_BTN_DOWNLOAD") SSConstLanguage.LanguageData.DtlCommonBtnDownLoad = sStrText;         //66 [共通] [CMN-BTN-090] [ダウンロード]
                            else if (sStrName == "DTL_CMN_RDO_USE_YES") SSConstLanguage.LanguageData.DtlCommonRdoUseYes = sStrText;            //100 [共通] [CMN-RDO-030] [する]
                            else if (sStrName == "DTL_CMN_RDO_USE_NO") SSConstLanguage.LanguageData.DtlCommonRdoUseNo = sStrText;              //101 [共通] [CMN-RDO-040] [しない]
                            else if (sStrName == "DTL_CMN_LBL_SEC") SSConstLanguage.LanguageData.DtlCommonLblSec = sStrText;                  //132 [共通] [CMN-LBL-130] [秒]
                            else if (sStrName == "DTL_CMN_LBL_PNL_NODE_NO") SSConstLanguage.LanguageData.DtlCommonLblPnlTermNo = sStrText;
                            else if (sStrName == "DTL_CMN_LBL_PNL_DEVICE_NAME") SSConstLanguage.LanguageData.DtlCommonLblPnlTermName = sStrText; //133 [CMN-LBL-020] [BTN-ML005]  試合対象端末一覧
                            else if (sStrName == "DTL_CMN_LBL_PNL_LOCATION") SSConstLanguage.LanguageData.DtlCommonLblPnlLocation = sStrText;  //134 [CMN-LBL-030] [BTN-ML006]  試合対象端末一覧
                            else if (sStrName == "DTL_CMN_LBL_PNL_MODEL") SSConstLanguage.LanguageData.DtlCommonLblPnlModel = sStrText;        //135 [CMN-LBL-040] [BTN-ML007]  試合対象端末一覧
                            else if (sStrName == "DTL_CMN_LBL_REQUIRED_MARK") SSConstLanguage.LanguageData.DtlCommonLblReqMark = sStrText;                                //必須項目の説明用
                            else if (sStrName == "DTL_CMN_LBL_CANCOPY_MARK") SSConstLanguage.LanguageData.DtlCommonLblCanCopyMark = sStrText;                             //可項目説明用
                            else if (sStrName == "DTL_CMN_LBL_REQUIRED_CANCOPY_MARK") SSConstLanguage.LanguageData.DtlCommonLblReqCanCopyMark = sStrText;                   //必須/可項目説明用
                            else if (sStrName == "DTL_CMN_LBL_CAUTION") SSConstLanguage.LanguageData.DtlCommonLblCaution = sStrText;                                       //注意書き
                            else if (sStrName == "DTL_CMN_TXT_WEEKLY") SSConstLanguage.LanguageData.DtlCommonTxtWeekly = sStrText;                                         //1806
                            else if (sStrName == "DTL_CMN_TXT_INDIVIDUAL") SSConstLanguage.LanguageData.DtlCommonTxtIndividual = sStrText;                                 //1807
                            else if (sStrName == "DTL_CMN_TXT_TODAY") SSConstLanguage.LanguageData.DtlCommonTxtToday = sStrText;                                           //1808
                            else if (sStrName == "DTL_CMN_TXT_INPUTMSG") SSConstLanguage.LanguageData.DtlCmnTxtInputmsg = sStrText;                                        //1809
                            else if (sStrName == "DTL_CMN_LBL_CUSTOM_NO") SSConstLanguage.LanguageData.DtlCmnLblCustomNo = sStrText;                                        //17030331-01 台数変更 LCD IX8010-A 対応    2017-03-16
                            else if (sStrName == "DTL_CMN_LBL_TITLE_MARK") SSConstLanguage.LanguageData.DtlCmnLblTitleMark = sStrText;                                      //2017-10-10
                            else if (sStrName == "DTL_CMN_RDO_LOCK") SSConstLanguage.LanguageData.DtlCmnRdoLock = sStrText;                                                 //2018-09-28
                            else if (sStrName == "DTL_CMN_RDO_UNLOCK") SSConstLanguage.LanguageData.DtlCmnRdoUnlock = sStrText;                                             //2018-09-28
                            else if (sStrName == "DTL_CMN_LBL_OWN_RINGING") SSConstLanguage.LanguageData.DtlCmnLblOwnRinging = sStrText;                                    //2018-07-30
                            else if (sStrName == "DTL_CMN_LBL_SCHEDULE_MAX") SSConstLanguage.LanguageData.DtlCmnLblScheduleMax = sStrText;                                  //2018-08-20
                            else if (sStrName == "DTL_CMN_LBL_SCHEDULE_ADD") SSConstLanguage.LanguageData.DtlCmnLblScheduleAdd = sStrText;                                  //2018-08-20
                            else if (sStrName == "DTL_CMN_LBL_LINK") SSConstLanguage.LanguageData.DtlCmnLblLink = sStrText;                                                //2018-09-29
                            else if (sStrName == "DTL_CMN_LBL_ONLY_ONE_CONTACT_SETTING") SSConstLanguage.LanguageData.DtlCmnLblOnlyOneContactSetting = sStrText;            //2018-09-29

                            else if (sStrName == "BTN_PREVIEW") SSConstLanguage.LanguageData.DtlCommonBtnPreview = sStrText;                   //13 [共通] [CMN-BTN-100] [プレビュー]
                            
                            //共通メッセージ
                            else if (sStrName == "DTL_VALI_01") SSConstLanguage.LanguageData.DtlValidation_01 = sStrText;          //14 [共通] [CMN-VALI-001] [数値以外の入力を検知しました。]
                            else if (sStrName == "DTL_VALI_02") SSConstLanguage.LanguageData.DtlValidation_02 = sStrText;          //15 [共通] [CMN-VALI-002] [「{0}」は正しいIPアドレスではありません。]
                            else if (sStrName == "DTL_VALI_03") SSConstLanguage.LanguageData.DtlValidation_03 = sStrText;          //16 [共通] [CMN-VALI-003] [始端値が終端値を超えているか、始端値と終端値が等しいです。]
                            else if (sStrName == "DTL_VALI_04") SSConstLanguage.LanguageData.DtlValidation_04 = sStrText;          //17 [共通] [CMN-VALI-004] [{0}のコードと{1}のコードが等しいです。]
                            else if (sStrName == "DTL_VALI_05") SSConstLanguage.LanguageData.DtlValidation_05 = sStrText;          //18 [共通] [CMN-VALI-005] [{0}の値と{1}の値が等しいです。]
                            else if (sStrName == "DTL_VALI_06") SSConstLanguage.LanguageData.DtlValidation_06 = sStrText;          //19 [共通] [CMN-VALI-006] [日付が存在しません。再度、日付の入力をしてください。]
                            else if (sStrName == "DTL_VALI_07") SSConstLanguage.LanguageData.DtlValidation_07 = sStrText;          //20 [共通] [CMN-VALI-007] [時間が存在しません。再度、時間の入力をしてください。]
                            else if (sStrName == "DTL_VALI_08") SSConstLanguage.LanguageData.DtlValidation_08 = sStrText;          //21 [共通] [CMN-VALI-008] [0から{0}の数値の入力をしてください。]
                            else if (sStrName == "DTL_VALI_09") SSConstLanguage.LanguageData.DtlValidation_09 = sStrText;          //22 [共通] [CMN-VALI-009] [0から{0}までの数値の入力をしてください。]
                            else if (sStrName == "DTL_VALI_10") SSConstLanguage.LanguageData.DtlValidation_10 = sStrText;          //23 [共通] [CMN-VALI-010] [始端値の入力をしてください。]
                            else if (sStrName == "DTL_VALI_11") SSConstLanguage.LanguageData.DtlValidation_11 = sStrText;          //24 [共通] [CMN-VALI-011] [終端値の入力をしてください。]
                            else if (sStrName == "DTL_VALI_12") SSConstLanguage.LanguageData.DtlValidation_12 = sStrText;          //25 [共通] [CMN-VALI-012] [{0}値の入力をしてください。]
                            else if (sStrName == "DTL_VALI_13") SSConstLanguage.LanguageData.DtlValidation_13 = sStrText;          //26 [共通] [CMN-VALI-013] [1から{0}までの数値の入力をしてください。]
                            else if (sStrName == "DTL_VALI_14") SSConstLanguage.LanguageData.DtlValidation_14 = sStrText;          //27 [共通] [CMN-VALI-014] [8以上の文字数を入力してください。({0}/{1})]
                            else if (sStrName == "DTL_VALI_15") SSConstLanguage.LanguageData.DtlValidation_15 = sStrText;          //28 [移報器] [CMN-VALI-015] [端末名が文字数を超えました。端末名:{0}文字]
                            else if (sStrName == "DTL_VALI_16") SSConstLanguage.LanguageData.DtlValidation_16 = sStrText;          //29 [カメラ] [CMN-VALI-015] [端末名が文字数を超えました。端末名:{0}文字]
                            else if (sStrName == "DTL_VALI_17") SSConstLanguage.LanguageData.DtlValidation_17 = sStrText;          //30 [共通] [CMN-VALI-017] [端末名:{0}文字]
                            else if (sStrName == "DTL_VALI_18") SSConstLanguage.LanguageData.DtlValidation_18 = sStrText;          //31 [共通] [CMN-VALI-018] [設置場所が文字数を超えました。設置場所:{0}文字]
                            else if (sStrName == "DTL_VALI_19") SSConstLanguage.LanguageData.DtlValidation_19 = sStrText;          //32 [共通] [CMN-VALI-019] [左記を参照して全角文字以内で入力してください。]
                            else if (sStrName == "DTL_VALI_20") SSConstLanguage.LanguageData.DtlValidation_20 = sStrText;          //34 [共通] [CMN-VALI-020] [機器設置場所の拠点・部屋で入力してください。（文字数に制限はありません）]
                            else if (sStrName == "DTL_VALI_21") SSConstLanguage.LanguageData.DtlValidation_21 = sStrText;          //35 [共通] [CMN-VALI-021] [拠点、部屋]
                            else if (sStrName == "DTL_VALI_22") SSConstLanguage.LanguageData.DtlValidation_22 = sStrText;          //36 [共通] [CMN-VALI-022] [パス文字数全角 ({0}文字/8～{1}文字) ]
                            else if (sStrName == "DTL_VALI_23") SSConstLanguage.LanguageData.DtlValidation_23 = sStrText;          //38 [共通] [CMN-VALI-023] [他の番号と重複、または制御コードと重複の番号があります。入力した内容を確認してください。]
                            else if (sStrName == "DTL_VALI_24") SSConstLanguage.LanguageData.DtlValidation_24 = sStrText;          //39 [共通] [CMN-VALI-024] [指定した端末の機種は現在操作している機種と異なるため設定をコピーすることができません。]
                            else if (sStrName == "DTL_VALI_27") SSConstLanguage.LanguageData.DtlValidation_27 = sStrText;          //40 [共通] [CMN-VALI-027] [制御項目は重複して割り当てすることが出来ません。]
                            else if (sStrName == "DTL_VALI_28") SSConstLanguage.LanguageData.DtlValidation_28 = sStrText;          //41 [共通] [CMN-VALI-028] [制御コードは入力できません。]
                            else if (sStrName == "DTL_VALI_29") SSConstLanguage.LanguageData.DtlValidation_29 = sStrText;          //42 [共通] [CMN-VALI-029] [重複する項目があります。]
                            else if (sStrName == "DTL_VALI_30") SSConstLanguage.LanguageData.DtlValidation_30 = sStrText;          //43 [共通] [CMN-VALI-030] [グループ番号の入力内容が最大文字数を超えています。]
                            else if (sStrName == "DTL_VALI_31") SSConstLanguage.LanguageData.DtlValidation_31 = sStrText;          //44 [共通] [CMN-VALI-031] [グループ番号:{0}文字]
                            else if (sStrName == "DTL_VALI_32") SSConstLanguage.LanguageData.DtlValidation_32 = sStrText;          //45 [共通] [CMN-VALI-032] [グループ番号]
                            else if (sStrName == "DTL_VALI_33") SSConstLanguage.LanguageData.DtlValidation_33 = sStrText;          //46 [共通] [CMN-VALI-033] [左記を参照して設定するグループNoを入力してください]
                            else if (sStrName == "DTL_VALI_34") SSConstLanguage.LanguageData.DtlValidation_34 = sStrText;          //47 [共通] [CMN-VALI-034] [設定を変更中にエラーが発生しました。製品マニュアルを参照のうえ、対処をお願いします。]
                            else if (sStrName == "DTL_VALI_35") SSConstLanguage.LanguageData.DtlValidation_35 = sStrText;          //123 [共通] [CMN-VALI-035] [以下の文言がマニュアルに記載がないため、使用を控えてください。]
                            else if (sStrName == "DTL_VALI_GROUP_NO") SSConstLanguage.LanguageData.DtlValidationGroupNo = sStrText; //1935 [共通] [CMN-VALI-035] [グループNo入力]
                            //[基本情報]
                            else if (sStrName == "BI_LBL_USER_FURIGANA") SSConstLanguage.LanguageData.BiLblUserFurigana = sStrText;     //1[BI-LBL-105] [ふりがな]
                            else if (sStrName == "BI_LBL_IDPASS_ADMIN_ID") SSConstLanguage.LanguageData.BiLblIdPassAdminId = sStrText;            //26 [BI-LBL-160] [管理者用ID]
                            else if (sStrName == "BI_LBL_IDPASS_ADMINL_PASS") SSConstLanguage.LanguageData.BiLblIdPassAdminPass = sStrText;        //29 [BI-LBL-165] [管理者用パスワード]
                            else if (sStrName == "BI_LBL_IDPASS_GENERAL_ID") SSConstLanguage.LanguageData.BiLblIdPassGeneralId = sStrText;         //32 [BI-LBL-170] [一般ユーザー用ID]
                            else if (sStrName == "BI_LBL_IDPASS_GENERAL_PASS") SSConstLanguage.LanguageData.BiLblIdPassGeneralPass = sStrText;     //35 [BI-LBL-175] [一般ユーザー用パスワード]
                            else if (sStrName == "BI_LBL_IDPASS_ONVIF_ID") SSConstLanguage.LanguageData.BiLblIdPassOnvifId = sStrText;             //38 [BI-LBL-180] [ONVIFユーザー用ID]
                            else if (sStrName == "BI_LBL_IDPASS_ONVIF_PASS") SSConstLanguage.LanguageData.BiLblIdPassOnvifPass = sStrText;         //41 [BI-LBL-185] [ONVIFユーザー用パスワード]
                            else if (sStrName == "BI_LBL_IDPASS_RTSP_ID") SSConstLanguage.LanguageData.BiLblIdPassRtspId = sStrText;               //44 [BI-LBL-190] [RTSPユーザー用ID]
                            else if (sStrName == "BI_LBL_IDPASS_RTSP_PASS") SSConstLanguage.LanguageData.BiLblIdPassRtspPass = sStrText;           //47 [BI-LBL-195] [RTSPユーザー用パスワード]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_ADMIN") SSConstLanguage.LanguageData.BiLblIdPassWarningAdmin = sStrText;       //52 [BI-LBL-200] [管理者用IDもしくは管理用パスワードが未設定]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_USER") SSConstLanguage.LanguageData.BiLblIdPassWarningUser = sStrText;          //55 [BI-LBL-205] [一般ユーザー用IDもしくは一般ユーザー用パスワードが未設定]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_ONVIF") SSConstLanguage.LanguageData.BiLblIdPassWarningONVIF = sStrText;       //58 [BI-LBL-210] [ONVIFユーザー用IDもしくはONVIFユーザー用パスワードが未設定]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_RTSP") SSConstLanguage.LanguageData.BiLblIdPassWarningRTSP = sStrText;         //61 [BI-LBL-215] [RTSPユーザー用IDもしくはRTSPユーザー用パスワードが未設定]
                            else if (sStrName == "BI_LBL_IDPASS_WARNING") SSConstLanguage.LanguageData.BiLblIdPassWarning = sStrText;              //182 [BI-LBL-220] [以下のID/パスワードが未設定の場合には正しく動作しないことがあります。]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_DETAIL") SSConstLanguage.LanguageData.BiLblIdPassWarningDetail = sStrText;     //183 BI_LBL_IDPASS_WRN_DETAIL         [BI-LBL-225] [詳細]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_DETAIL_PASS_NO_DUPULICATION") SSConstLanguage.LanguageData.BiLblIdPassWarningDetailPASSNoDupulication = sStrText;     //1960                [BI-LBL-230] [ID/パスワードに同じ文字列が設定されています。]設定変更
                            else if (sStrName == "BI_LBL_IDPASS_WRN_ONVIF_NOT_SET") SSConstLanguage.LanguageData.BiLblIdPassWarningONVIFNotSet = sStrText;      //1595 BI_LBL_IDPASS_WRN_ONVIF_NOT_SET [BI-LBL-230] [ONVIFユーザー用IDもしくはONVIFユーザー用パスワードが未設定]
                            else if (sStrName == "BI_LBL_IDPASS_WRN_RTSP_NOT_SET") SSConstLanguage.LanguageData.BiLblIdPassWarningRTSPNotSet = sStrText;        //企画提示版記載のキー名 BI_LBL_IDPASS_WRN_RTSP_NOT_SET     [BI-LBL-230] [RTSPユーザー用IDもしくはRTSPユーザー用パスワードが未設定]

                            else if (sStrName == "BI_LBL_TIME_TIMEZONE") SSConstLanguage.LanguageData.BiLblTimeTimeZone = sStrText;     //63 [BI-LBL-605] [タイムゾーン]
                            else if (sStrName == "BI_LBL_TIME_TIMEZONE_TIME") SSConstLanguage.LanguageData.BiLblTimeTimeZoneTime = sStrText; //66 [BI-LBL-615] [{0}]
                            else if (sStrName == "BI_LBL_TIME_SUMMERTIME") SSConstLanguage.LanguageData.BiLblTimeSummerTime = sStrText;     //81 [BI-LBL-710] [サマータイム]
                            else if (sStrName == "BI_LBL_TIME_SUMMERTIME_NOTES") SSConstLanguage.LanguageData.BiLblTimeSummerTimeNotes = sStrText;     //83 [BI-LBL-720] [以下の場合、無効となります。]
                            else if (sStrName == "BI_LBL_TIME_SUMMERTIME_AUTO_ADJUST") SSConstLanguage.LanguageData.BiLblTimeSummerTimeAutoAdjust = sStrText;     //89 [BI-LBL-730] [（1）タイムゾーンが自動的に調整されます。]
                            else if (sStrName == "BI_LBL_TIME_SUMMERTIME_RDO_YES") SSConstLanguage.LanguageData.BiLblTimeSummerTimeRdoYes = sStrText;     //108 [BI-LBL-495] [する]
                            else if (sStrName == "BI_LBL_TIME_SUMMERTIME_RDO_NO") SSConstLanguage.LanguageData.BiLblTimeSummerTimeRdoNo = sStrText;     //111 [BI-LBL-500] [しない]
                            else if (sStrName == "BI_LBL_TIME_DATETIME_SETTING") SSConstLanguage.LanguageData.BiLblTimeDateTimeSetting = sStrText;     //112 [BI-LBL-740] [日時設定]
                            else if (sStrName == "BI_LBL_TIME_DATETIME_ATTENTION") SSConstLanguage.LanguageData.BiLblTimeDateTimeAttention = sStrText;     //114 [BI-LBL-745] [レジデンスの場合、入力した日時設定は「タイムゾーン」サマータイムのON/OFFの影響を受けません。]
                            else if (sStrName == "BI_LBL_TIME_DATETIME") SSConstLanguage.LanguageData.BiLblTimeDateTime = sStrText;     //117 [BI-LBL-750] [日時]
                            else if (sStrName == "BI_LBL_TIME_YEAR") SSConstLanguage.LanguageData.BiLblTimeYear = sStrText;     //124 [BI-LBL-755] [年]
                            else if (sStrName == "BI_LBL_TIME_MONTH") SSConstLanguage.LanguageData.BiLblTimeMonth = sStrText;     //125 [BI-LBL-760] [月]
                            else if (sStrName == "BI_LBL_TIME_DAY") SSConstLanguage.LanguageData.BiLblTimeDay = sStrText;     //126 [BI-LBL-765] [日]
                            else if (sStrName == "BI_LBL_TIME_HOUR") SSConstLanguage.LanguageData.BiLblTimeHour = sStrText;     //127 [BI-LBL-770] [時]
                            else if (sStrName == "BI_LBL_TIME_MINUTE") SSConstLanguage.LanguageData.BiLblTimeMinute = sStrText;     //128 [BI-LBL-775] [分]
                            else if (sStrName == "BI_LBL_TIME_SECOND") SSConstLanguage.LanguageData.BiLblTimeSecond = sStrText;     //129 [BI-LBL-780] [秒]
                            else if (sStrName == "BI_LBL_TIME_BTN_GET_TIME") SSConstLanguage.LanguageData.BiLblTimeBtnGetTime = sStrText;     //136 [BI-LBL-790] [機器時間取得]
                            else if (sStrName == "BI_LBL_TIME_BTN_REFLECT_TIME") SSConstLanguage.LanguageData.BiLblTimeBtnReflectTime = sStrText;     //137 [BI-LBL-795] [PC時間反映]
                            else if (sStrName == "BI_LBL_EXTSYSTEM_SETTING") SSConstLanguage.LanguageData.BiLblExtSystemSetting = sStrText;     //139 [BI-LBL-785] [現場機器接続時の外部機器制御動作]
                            else if (sStrName == "BI_LBL_EXTSYSTEM_SETTING_RDO_ENABLE") SSConstLanguage.LanguageData.BiLblExtSystemSettingRdoEnable = sStrText;     //145 [BI-LBL-515] [する]
                            else if (sStrName == "BI_LBL_EXTSYSTEM_SETTING_RDO_DISABLE") SSConstLanguage.LanguageData.BiLblExtSystemSettingRdoDisable = sStrText;     //148 [BI-LBL-520] [しない]

                            //基本情報
                            else if (sStrName == "NE_LBL_HOST_NAME") SSConstLanguage.LanguageData.NeLblHostName = sStrText;     //1 [NE-LBL-010] [ホスト名]
                            
                            else if (sStrName == "NE_LBL_IP_VERSION") SSConstLanguage.LanguageData.NeLblIpVersion = sStrText;     //21 [NE-LBL-015] [IPバージョン]
                            else if (sStrName == "NE_LBL_IP_ADDRESS_SETTING") SSConstLanguage.LanguageData.NeLblIpAddressSetting = sStrText;     //2 [NE-LBL-020] [IPアドレス設定]
                            
                            else if (sStrName == "NE_LBL_IP_RDO_IPV4") SSConstLanguage.LanguageData.NeLblIpRdo_IPv4 = sStrText;     //19 [NE-RDO-010] [IPv4]
                            else if (sStrName == "NE_LBL_IP_RDO_IPV6") SSConstLanguage.LanguageData.NeLblIpRdo_IPv6 = sStrText;     //22 [NE-RDO-020] [IPv6]
                            else if (sStrName == "NE_LBL_IP_IP4") SSConstLanguage.LanguageData.NeLblIpIp4 = sStrText;     //2 [NE-LBL-020] [IP4]
                            else if (sStrName == "NE_LBL_IP_IP4_ADDRESS") SSConstLanguage.LanguageData.NeLblIpIp4Address = sStrText;     //3 [NE-LBL-030] [IPアドレス]
                            else if (sStrName == "NE_LBL_IP_IP4_SUBNETMASK") SSConstLanguage.LanguageData.NeLblIpIp4Subnetmask = sStrText;     //4 [NE-LBL-040] [サブネットマスク]
                            else if (sStrName == "NE_LBL_IP_IP4_DEFAULT_GATEWAY") SSConstLanguage.LanguageData.NeLblIpIp4DefaultGateway = sStrText;     //5 [NE-LBL-050] [デフォルトゲートウェイ]
                            else if (sStrName == "NE_LBL_IP_IP6_ADDRESS") SSConstLanguage.LanguageData.NeLblIpIp6Address = sStrText;     //9 [NE-LBL-090] [IPアドレス]
                            else if (sStrName == "NE_LBL_IP_IP6_DEFAULTGATEWAY") SSConstLanguage.LanguageData.NeLblIpIp6DefaultGateway = sStrText;     //10 [NE-LBL-100] [デフォルトゲートウェイ]
                            else if (sStrName == "NE_LBL_IP_IP6") SSConstLanguage.LanguageData.NeLblIpIp6 = sStrText;     //8 [NE-LBL-080] [IP6]
                            else if (sStrName == "NE_LBL_IP_ADDRESS") SSConstLanguage.LanguageData.NeLblIpAddress = sStrText;     //6 [NE-LBL-060] [IPアドレス]
                            else if (sStrName == "NE_LBL_DNS_PRIMARY_SERVER_SETTING") SSConstLanguage.LanguageData.NeLblDnsPrimaryServerSetting = sStrText;     //13 [NE-LBL-110] [プライマリドメインネームサーバ設定]
                            else if (sStrName == "NE_LBL_DNS_SECONDARY_SERVER_SETTING") SSConstLanguage.LanguageData.NeLblDnsSecondaryServerSetting = sStrText;     //16 [NE-LBL-150] [セカンダリドメインネームサーバ設定]
                            else if (sStrName == "NE_LBL_SIP_SIGNALING_PORT") SSConstLanguage.LanguageData.NeLblSipSignalingPort = sStrText;     //25 [NE-LBL-155] [SIP用シグナリングポート設定]
                            else if (sStrName == "NE_LBL_SIP_USER_AGENT_NAME") SSConstLanguage.LanguageData.NeLblSipUserAgentName = sStrText;     //27 [NE-LBL-160] [ユーザーエージェント名]
                            else if (sStrName == "NE_LBL_SIP_USER_AGENT_NAME_RANGE") SSConstLanguage.LanguageData.NeLblSipUserAgentNameRange = sStrText;     //47 [NE-LBL-165] [（0から9~ a~Z,-と._の組み合わせ数で最大127文字以内で設定できます）]
                            else if (sStrName == "NE_LBL_SIP_SERVER_SETTING") SSConstLanguage.LanguageData.NeLblSipServerSetting = sStrText;     //34 [NE-LBL-170] [SIPサーバ設定]
                            else if (sStrName == "NE_LBL_SIP_PRIMARY_SERVER") SSConstLanguage.LanguageData.NeLblSipPrimaryServer = sStrText;     //38 [NE-LBL-180] [プライマリー]
                            else if (sStrName == "NE_LBL_SIP_SECONDARY_SERVER") SSConstLanguage.LanguageData.NeLblSipSecondaryServer = sStrText;     //40 [NE-LBL-190] [セカンダリー]
                            else if (sStrName == "NE_LBL_SIP_TERTIARY_SERVER") SSConstLanguage.LanguageData.NeLblSipTertiaryServer = sStrText;     //42 [NE-LBL-200] [ターシャリー]
                            else if (sStrName == "NE_LBL_SIP_USER_ID") SSConstLanguage.LanguageData.NeLblSipUserId = sStrText;     //54 [NE-LBL-210] [ユーザーID]
                            else if (sStrName == "NE_LBL_SIP_USER_PASSWORD") SSConstLanguage.LanguageData.NeLblSipUserPass = sStrText;     //56 [NE-LBL-220] [ユーザーパスワード]
                            else if (sStrName == "NE_LBL_SIP_USER_ID_PASS_RANGE") SSConstLanguage.LanguageData.NeLblSipUserIdPassRange = sStrText;     //90 [NE-LBL-225] [（プライマリー～ターシャリーに入力したユーザーIDとパスワード）]
                            else if (sStrName == "NE_LBL_SIP_IPV4_ADDRESS") SSConstLanguage.LanguageData.NeLblSipIpv4Address = sStrText;     //59 [NE-LBL-230] [SIPサーバIPv4アドレス]
                            else if (sStrName == "NE_LBL_SIP_IPV6_ADDRESS") SSConstLanguage.LanguageData.NeLblSipIpv6Address = sStrText;     //63 [NE-LBL-240] [SIPサーバIPv6アドレス]
                            else if (sStrName == "NE_LBL_SIP_PORT") SSConstLanguage.LanguageData.NeLblSipPort = sStrText;     //66 [NE-LBL-250] [SIPサーバポート番号]
                            else if (sStrName == "NE_LBL_SIP_SERVER_KIND") SSConstLanguage.LanguageData.NeLblSipServerKind = sStrText;     //97 [NE-LBL-260] [SIPサーバ種別]
                            else if (sStrName == "NE_LBL_SIP_OTHER_SETTING") SSConstLanguage.LanguageData.NeLblSipOtherSetting = sStrText;     //33 [NE-LBL-265] [その他設定]
                            else if (sStrName == "NE_LBL_SIP_REGIST_SEND_INTERVAL") SSConstLanguage.LanguageData.NeLblSipRegistSendInterval = sStrText;     //71 [NE-LBL-265] [登録有効時間送出間隔]
                            else if (sStrName == "NE_LBL_SIP_REGIST_SEND_INTERVAL_RANGE") SSConstLanguage.LanguageData.NeLblSipRegistSendIntervalRange = sStrText;     //102 [NE-LBL-270] [（1~3600を入力します）]
                            else if (sStrName == "NE_LBL_SIP_INBOUND_TIMEOUT") SSConstLanguage.LanguageData.NeLblSipInboundTimeout = sStrText;     //74 [NE-LBL-280] [着信タイムアウト時間]
                            else if (sStrName == "NE_LBL_SIP_INBOUND_TIMEOUT_RANGE") SSConstLanguage.LanguageData.NeLblSipInboundTimeoutRange = sStrText;     //95 [NE-LBL-285] [（0~60を入力します）]
                            else if (sStrName == "NE_LBL_SIP_CALL_HEALTH_CHECK_TIMER") SSConstLanguage.LanguageData.NeLblSipCallHealthCheckTimer = sStrText;     //79 [NE-LBL-290] [コールヘルスチェック監視時間]
                            else if (sStrName == "NE_LBL_SIP_CALL_HEALTH_CHECK_TIME_UNIT") SSConstLanguage.LanguageData.NeLblSipCallHealthCheckTimeUnit = sStrText;     //88 [NE-LBL-295] [（秒単位）]
                            else if (sStrName == "NE_LBL_SIP_CALL_HEALTH_CHECK_TIMER_RANGE") SSConstLanguage.LanguageData.NeLblSipCallHealthCheckTimerRange = sStrText;     //113 [NE-LBL-300] [（0~3600の範囲で設定できます）]
                            else if (sStrName == "NE_LBL_MULTI_RANGE_WARNING") SSConstLanguage.LanguageData.NeLblMultiRangeWarning = sStrText;     //190 [基本情報]  [NE-LBL-305] [他の番号と重複、制御コードと重複、もしくは機能リストにない項目を割り当てた番号があります。入力した内容を確認してください。] [ページング][受話ボリュームコントロール出力][その他リレー出力][外部機器連動リレー出力][発呼][移報器モニタリング][撮像装置モニタリング]の各項目を設定する一覧で使用。
                            else if (sStrName == "NE_LBL_MULTI_PAGING") SSConstLanguage.LanguageData.NeLblMultiPaging = sStrText;     //192 [NE-LBL-310] [ページング]
                            else if (sStrName == "NE_LBL_MULTI_CALLING") SSConstLanguage.LanguageData.NeLblMultiCalling = sStrText;     //193 [NE-LBL-320] [発呼]

                            //映像設定
                            else if (sStrName == "NE_LBL_VIDEO_NOTES") SSConstLanguage.LanguageData.NeLblVideoNotes = sStrText;     //197 [NE-LBL-420] [ビデオ]
                            else if (sStrName == "NE_LBL_VIDEO_RTP1_NOTES") SSConstLanguage.LanguageData.NeLblVideoRtp1Notes = sStrText;     //226 [NE-LBL-450] [（標準画像出力用）]
                            else if (sStrName == "NE_LBL_VIDEO_RTP2_NOTES") SSConstLanguage.LanguageData.NeLblVideoRtp2Notes = sStrText;     //276 [NE-LBL-465] [（セカンダリー映像出力用）]
                            else if (sStrName == "NE_LBL_VIDEO_RTP_ONVIF_NOTES") SSConstLanguage.LanguageData.NeLblVideoRtpOnvifNotes = sStrText;     //325 [NE-LBL-480] [（ONVIF映像出力用）]
                            else if (sStrName == "NE_LBL_VIDEO_CODING_METHOD") SSConstLanguage.LanguageData.NeLblVideoCodingMethod = sStrText;     //200 [NE-LBL-500] [ビデオエンコード方式]
                            else if (sStrName == "NE_LBL_VIDEO_RESOLUTION") SSConstLanguage.LanguageData.NeLblVideoResolution = sStrText;     //201 [NE-LBL-510] [解像度]
                            else if (sStrName == "NE_LBL_VIDEO_DISPLAY") SSConstLanguage.LanguageData.NeLblVideoDisplay = sStrText;     //207 [NE-LBL-520] [画面表示]
                            else if (sStrName == "NE_LBL_VIDEO_DISPLAY_RDO_ENABLE") SSConstLanguage.LanguageData.NeLblVideoDisplayRdoEnable = sStrText;     //210 [NE-LBL-030] [する]
                            else if (sStrName == "NE_LBL_VIDEO_DISPLAY_RDO_DISABLE") SSConstLanguage.LanguageData.NeLblVideoDisplayRdoDisable = sStrText;     //213 [NE-LBL-035] [しない]
                            else if (sStrName == "NE_LBL_VIDEO_FRAMERATE") SSConstLanguage.LanguageData.NeLblVideoFrameRate = sStrText;     //207 [NE-LBL-530] [フレームレート]
                            else if (sStrName == "NE_LBL_VIDEO_PROFILE") SSConstLanguage.LanguageData.NeLblVideoProfile = sStrText;     //229 [NE-LBL-540] [プロファイル]
                            else if (sStrName == "NE_LBL_VIDEO_IPICTURE") SSConstLanguage.LanguageData.NeLblVideoIPicture = sStrText;     //231 [NE-LBL-550] [Iピクチャ間隔]
                            else if (sStrName == "NE_LBL_VIDEO_BITRATE") SSConstLanguage.LanguageData.NeLblVideoBitRate = sStrText;     //232 [NE-LBL-560] [ビットレート]
                            else if (sStrName == "NE_LBL_VIDEO_PROFILE_WITH_H264") SSConstLanguage.LanguageData.NeLblVideoProfileWithH264 = sStrText;     //234 [NE-LBL-570] [プロファイル]
                            else if (sStrName == "NE_LBL_VIDEO_IPICTURE_WITH_H264") SSConstLanguage.LanguageData.NeLblVideoIPictureWithH264 = sStrText;     //236 [NE-LBL-580] [Iピクチャ間隔]
                            else if (sStrName == "NE_LBL_VIDEO_BITRATE_WITH_H264") SSConstLanguage.LanguageData.NeLblVideoBitRateWithH264 = sStrText;     //237 [NE-LBL-590] [ビットレート]
                            else if (sStrName == "NE_LBL_VIDEO_IMAGE_QUALITY") SSConstLanguage.LanguageData.NeLblVideoImageQuality = sStrText;     //253 [NE-LBL-600] [画質]
                            else if (sStrName == "NE_LBL_VIDEO_RTP_START_PORT") SSConstLanguage.LanguageData.NeLblVideoRtpStartPort = sStrText;     //263 [NE-LBL-610] [映像送出ポート番号 (始端)]
                            else if (sStrName == "NE_LBL_VIDEO_RTP_END_PORT") SSConstLanguage.LanguageData.NeLblVideoRtpEndPort = sStrText;     //264 [NE-LBL-620] [映像送出ポート番号 (終端)]
                            else if (sStrName == "NE_LBL_VIDEO_DUAL_STREAM") SSConstLanguage.LanguageData.NeLblVideoDualStream = sStrText;     //265 [NE-LBL-630] [２ストリーム]
                            else if (sStrName == "NE_LBL_VIDEO_PICTURE_DELIVERY_USE") SSConstLanguage.LanguageData.NeLblVideoPictureDeliveryUse = sStrText;     //266 [NE-LBL-640] [静止画出力]
                            else if (sStrName == "NE_LBL_VIDEO_PICTURE_DELIVERY_USE_RDO_YES") SSConstLanguage.LanguageData.NeLblVideoPictureDeliveryUseRdoYes = sStrText;     //268 [NE-LBL-010] [する]
                            else if (sStrName == "NE_LBL_VIDEO_PICTURE_DELIVERY_USE_RDO_NO") SSConstLanguage.LanguageData.NeLblVideoPictureDeliveryUseRdoNo = sStrText;     //271 [NE-LBL-015] [しない]
                            else if (sStrName == "NE_LBL_VIDEO_SIP_CHANNEL") SSConstLanguage.LanguageData.NeLblVideoSipChannel = sStrText;     //272 [NE-LBL-670] [映像送出チャンネル]
                            else if (sStrName == "NE_LBL_VIDEO_ONVIF_DELIVERY_CHANNEL") SSConstLanguage.LanguageData.NeLblVideoOnvifDeliveryChannel = sStrText;     //313 [NE-LBL-675] [ONVIF映像送出チャンネル]
                            else if (sStrName == "NE_LBL_VIDEO_ONVIF_RECEIVE_CHANNEL") SSConstLanguage.LanguageData.NeLblVideoOnvifReceiveChannel = sStrText;     //318 [NE-LBL-680] [ONVIF映像受信チャンネル]
                            else if (sStrName == "NE_LBL_VIDEO_VMS_TYPE") SSConstLanguage.LanguageData.NeLblVideoVmsType = sStrText;     //327 [NE-LBL-685] [IVMS種別]
                            else if (sStrName == "NE_LBL_VIDEO_DISTORTION_CORRECTION_SETTING") SSConstLanguage.LanguageData.NeLblVideoDistortionCorrectionSetting = sStrText;     //185 [NE-LBL-310] [魚眼レンズ歪み補正設定]//2018-2-13
                            else if (sStrName == "NE_LBL_VIDEO_DISTORTION_CORRECTION") SSConstLanguage.LanguageData.NeLblVideoDistortionCorrection = sStrText;     //190 [NE-LBL-320] [歪み補正]//2018-2-13


                            //音声設定
                            else if (sStrName == "NE_LBL_VOICE_RTP1_NOTES") SSConstLanguage.LanguageData.NeLblVoiceRtp1Notes = sStrText;     //339 [NE-LBL-850] [（標準音声出力）]
                            else if (sStrName == "NE_LBL_VOICE_RTP2_NOTES") SSConstLanguage.LanguageData.NeLblVoiceRtp2Notes = sStrText;     //365 [NE-LBL-855] [（セカンダリー音声出力）]
                            else if (sStrName == "NE_LBL_VOICE_RTP5_NOTES") SSConstLanguage.LanguageData.NeLblVoiceRtp5Notes = sStrText;     //521 [NE-LBL-860] [（イントラコム相手通話機音声出力）]
                            else if (sStrName == "NE_LBL_VOICE_RTP3_NOTES") SSConstLanguage.LanguageData.NeLblVoiceRtp3Notes = sStrText;     //402 [NE-LBL-862] [（通話中通話機変更機能制御の音声）]
                            else if (sStrName == "NE_LBL_VOICE_RTP4_NOTES") SSConstLanguage.LanguageData.NeLblVoiceRtp4Notes = sStrText;     //460 [NE-LBL-864] [（監視通話機音声出力）]
                            else if (sStrName == "NE_LBL_VOICE_AUDIO_CODEC") SSConstLanguage.LanguageData.NeLblVoiceAudioCodec = sStrText;     //342 [NE-LBL-870] [音声コーデック]
                            else if (sStrName == "NE_LBL_VOICE_RDO_ULAW") SSConstLanguage.LanguageData.NeLblVoiceRdoULaw = sStrText;     //344 [NE-RDO-050] [G711μLaw]
                            else if (sStrName == "NE_LBL_VOICE_RDO_ALAW") SSConstLanguage.LanguageData.NeLblVoiceRdoALaw = sStrText;     //347 [NE-RDO-060] [G711aLaw]
                            else if (sStrName == "NE_LBL_VOICE_RDO_G722") SSConstLanguage.LanguageData.NeLblVoiceRdoG722 = sStrText;     //350 [NE-RDO-070] [G722]
                            else if (sStrName == "NE_LBL_VOICE_RTP_SEND_INTERVAL") SSConstLanguage.LanguageData.NeLblVoiceRtpSendInterval = sStrText;     //356 [NE-LBL-880] [音声送出間隔]
                            else if (sStrName == "NE_LBL_VOICE_RTP_SEND_INTERVAL_NOTES") SSConstLanguage.LanguageData.NeLblVoiceRtpSendIntervalNotes = sStrText;     //358 [NE-LBL-890] [（以下の場合、指定した音声送出間隔に関わらず一定間隔となります。]
                            else if (sStrName == "NE_LBL_VOICE_RTP_IDEL") SSConstLanguage.LanguageData.NeLblVoiceRtpIdel = sStrText;     //361 [NE-LBL-900] [音声無し時のRTPパケット送出]
                            else if (sStrName == "NE_LBL_VOICE_SIP_CHANNEL") SSConstLanguage.LanguageData.NeLblVoiceSipChannel = sStrText;     //362 [NE-LBL-910] [音声送出チャンネル]
                            else if (sStrName == "NE_LBL_VOICE_ONVIF_DELIVERY_CHANNEL") SSConstLanguage.LanguageData.NeLblVoiceOnvifDeliveryChannel = sStrText;     //399 [NE-LBL-915] [ONVIF音声送出チャンネル]
                            else if (sStrName == "NE_LBL_VOICE_ONVIF_RECEIVE_CHANNEL") SSConstLanguage.LanguageData.NeLblVoiceOnvifReceiveChannel = sStrText;     //404 [NE-LBL-920] [ONVIF音声受信チャンネル]
                            else if (sStrName == "NE_LBL_VOICE_RTP_START_PORT") SSConstLanguage.LanguageData.NeLblVoiceRtpStartPort = sStrText;     //449 [NE-LBL-925] [音声送出ポート番号 (始端)]
                            else if (sStrName == "NE_LBL_VOICE_RTP_END_PORT") SSConstLanguage.LanguageData.NeLblVoiceRtpEndPort = sStrText;     //450 [NE-LBL-930] [音声送出ポート番号 (終端)]
                            else if (sStrName == "NE_LBL_VOICE_FLUCTUATION_TITLE") SSConstLanguage.LanguageData.NeLblVoiceFluctuationTitle = sStrText;     //451 [NE-LBL-940] [ポート揺らぎ]
                            else if (sStrName == "NE_LBL_VOICE_FLUCTUATION_PLAY_START_PACKET") SSConstLanguage.LanguageData.NeLblVoiceFluctuationPlayStartPacket = sStrText;     //453 [NE-LBL-950] [再生開始パケット数]
                            else if (sStrName == "NE_LBL_VOICE_FLUCTUATION_MAX_PACKET") SSConstLanguage.LanguageData.NeLblVoiceFluctuationMaxPacket = sStrText;     //455 [NE-LBL-960] [バッファリングする最大パケット数]
                            else if (sStrName == "NE_LBL_VOICE_RTP_IDEL_RANGE") SSConstLanguage.LanguageData.NeLblVoiceRtpIdelRange = sStrText;     //363 [NE-RDO-080] [（0～2000OFFの整数値で入力してください）]
                            else if (sStrName == "NE_LBL_VOICE_FLUCTUATION_MAX_PACKET_NOTES") SSConstLanguage.LanguageData.NeLblVoiceFluctuationMaxPacketNotes = sStrText;     //2084       [NE-LBL-965)] [（1から200までを入力できます）] 共通マスターと被っているため「_NOTES」を追加。

                            //パケット設定
                            else if (sStrName == "NE_LBL_PACKET_AUDIO_TOS_VALUE") SSConstLanguage.LanguageData.NeLblPacketAudioTosValue = sStrText;     //513 [NE-LBL-975] [音声TOSの値]
                            else if (sStrName == "NE_LBL_PACKET_VIDEO_TOS_VALUE") SSConstLanguage.LanguageData.NeLblPacketVideoTopValue = sStrText;     //514 [NE-LBL-980] [映像TOSの値]
                            else if (sStrName == "NE_LBL_PACKET_SIP_TOS_VALUE") SSConstLanguage.LanguageData.NeLblPacketSipTosValue = sStrText;     //515 [NE-LBL-990] [SIP通信TOSの値]
                            else if (sStrName == "NE_LBL_PACKET_VLAN_SETTING") SSConstLanguage.LanguageData.NeLblPacketVlanSetting = sStrText;     //523 [NE-LBL-995] [VLAN設定]
                            else if (sStrName == "NE_LBL_PACKET_VLAN_ID") SSConstLanguage.LanguageData.NeLblPacketVlanId = sStrText;     //525 [NE-LBL-996] [VLAN ID]
                            else if (sStrName == "NE_LBL_PACKET_VLAN_PRIORITY") SSConstLanguage.LanguageData.NeLblPacketVlanPriority = sStrText;     //526 [NE-LBL-997] [VLAN Priority]
                            else if (sStrName == "NE_LBL_PACKET_VLAN") SSConstLanguage.LanguageData.NeLblPacketVlan = sStrText;

                            //NTP設定
                            else if (sStrName == "NE_LBL_NTP_SERVER_USE") SSConstLanguage.LanguageData.NeLblNtpServerUse = sStrText;     //77 [NE-LBL-700] [NTP時刻同期使用設定]
                            else if (sStrName == "NE_LBL_NTP_SERVER_USE_RDO_YES") SSConstLanguage.LanguageData.NeLblNtpServerUseRdoYes = sStrText;     //80 [NE-LBL-010] [する]
                            else if (sStrName == "NE_LBL_NTP_SERVER_USE_RDO_NO") SSConstLanguage.LanguageData.NeLblNtpServerUseRdoNo = sStrText;     //83 [NE-LBL-015] [しない]
                            else if (sStrName == "NE_LBL_NTP_PRIMARY") SSConstLanguage.LanguageData.NeLblNtpPrimary = sStrText;     //88 [NE-LBL-720] [プライマリ]
                            else if (sStrName == "NE_LBL_NTP_SECONDARY") SSConstLanguage.LanguageData.NeLblNtpSecondary = sStrText;     //100 [NE-LBL-730] [セカンダリ]
                            else if (sStrName == "NE_LBL_NTP_SYNC_INTERVAL") SSConstLanguage.LanguageData.NeLblNtpSyncInterval = sStrText;     //84 [NE-LBL-740] [時刻同期間隔]
                            else if (sStrName == "NE_LBL_NTP_SERVER_ADDRESS") SSConstLanguage.LanguageData.NeLblNtpServerAddress = sStrText;     //87 [NE-LBL-750] [NTPサーバアドレス]
                            else if (sStrName == "NE_LBL_NTP_SERVER_IPV4_ADDRESS_RANGE") SSConstLanguage.LanguageData.NeLblNtpServerIpv4AddressRange = sStrText;     //97 [NE-LBL-755]
                            else if (sStrName == "NE_LBL_NTP_SERVER_IPV6_ADDRESS_RANGE") SSConstLanguage.LanguageData.NeLblNtpServerIpv6AddressRange = sStrText;     //109 [NE-LBL-760]
                            else if (sStrName == "NE_LBL_NTP_SERVER_PORT") SSConstLanguage.LanguageData.NeLblNtpServerPort = sStrText;     //98 [NE-LBL-770] [NTPサーバポート番号]
                            else if (sStrName == "NE_LBL_NTP_SYNC_INTERVAL_RANGE") SSConstLanguage.LanguageData.NeLblNtpSyncIntervalRange = sStrText;     //86 [NE-LBL-780] [（1～184232を入力できます）]

                            //場所一覧
                            else if (sStrName == "SI_LBL_LOCATION_BTN_LOCAION_LIST") SSConstLanguage.LanguageData.SiLblLocationBtnLocationList = sStrText;     //1 [SI-LBL-010] [場所一覧]

                            //アドレス帳
                            else if (sStrName == "SI_LBL_ADDBOOK_INTERPHONE_LIST") SSConstLanguage.LanguageData.SiLblAddBookInterphoneList = sStrText;     //5 [SI-LBL-060] [移報器一覧]
                            else if (sStrName == "SI_LBL_ADDBOOK_NWCAMERA_LIST") SSConstLanguage.LanguageData.SiLblAddBookNwCameraList = sStrText;     //34 [SI-LBL-065] [撮像装置一覧]
                            else if (sStrName == "SI_LBL_ADDBOOK_BTN_IP_TERMINAL") SSConstLanguage.LanguageData.SiLblAddBookBtnIpTerminal = sStrText;     //6 [SI-LBL-070] [IP端末登録]
                            else if (sStrName == "SI_LBL_ADDBOOK_BTN_NWCAMERA") SSConstLanguage.LanguageData.SiLblAddBookBtnNwCamera = sStrText;     //40 [SI-LBL-075] [撮像装置登録]
                            else if (sStrName == "SI_LBL_ADDBOOK_BTN_INTERPHONE_LIST") SSConstLanguage.LanguageData.SiLblAddBookBtnInterphoneList = sStrText;     //36 [SI-LBL-080] [移報器一覧削除]
                            else if (sStrName == "SI_LBL_ADDBOOK_BTN_NWCAMERA_LIST") SSConstLanguage.LanguageData.SiLblAddBookBtnNwCameraList = sStrText;     //48 [SI-LBL-085] [撮像装置一覧削除]

                            //グループ設定値
                            else if (sStrName == "SI_LBL_GROUP_IP_NOTES") SSConstLanguage.LanguageData.SiLblGroupIpNotes = sStrText;     //1 [SI-LBL-110] [移報器・カメラ以外の発着信可のIP端末をグループ選択で指定]

                            //CUSTOM SOUND
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_NOTES") SSConstLanguage.LanguageData.SiLblCustomSoundNotes = sStrText;     //2 [SI-LBL-210] [カスタムサウンドを登録します。]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_DELETE_NOTES") SSConstLanguage.LanguageData.SiLblCustomSoundDeleteNotes = sStrText;     // [SI-LBL-220]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_DELETE") SSConstLanguage.LanguageData.SiLblCustomSoundDelete = sStrText;     //22 [SI-LBL-230] [削除]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE_NOTES") SSConstLanguage.LanguageData.SiLblCustomSoundFileNotes = sStrText;
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE1") SSConstLanguage.LanguageData.SiLblCustomSoundFile1 = sStrText;     //3 [SI-LBL-310] [着信1トーン1]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE2") SSConstLanguage.LanguageData.SiLblCustomSoundFile2 = sStrText;     //2 [SI-LBL-320] [着信1トーン2]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE3") SSConstLanguage.LanguageData.SiLblCustomSoundFile3 = sStrText;     //4 [SI-LBL-330] [着信2音源]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE4") SSConstLanguage.LanguageData.SiLblCustomSoundFile4 = sStrText;     //5 [SI-LBL-340] [着信3音源]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE5A") SSConstLanguage.LanguageData.SiLblCustomSoundFile5A = sStrText;     //6 [SI-LBL-350] [緊急着信音源]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE5B") SSConstLanguage.LanguageData.SiLblCustomSoundFile5B = sStrText;     //6 [SI-LBL-355]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE6") SSConstLanguage.LanguageData.SiLblCustomSoundFile6 = sStrText;     //7 [SI-LBL-360] [保留音源]
                            else if (sStrName == "SI_LBL_CUSTOMSOUND_FILE7") SSConstLanguage.LanguageData.SiLblCustomSoundFile7 = sStrText;     //7 [SI-LBL-360] [保留音源]

                            //機器構成（IXG-DM7025A）
                            //入力設定
                            else if (sStrName == "CU_LBL_INTERM_INPUT_SETTING_NUMBER") SSConstLanguage.LanguageData.CuLblInTermInputSettingNumber = sStrText;     //18 [CU-LBL-010] [入力設定No.]
                            else if (sStrName == "CU_LBL_INTERM_TERMINAL_NAME") SSConstLanguage.LanguageData.CuLblInTermTerminalName = sStrText;     //19 [CU-LBL-020] [端末名]
                            else if (sStrName == "CU_LBL_INTERM_SELECT_FUNCTION") SSConstLanguage.LanguageData.CuLblInTermSelectFunction = sStrText;     //20 [CU-LBL-030] [選択機能]
                            else if (sStrName == "CU_LBL_INTERM_RDO_FUNCTION_NONE") SSConstLanguage.LanguageData.CuLblInTermRdoFunctionNone = sStrText;     //21 [CU-RDO-010] [設定なし]
                            else if (sStrName == "CU_LBL_INTERM_RDO_CALLING") SSConstLanguage.LanguageData.CuLblInTermRdoCalling = sStrText;     //22 [CU-RDO-020] [発呼]
                            else if (sStrName == "CU_LBL_INTERM_RDO_CALL_RESPONSE") SSConstLanguage.LanguageData.CuLblInTermRdoCallResponse = sStrText;     //23 [CU-RDO-030] [呼出応答]
                            else if (sStrName == "CU_LBL_INTERM_RDO_PAGING") SSConstLanguage.LanguageData.CuLblInTermRdoPaging = sStrText;     //24 [CU-RDO-040] [ページング]
                            else if (sStrName == "CU_LBL_INTERM_RDO_MESSAGE_PAGING") SSConstLanguage.LanguageData.CuLblInTermRdoMessagePaging = sStrText;     //25 [CU-RDO-050] [メッセージページング]
                            else if (sStrName == "CU_LBL_INTERM_RDO_INPUT_PAGING") SSConstLanguage.LanguageData.CuLblInTermRdoInputPaging = sStrText;     //26 [CU-RDO-060] [入力ページング]
                            else if (sStrName == "CU_LBL_INTERM_RDO_LCD_BACKLIGHT") SSConstLanguage.LanguageData.CuLblInTermRdoLcdBackLight = sStrText;     //33 [CU-RDO-070] [LCDバックライト]
                            else if (sStrName == "CU_LBL_INTERM_RDO_REVOLVING_LIGHT") SSConstLanguage.LanguageData.CuLblInTermRdoRevolvingLight = sStrText;     //34 [CU-RDO-080] [回転灯]
                            else if (sStrName == "CU_LBL_INTERM_RDO_TOILET_INDICATOR") SSConstLanguage.LanguageData.CuLblInTermRdoToiletIndicator = sStrText;     //35 [CU-RDO-090] [トイレ子機インジケータ]
                            else if (sStrName == "CU_LBL_INTERM_RDO_API_LINK") SSConstLanguage.LanguageData.CuLblInTermRdoApiLink = sStrText;     //37 [CU-RDO-100] [API(SIP-URI)連携]
                            else if (sStrName == "CU_LBL_INTERM_CALLING_NOTES") SSConstLanguage.LanguageData.CuLblInTermCallingNotes = sStrText;     //28 [CU-LBL-050] [通話機を個別ページングデフォルト転送先に登録しておくことにより、ポーリング呼出が発生できない時の代替転送先として利用できます。]
                            else if (sStrName == "CU_LBL_INTERM_PAGING_NOTES1") SSConstLanguage.LanguageData.CuLblInTermPagingNotes1 = sStrText;     //27 [CU-LBL-060] [通話機をページング拒否に設定している場合にはこの入力を受けて転送してもページング拒否が有効となります。]
            else if (sStrName == "CU_LBL_INTERM_PAGING_NOTES2") SSConstLanguage.LanguageData.CuLblInTermPagingNotes2 = sStrText;     //31 [CU-LBL-070] [ページング拒否に設定している通話機で受けた場合でも、転送先の通話機が受けた時のページング拒否は有効となります。]
                            else if (sStrName == "CU_LBL_INTERM_DETECTION_METHOD") SSConstLanguage.LanguageData.CuLblInTermDetectionMethod = sStrText;     //38 [CU-LBL-080] [検出方式]
                            else if (sStrName == "CU_LBL_INTERM_RDO_MAKE") SSConstLanguage.LanguageData.CuLblInTermRdoMake = sStrText;     //39 [CU-LBL-090] [メイク]
                            else if (sStrName == "CU_LBL_INTERM_RDO_BREAK") SSConstLanguage.LanguageData.CuLblInTermRdoBreak = sStrText;     //40 [CU-LBL-100] [ブレーク]
                            else if (sStrName == "CU_LBL_INTERM_CONFIRM_TIME_UNIT") SSConstLanguage.LanguageData.CuLblInTermConfirmTimeUnit = sStrText;     //41 [CU-LBL-110] [検出時間単位]
                            else if (sStrName == "CU_LBL_INTERM_RDO_TIME_UNIT_ZERO") SSConstLanguage.LanguageData.CuLblInTermRdoTimeUnitZero = sStrText;     //42 [CU-RDO-110] [0msec]
                            else if (sStrName == "CU_LBL_INTERM_RDO_TIME_UNIT_MSEC") SSConstLanguage.LanguageData.CuLblInTermRdoTimeUnitMsec = sStrText;     //43 [CU-RDO-120] [msec]
                            else if (sStrName == "CU_LBL_INTERM_RDO_TIME_UNIT_SEC") SSConstLanguage.LanguageData.CuLblInTermRdoTimeUnitSec = sStrText;     //44 [CU-RDO-130] [sec]
                            else if (sStrName == "CU_LBL_INTERM_DETECTION_TIME") SSConstLanguage.LanguageData.CuLblInTermDetectionTime = sStrText;     //45 [CU-LBL-120] [検出時間]
                            else if (sStrName == "CU_LBL_INTERM_DETECTION_TIME_RANGE_MSEC") SSConstLanguage.LanguageData.CuLblInTermDetectionTimeRangeMsec = sStrText;     //48 [CU-LBL-130] [（10～99990ms を指定します。）]
                            else if (sStrName == "CU_LBL_INTERM_DETECTION_TIME_RANGE_SEC") SSConstLanguage.LanguageData.CuLblInTermDetectionTimeRangeSec = sStrText;     //49 [CU-LBL-140] [（0.1～99.9sec を指定します。）]
                            else if (sStrName == "CU_LBL_INTERM_API_LINK1") SSConstLanguage.LanguageData.CuLblInTermApiLink1 = sStrText;     //40 [CU-LBL-150] [SIP MESSAGEメソッドを利用してAPI(SIP-URI）連携を行うことができます。<BR>こちらで設定したコマンド信号をSIPサーバに向けて送信することができます。<BR>PS-8200の制御動作と同期機能を利用した連携も可能です。<BR>API(SIP-URI)連携仕様について詳細は、連携要領書をご参照ください。]
                            else if (sStrName == "CU_LBL_INTERM_API_LINK2") SSConstLanguage.LanguageData.CuLblInTermApiLink2 = sStrText;     //53 [CU-LBL-160] [（制御動作[0~9]で1~15を選択した場合は"="から{0}文字以内。制御動作[0~9]で16を選択した場合は"="から{1}文字以内）]
                            else if (sStrName == "CU_LBL_INTERM_COMMAND") SSConstLanguage.LanguageData.CuLblInTermCommand = sStrText;     //54 [CU-LBL-170] [コマンド]
                            else if (sStrName == "CU_LBL_INTERM_COMMAND_RANGE") SSConstLanguage.LanguageData.CuLblInTermCommandRange = sStrText;     //56 [CU-LBL-180] [（{0}文字以内）]
                            else if (sStrName == "CU_LBL_INTERM_DV_ATTENTION") SSConstLanguage.LanguageData.CuLblIntermDvAttention = sStrText;     //64 [CU-LBL-500] [DVボタン 接点入力機能設定時注意書き]
                            else if (sStrName == "CU_LBL_INTERM_SSA_ATTENTION") SSConstLanguage.LanguageData.CuLblIntermAsaAttention = sStrText;     //2134 [CU-LBL-005] [SS-Aボタン 接点入力機能設定時注意書き]

                            //出力設定
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_SETTING_NO") SSConstLanguage.LanguageData.CuLblOutTermOutputSettingNo = sStrText;     //57 [CU-LBL-200] [出力設定No.]
                            else if (sStrName == "CU_LBL_OUTTERM_PAGINGAMPCONTROL") SSConstLanguage.LanguageData.CuLblOutTermPagingAmpControl = sStrText;     //327 [CU-LBL-205] [受話ボリュームコントロール]
                            else if (sStrName == "CU_LBL_OUTTERM_TERMINAL_NAME") SSConstLanguage.LanguageData.CuLblOutTermTerminalName = sStrText;     //58 [CU-LBL-210] [端末名]
                            else if (sStrName == "CU_LBL_OUTTERM_SELECT_FUNCTION") SSConstLanguage.LanguageData.CuLblOutTermSelectFunction = sStrText;     //59 [CU-LBL-220] [選択機能]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_FUNCTION_NONE") SSConstLanguage.LanguageData.CuLblOutTermRdoFunctionNone = sStrText;     //60 [CU-RDO-140] [設定なし]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_TRANS_OUTPUT") SSConstLanguage.LanguageData.CuLblOutTermRdoTransOutput = sStrText;     //61 [CU-RDO-150] [移報出力]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_PAGING_AMP_CONTROL") SSConstLanguage.LanguageData.CuLblOutTermRdoPagingAmpControl = sStrText;     //420 [CU-RDO-155] [受話ボリュームコントロール]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_UNLOCK_KEY_LINK") SSConstLanguage.LanguageData.CuLblOutTermRdoUnlockKeyLink = sStrText;     //62 [CU-RDO-160] [解錠キー連動]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_REVOLVING_LIGHT") SSConstLanguage.LanguageData.CuLblOutTermRdoRevolvingLight = sStrText;     //63 [CU-RDO-170] [回転灯連動]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_REVOLVING_LIGHT_NOTES") SSConstLanguage.LanguageData.CuLblOutTermRdoRevolvingLightNotes = sStrText;     //64 [CU-LBL-225] [（回転灯連動は転送対象が通話機またはシステム端末代表グループの時のみ選択可能です。）]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_TOILET_INDICATOR_LINK") SSConstLanguage.LanguageData.CuLblOutTermRdoToiletIndicatorLink = sStrText;     //65 [CU-RDO-180] [トイレ子機インジケータ連動]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_SIF_LINK") SSConstLanguage.LanguageData.CuLblOutTermRdoSifLink = sStrText;     //66 [CU-RDO-190] [SIF連動]
                            else if (sStrName == "CU_LBL_OUTTERM_SIFLINK_NOTES1") SSConstLanguage.LanguageData.CuLblOutTermSifLinkNotes1 = sStrText;     //67 [CU-LBL-240] [（SIFリレー接点イベント入力に連動させることができます。入力時間が制御連動時間以上の場合接点は閉となります。）]
            else if (sStrName == "CU_LBL_OUTTERM_SIFLINK_NOTES2") SSConstLanguage.LanguageData.CuLblOutTermSifLinkNotes2 = sStrText;     //Blank [CU-LBL-520] [各制御は優先順位が高い順(上から)に処理が]
                            else if (sStrName == "CU_LBL_OUTTERM_SIF_EVENT_NODE_NO") SSConstLanguage.LanguageData.CuLblOutTermSifEventNodeNo = sStrText;     //71 [CU-LBL-245] [SIFイベント端末No.]
                            else if (sStrName == "CU_LBL_OUTTERM_RDO_CALLING_OUTPUT") SSConstLanguage.LanguageData.CuLblOutTermRdoCallingOutput = sStrText;     //72 [CU-RDO-210] [発呼出力]
                            else if (sStrName == "CU_LBL_OUTTERM_TRANS_OUTPUT_TRIGGER") SSConstLanguage.LanguageData.CuLblOutTermTransOutputTrigger = sStrText;     //73 [CU-LBL-250] [移報出力トリガ]
                            else if (sStrName == "CU_LBL_OUTTERM_REVOLVING_LIGHT_TRIGGER") SSConstLanguage.LanguageData.CuLblOutTermRevolvingTrigger = sStrText;     //74 [CU-LBL-260] [回転灯トリガ]
                            else if (sStrName == "CU_LBL_OUTTERM_CALL_SEND") SSConstLanguage.LanguageData.CuLblOutTermCallSend = sStrText;     //75 [CU-LBL-270] [呼出発信]
                            else if (sStrName == "CU_LBL_OUTTERM_CALL_RECEIVE") SSConstLanguage.LanguageData.CuLblOutTermCallReceive = sStrText;     //76 [CU-LBL-280] [呼出着信]
                            else if (sStrName == "CU_LBL_OUTTERM_TALK") SSConstLanguage.LanguageData.CuLblOutTermTalk = sStrText;     //77 [CU-LBL-290] [通話中]
                            else if (sStrName == "CU_LBL_OUTTERM_PAGING_SEND") SSConstLanguage.LanguageData.CuLblOutTermPagingSend = sStrText;     //78 [CU-LBL-300] [ページング発信]
                            else if (sStrName == "CU_LBL_OUTTERM_PAGING_RECEIVE") SSConstLanguage.LanguageData.CuLblOutTermPagingReceive = sStrText;     //79 [CU-LBL-310] [ページング着信]
                            else if (sStrName == "CU_LBL_OUTTERM_MONITORING_RECEIVE") SSConstLanguage.LanguageData.CuLblOutTermMonitoringReceive = sStrText;     //80 [CU-LBL-320] [監視着信]
                            else if (sStrName == "CU_LBL_OUTTERM_LIGHT_CALL_SEND") SSConstLanguage.LanguageData.CuLblOutTermLightCallSend = sStrText;     //421 [CU-LBL-325] [Lightパケット発　]
                            else if (sStrName == "CU_LBL_OUTTERM_LIGHT_TALK") SSConstLanguage.LanguageData.CuLblOutTermLightTalk = sStrText;     //422 [CU-LBL-330] [Lightパケット通話]
                            else if (sStrName == "CU_LBL_OUTTERM_NORMAL") SSConstLanguage.LanguageData.CuLblOutTermNormal = sStrText;     //81 [CU-LBL-330] [通常]
                            else if (sStrName == "CU_LBL_OUTTERM_PRIORITY") SSConstLanguage.LanguageData.CuLblOutTermPriority = sStrText;     //82 [CU-LBL-340] [優先]
                            else if (sStrName == "CU_LBL_OUTTERM_URGENT") SSConstLanguage.LanguageData.CuLblOutTermUrgent = sStrText;     //83 [CU-LBL-350] [緊急]
                            else if (sStrName == "CU_LBL_OUTTERM_RECOVERY") SSConstLanguage.LanguageData.CuLblOutTermRecovery = sStrText;     //84 [CU-LBL-360] [復旧]
                            else if (sStrName == "CU_LBL_OUTTERM_RECOVERY_RDO_LOCAL") SSConstLanguage.LanguageData.CuLblOutTermRecoveryRdoLocal = sStrText;     //85 [CU-RDO-220] [ローカル]
                            else if (sStrName == "CU_LBL_OUTTERM_RECOVERY_RDO_CALL") SSConstLanguage.LanguageData.CuLblOutTermRecoveryRdoCall = sStrText;     //86 [CU-RDO-230] [呼出]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_RELAY_LINK") SSConstLanguage.LanguageData.CuLblOutTermOptionRelayLink = sStrText;     //87 [CU-LBL-370] [オプションリレー連動]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_RELAY_LINK_NOTES") SSConstLanguage.LanguageData.CuLblOutTermOptionRelayLinkNotes = sStrText;     //452 [CU-LBL-360] [（接点間連動時に使用します。・端末スタート待機時間の適正値は30秒です。）]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_RELAY_LINK_RDO_ENABLE") SSConstLanguage.LanguageData.CuLblOutTermOptionRelayLinkRdoEnable = sStrText;     //90 [CU-RDO-240] [する]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_RELAY_LINK_RDO_DISABLE") SSConstLanguage.LanguageData.CuLblOutTermOptionRelayLinkRdoDisable = sStrText;     //92 [CU-RDO-250] [しない]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME") SSConstLanguage.LanguageData.CuLblOutTermOutputTime = sStrText;     //93 [CU-LBL-380] [出力時間]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RDO_ZERO") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRdoZero = sStrText;     //94 [CU-RDO-260] [0msec]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RDO_MSEC") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRdoMsec = sStrText;     //96 [CU-RDO-270] [msec]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RDO_SEC") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRdoSec = sStrText;     //98 [CU-RDO-280] [sec]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RDO_SEC_VER3") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRdoSecVer3 = sStrText;     //99 [CU-RDO-285] [sec(正論理/負論理)]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_TEXT") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeText = sStrText;     //100 [CU-LBL-390] [出力時間]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_NOTES1") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeNotes1 = sStrText;     //101 [CU-LBL-400] [・SIFリレー接点イベント入力連動で使用する時は機能選択から]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_NOTES2") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeNotes2 = sStrText;     //102 [CU-LBL-410] [選択してください。]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_NOTES3") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeNotes3 = sStrText;     //103 [CU-LBL-420] [・認証キーで入力した相手と通話中の時は有効となりません。]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_NOTES4") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeNotes4 = sStrText;     //104 [CU-LBL-425] [・外部機器連動動作の各出力について時間（システム伝送遅延、sec単位において：sec(正論理/負論理)）の詳細は製品マニュアル「外部機器連動動作仕様又は、外部機器スペック編を参照ください。システム伝送遅延を含まない、外部機器から見た(DM→IX7070A間)遅延時間の目安を以下に記載します。（機器状態や通信状態により遅延値が異なる場合があります。）]
                            else if (sStrName == "CU_LBL_OUTTERM_AUTHENTICATION_KEY") SSConstLanguage.LanguageData.CuLblOutTermAuthenticationKey = sStrText;     //105 [CU-LBL-430] [認証キー]
            else if (sStrName == "CU_LBL_OUTTERM_AUTHENTICATION_KEY_TEXT") SSConstLanguage.LanguageData.CuLblOutTermAuthenticationKeyText = sStrText;     //100 [CU-LBL-390] [出力時間]
                            else if (sStrName == "CU_LBL_OUTTERM_AUTHENTICATION_KEY_NOTES1") SSConstLanguage.LanguageData.CuLblOutTermAuthenticationKeyNotes1 = sStrText;     //101 [CU-LBL-400] [・SIFリレー接点イベント入力連動で使用する時は機能選択から]
                            else if (sStrName == "CU_LBL_OUTTERM_AUTHENTICATION_KEY_NOTES2") SSConstLanguage.LanguageData.CuLblOutTermAuthenticationKeyNotes2 = sStrText;     //102 [CU-LBL-410] [選択してください。]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RANGE_MSEC") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRangeMsec = sStrText;     //114 [CU-LBL-440] [（10～99990ms を指定します。）]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RANGE_SEC") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRangeSec = sStrText;     //115 [CU-LBL-450] [（0.1～99.9sec を指定します。）]
                            else if (sStrName == "CU_LBL_OUTTERM_OUTPUT_TIME_RANGE_SEC_VER3") SSConstLanguage.LanguageData.CuLblOutTermOutputTimeRangeSecVer3 = sStrText;     //117 [CU-LBL-455] [（0.1～99.9sec を指定します。（制御i=(i+1)を1~15sec指定時)）]

                            //機器構成（IXG-DM7025A）
                            //出力音設定
                            else if (sStrName == "CU_LBL_OUTTERM_SOUND_SETTING") SSConstLanguage.LanguageData.CuLblOutTermSoundSetting = sStrText;     //583 [CU-LBL-510] [出力音設定]
                            else if (sStrName == "CU_LBL_OUTTERM_UNLOCK_SOUND") SSConstLanguage.LanguageData.CuLblOutTermUnlockSound = sStrText;     //586 [CU-LBL-540] [解錠/自動鍵音出力]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_LINK_SOUND_START") SSConstLanguage.LanguageData.CuLblOutTermOptionLinkSoundStart = sStrText;     //588 [CU-LBL-550] [オプションリレー連動音(開始)出力]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_LINK_SOUND_END") SSConstLanguage.LanguageData.CuLblOutTermOptionLinkSoundEnd = sStrText;     //590 [CU-LBL-560] [オプションリレー連動音(終了)出力]

                            //スケジュール設定
                            else if (sStrName == "CU_LBL_OUTTERM_SCHEDULE_SETTING") SSConstLanguage.LanguageData.CuLblOutTermScheduleSetting = sStrText;     //106 [CU-LBL-460] [スケジュール設定]
                            else if (sStrName == "CU_LBL_OUTTERM_WEEKLY_SCHEDULE") SSConstLanguage.LanguageData.CuLblOutTermWeeklySchedule = sStrText;     //107 [CU-LBL-470] [週間スケジュール]
                            else if (sStrName == "CU_LBL_OUTTERM_INDIVIDUAL_SCHEDULE") SSConstLanguage.LanguageData.CuLblOutTermIndividualSchedule = sStrText;     //108 [CU-LBL-480] [個別スケジュール]
                            else if (sStrName == "CU_LBL_OUTTERM_START_TIME") SSConstLanguage.LanguageData.CuLblOutTermStartTime = sStrText;     //115 [CU-LBL-485] [制御開始時間]
                            else if (sStrName == "CU_LBL_OUTTERM_END_TIME") SSConstLanguage.LanguageData.CuLblOutTermEndTime = sStrText;     //116 [CU-LBL-490] [制御終了時間]
                            else if (sStrName == "CU_LBL_OUTTERM_OPTION_RELAY_KEY") SSConstLanguage.LanguageData.CuLblOuttermOptionRelayKey = sStrText;     //千分改良対応 追加 <PJ2245 2018-01-08>
                            else if (sStrName == "CU_LBL_OUTTERM_BTN_ADD") SSConstLanguage.LanguageData.CuLblOutTermBtnAdd = sStrText;     //109 [CU-LBL-495] [追加]
                            else if (sStrName == "CU_LBL_OUTTERM_INDIVIDUAL_LIST_TITLE") SSConstLanguage.LanguageData.CuLblOutTermIndividualListTitle = sStrText;     //(未) [CU-LBL-496] [個別設定一覧]

                            //機器構成（IXG-DM7025A）
                            //呼出設定
                            //移報器呼出ボタン（機能選択：呼出発呼 ） 移報器共通メッセージはDE-021
                            else if (sStrName == "CA_LBL_CALL_BUTTON_CHANGE_NOTES") SSConstLanguage.LanguageData.CaLblCallButtonChangeNotes = sStrText;     //276 [CA-LBL-000] [移報器呼出ボタンの設定では機能選択を変更することができません。新規に登録して下さい。]

                            //TOFセンサー設定
                            else if (sStrName == "CA_LBL_TOF_SENSOR_FUNC") SSConstLanguage.LanguageData.CaLblTofSensorFunc = sStrText;     //26 [CA-LBL-010] [TOFセンサー機能設定]
                            else if (sStrName == "CA_LBL_TOF_CALL_DETECT_INTERVAL") SSConstLanguage.LanguageData.CaLblTofCallDetectInterval = sStrText;     //270 [CA-LBL-020] [呼出検索間隔]
                            else if (sStrName == "CA_LBL_TOF_CALL_SENSITIVE") SSConstLanguage.LanguageData.CaLblTofCalllSensitive = sStrText;     //274 [CA-LBL-030] [呼出通報要求検出感度]

                            //扉灯グループ設定
                            else if (sStrName == "CA_LBL_DOORGROUP_INPUT_SETTING_NO") SSConstLanguage.LanguageData.CaLblDoorGroupInputSettingNo = sStrText;     //28 [CA-LBL-040] [入力設定No.]
                            else if (sStrName == "CA_LBL_DOORGROUP_RS_CAUTION") SSConstLanguage.LanguageData.CaLblDoorGroupRSCaution = sStrText;     //32 [CA-LBL-045] [※DMにRS-232C・RS-485の資源が確保できない場合は設定できません。]

                            //移報器呼出ボタン
                            else if (sStrName == "CA_CMB_TRANS_CALL_BUTTON") SSConstLanguage.LanguageData.CaCmbTransCallButton = sStrText;     //34 [CA-CMB-020] [呼出ボタン]
                            else if (sStrName == "CA_CMB_TRANS_BODY_OPERATE") SSConstLanguage.LanguageData.CaCmbTransBodyOperate = sStrText;     //34 [CA-CM-030] [動作]

                            //移報器呼出設定
                            else if (sStrName == "CA_LBL_TRANS_INPUT_SETTING_NO") SSConstLanguage.LanguageData.CaLblTransInputSettingNo = sStrText;     //85 [CA-LBL-100] [入力設定No.]
                            else if (sStrName == "CA_LBL_TRANS_CALL_MODE") SSConstLanguage.LanguageData.CaLblTransCallMode = sStrText;     //91 [CA-LBL-110] [呼出モード]
                            else if (sStrName == "CA_LBL_TRANS_CALL_MODE_RDO_NORMAL") SSConstLanguage.LanguageData.CaLblTransCallModeRdoNormal = sStrText;     //92 [CA-RDO-010] [通常]
                            else if (sStrName == "CA_LBL_TRANS_CALL_MODE_RDO_TIMER_LINK") SSConstLanguage.LanguageData.CaLblTransCallModeRdoTimerLink = sStrText;     //94 [CA-RDO-030] [タイマー連動]
                            else if (sStrName == "CA_LBL_TRANS_CALL_MODE_RDO_SCHEDULE_LINK") SSConstLanguage.LanguageData.CaLblTransCallModeRdoScheduleLink = sStrText;     //95 [CA-RDO-040] [スケジュール連動]
                            else if (sStrName == "CA_LBL_TRANS_CALL_SOUND") SSConstLanguage.LanguageData.CaLblTransCallSound = sStrText;     //96 [CA-LBL-120] [呼出音]
                            else if (sStrName == "CA_LBL_TRANS_CALL_TIME") SSConstLanguage.LanguageData.CaLblTransCallTime = sStrText;     //99 [CA-LBL-130] [呼出時間]
                            else if (sStrName == "CA_LBL_TRANS_CALL_COUNT") SSConstLanguage.LanguageData.CaLblTransCallCount = sStrText;     //100 [CA-LBL-140] [呼出回数]
                            else if (sStrName == "CA_LBL_TRANS_CALL_TARGET") SSConstLanguage.LanguageData.CaLblTransCallTarget = sStrText;     //370 [CA-LBL-150] [転送先]
                            else if (sStrName == "CA_LBL_TRANS_NORMAL_MODE") SSConstLanguage.LanguageData.CaLblTransNormalMode = sStrText;     //371 [CA-LBL-160] [通常モード]
                            else if (sStrName == "CA_LBL_TRANS_CALL_GROUP_NO") SSConstLanguage.LanguageData.CaLblTransCallGroupNo = sStrText;     //371 [CA-LBL-170] [呼出グループNo.]
                            else if (sStrName == "CA_LBL_TRANS_PRIORITY") SSConstLanguage.LanguageData.CaLblTransPriority = sStrText;     //101 [CA-LBL-180] [優先度]
                            else if (sStrName == "CA_LBL_TRANS_TIMER_LINK") SSConstLanguage.LanguageData.CaLblTransTimerLink = sStrText;     //103 [CA-LBL-190] [タイマー連動]
                            else if (sStrName == "CA_LBL_TRANS_TIMER_LINK_GROUP_NO") SSConstLanguage.LanguageData.CaLblTransTimerLinkGroupNo = sStrText;     //104 [CA-LBL-200] [タイマー連動グループNo.]
                            else if (sStrName == "CA_LBL_TRANS_TIMER_LINK_TIME") SSConstLanguage.LanguageData.CaLblTransTimerLinkTime = sStrText;     //107 [CA-LBL-210] [タイマー時間]
                            else if (sStrName == "CA_LBL_TRANS_TIMER_LINK_TIME_RANGE") SSConstLanguage.LanguageData.CaLblTransTimerLinkTimeRange = sStrText;     //108 [CA-LBL-220] [（単位：30秒　範囲：0～3600）]
                else if (sStrName == "CA_LBL_TRANS_SCHEDULE_SETTING") SSConstLanguage.LanguageData.CaLblTransScheduleSetting = sStrText;     //111 [CA-LBL-230] [スケジュール設定]
                            else if (sStrName == "CA_LBL_TRANS_WEEKLY_SCHEDULE") SSConstLanguage.LanguageData.CaLblTransWeeklySchedule = sStrText;     //112 [CA-LBL-240] [週間スケジュール]
                            else if (sStrName == "CA_LBL_TRANS_INDIVIDUAL_SCHEDULE") SSConstLanguage.LanguageData.CaLblTransIndividualSchedule = sStrText;     //113 [CA-LBL-250] [個別スケジュール]
                            else if (sStrName == "CA_LBL_TRANS_START_TIME") SSConstLanguage.LanguageData.CaLblTransStartTime = sStrText;     //116 [CA-LBL-260] [呼出開始時間]
                            else if (sStrName == "CA_LBL_TRANS_END_TIME") SSConstLanguage.LanguageData.CaLblTransEndTime = sStrText;     //117 [CA-LBL-270] [呼出終了時間]
                            else if (sStrName == "CA_LBL_TRANS_CALL_GROUP") SSConstLanguage.LanguageData.CaLblTransCallGroup = sStrText;     //118 [CA-LBL-280] [呼出グループ]
                            else if (sStrName == "CA_LBL_TRANS_BTN_ADD") SSConstLanguage.LanguageData.CaLblTransBtnAdd = sStrText;     //119 [CA-LBL-290] [追加]
                            else if (sStrName == "CA_LBL_TRANS_INDIVIDUAL_LIST_TITLE") SSConstLanguage.LanguageData.CaLblTransIndividualListTitle = sStrText;     //120 [CA-LBL-295] [個別設定一覧]

                            //移報器呼出共通設定
                            else if (sStrName == "CA_LBL_TRANS_COMMON_SETTING") SSConstLanguage.LanguageData.CaLblTransCommonSetting = sStrText;     //296 [CA-LBL-300] [移報器呼出共通設定]
                            else if (sStrName == "CA_LBL_TRANS_TALKING_SOUND") SSConstLanguage.LanguageData.CaLblTransTalkingSound = sStrText;     //297 [CA-LBL-310] [通話音]
                            else if (sStrName == "CA_LBL_TRANS_ERROR_SOUND") SSConstLanguage.LanguageData.CaLblTransErrorSound = sStrText;     //297 [CA-LBL-320] [エラー音]
                            else if (sStrName == "CA_LBL_TRANS_CALL_REOPEN") SSConstLanguage.LanguageData.CaLblTransCallReopen = sStrText;     //297 [CA-LBL-330] [自動再呼出]
                            else if (sStrName == "CA_LBL_TRANS_CALL_REOPEN_RDO_ENABLE") SSConstLanguage.LanguageData.CaLblTransCallReopenRdoEnable = sStrText;     //297 [CA-LBL-020] [にする]
                            else if (sStrName == "CA_LBL_TRANS_CALL_REOPEN_RDO_DISABLE") SSConstLanguage.LanguageData.CaLblTransCallReopenRdoDisable = sStrText;     //297 [CA-LBL-025] [にしない]
                            else if (sStrName == "CA_LBL_TRANS_CALL_BUTTON") SSConstLanguage.LanguageData.CaLblTransCallButton = sStrText;     //297 [CA-LBL-340] [呼出ボタン]

                            //機器構成（IXG-DM7025A）
                            //発呼制御設定
                            else if (sStrName == "CA_LBL_INCOM_INDIVIDUAL_SETTING") SSConstLanguage.LanguageData.CaLblIncomIndividualSetting = sStrText;     //124 [CA-LBL-350] [個別設定]
                            else if (sStrName == "CA_LBL_INCOM_AUTO_ANSWER") SSConstLanguage.LanguageData.CaLblIncomAutoAnswer = sStrText;     //128 [CA-LBL-360] [自動着信応答]
                            else if (sStrName == "CA_LBL_INCOM_AUTO_ANSWER_RDO_ON") SSConstLanguage.LanguageData.CaLblIncomAutoAnswerRdoOn = sStrText;     //129 [CA-RDO-050] [オン]
                            else if (sStrName == "CA_LBL_INCOM_AUTO_ANSWER_RDO_OFF") SSConstLanguage.LanguageData.CaLblIncomAutoAnswerRdoOff = sStrText;     //132 [CA-RDO-060] [オフ]
                            else if (sStrName == "CA_LBL_INCOM_RINGING_COUNT_CALLBTN") SSConstLanguage.LanguageData.CaLblIncomRingingCountCallBtn = sStrText;     //126 [CA-LBL-370] [呼出ボタン]
                            else if (sStrName == "CA_LBL_INCOM_RINGING_COUNT_CONTACT_INPUT") SSConstLanguage.LanguageData.CaLblIncomRingingCountContactInput = sStrText;     //127 [CA-LBL-380] [制御端子無圧入力取込]
                            else if (sStrName == "CA_LBL_INCOM_CALL_RECEPT_TONE") SSConstLanguage.LanguageData.CaLblIncomCallReceptTone = sStrText;     //128 [CA-LBL-390] [呼出受付音]
                            else if (sStrName == "CA_LBL_INCOM_RINGING_COUNT") SSConstLanguage.LanguageData.CaLblIncomRingingCount = sStrText;     //129 [CA-LBL-400] [呼出回数]
                            else if (sStrName == "CA_LBL_INCOM_CALL_TONE_CALLBTN") SSConstLanguage.LanguageData.CaLblIncomCallToneCallBtn = sStrText;     //130 [CA-LBL-410] [呼出ボタン]
                            else if (sStrName == "CA_LBL_INCOM_CALL_TONE_CONTACT_INPUT") SSConstLanguage.LanguageData.CaLblIncomCallToneContactInput = sStrText;     //131 [CA-LBL-420] [制御端子無圧入力取込]
                            else if (sStrName == "CA_LBL_INCOM_NORMAL") SSConstLanguage.LanguageData.CaLblIncomNormal = sStrText;     //134 [CA-LBL-430] [通常]
                            else if (sStrName == "CA_LBL_INCOM_CALL_TONE") SSConstLanguage.LanguageData.CaLblIncomCallTone = sStrText;     //135 [CA-LBL-440] [呼出音]
                            else if (sStrName == "CA_LBL_INCOM_IPCALL_PRIORITY") SSConstLanguage.LanguageData.CaLblIncomIpCallPriority = sStrText;     //136 [CA-LBL-450] [発呼優先度]

                            //機器構成（IXG-DM7025A）
                            //ページング設定
                            //ベース設定
                            else if (sStrName == "PA_LBL_BASE_PAGING_SEND_TIME") SSConstLanguage.LanguageData.PaLblBasePagingSendTime = sStrText;     //129 [PA-LBL-150] [ページング発信時間]
                            else if (sStrName == "PA_LBL_BASE_PAGING_SEND_TIME_RANGE") SSConstLanguage.LanguageData.PaLblBasePagingSendTimeRange = sStrText;     //130 [PA-LBL-155] [（0～{0}秒）]
                            else if (sStrName == "PA_LBL_BASE_PAGING_WAIT_TIME") SSConstLanguage.LanguageData.PaLblBasePagingWaitTime = sStrText;     //133 [PA-LBL-160] [ページング待受時間]
                            else if (sStrName == "PA_LBL_BASE_PAGING_WAIT_TIME_RANGE") SSConstLanguage.LanguageData.PaLblBasePagingWaitTimeRange = sStrText;     //134 [PA-LBL-165] [（0～{0}分）]
                            else if (sStrName == "PA_LBL_BASE_URGENT_CALL_FUNC") SSConstLanguage.LanguageData.PaLblBaseUrgentCallFunc = sStrText;     //137 [PA-LBL-170] [緊急呼出機能]
                            else if (sStrName == "PA_LBL_BASE_URGENT_CALL_FUNC_RDO_ENABLE") SSConstLanguage.LanguageData.PaLblBaseUrgentCallFuncRdoEnable = sStrText;     //138 [PA-LBL-010] [する]
                            else if (sStrName == "PA_LBL_BASE_URGENT_CALL_FUNC_RDO_DISABLE") SSConstLanguage.LanguageData.PaLblBaseUrgentCallFuncRdoDisable = sStrText;     //141 [PA-LBL-015] [しない]
                            else if (sStrName == "PA_LBL_BASE_PAGING_LOCK") SSConstLanguage.LanguageData.PaLblBasePagingLock = sStrText;     //145 [PA-LBL-180] [手動ページングの制御ボタン一括操作]
                            else if (sStrName == "PA_LBL_BASE_PAGING_LOCK_RDO_YES") SSConstLanguage.LanguageData.PaLblBasePagingLockRdoYes = sStrText;     //146 [PA-LBL-020] [する]
                            else if (sStrName == "PA_LBL_BASE_PAGING_LOCK_RDO_NO") SSConstLanguage.LanguageData.PaLblBasePagingLockRdoNo = sStrText;     //149 [PA-LBL-025] [しない]

                            //一斉ページング
                            else if (sStrName == "PA_LBL_ALLPAGING_NOTES") SSConstLanguage.LanguageData.PaLblAllPagingNotes = sStrText;     //1584 [PA-LBL-190] [（入力設定No.137に該当するボタンを押下して一斉ページングを実行します。）]

                            //ページング送出
                            else if (sStrName == "PA_LBL_PAGESEND_ATTENTION_MSG") SSConstLanguage.LanguageData.PaLblPageSendAttentionMsg = sStrText;     //60 [PA-LBL-200] [登録不可能なファイルが選択されました。再度ファイルの選択をしてください。]
                            else if (sStrName == "PA_LBL_PAGESEND_INPUT_SETTING_NO") SSConstLanguage.LanguageData.PaLblPageSendInputSettingNo = sStrText;     //150 [PA-LBL-210] [入力設定No.]
                            else if (sStrName == "PA_LBL_PAGESEND_PAGING_TARGET") SSConstLanguage.LanguageData.PaLblPageSendPagingTarget = sStrText;     //156 [PA-LBL-220] [ページング対象]
                            else if (sStrName == "PA_LBL_PAGESEND_PAGING_TARGET_RDO_ALL") SSConstLanguage.LanguageData.PaLblPageSendPagingTargetRdoAll = sStrText;     //157 [PA-LBL-030] [すべて]
                            else if (sStrName == "PA_LBL_PAGESEND_PAGING_TARGET_RDO_GROUP") SSConstLanguage.LanguageData.PaLblPageSendPagingTargetRdoGroup = sStrText;     //160 [PA-LBL-040] [グループ]
            else if (sStrName == "PA_LBL_PAGESEND_PRIORITY") SSConstLanguage.LanguageData.PaLblPageSendPriority = sStrText;     //161 [PA-LBL-230] [優先度]
                            else if (sStrName == "PA_LBL_PAGESEND_PRIORITY_RDO_NORMAL") SSConstLanguage.LanguageData.PaLblPageSendPriorityRdoNormal = sStrText;     //162 [PA-LBL-050] [通常]
                            else if (sStrName == "PA_LBL_PAGESEND_PRIORITY_RDO_URGENT") SSConstLanguage.LanguageData.PaLblPageSendPriorityRdoUrgent = sStrText;     //165 [PA-LBL-060] [緊急]
                            else if (sStrName == "PA_LBL_PAGESEND_FILE_NAME") SSConstLanguage.LanguageData.PaLblPageSendFileName = sStrText;     //167 [PA-LBL-240] [ファイル名]
                            else if (sStrName == "PA_LBL_PAGESEND_RINGING_COUNT") SSConstLanguage.LanguageData.PaLblPageSendRingingCount = sStrText;     //169 [PA-LBL-250] [呼出回数]

                            //機器構成（IXG-DM7025A）
                            //付属機器設定
                            //電気錠設定
                            else if (sStrName == "FU_LBL_ELECTKEY_UNLOCKOPE") SSConstLanguage.LanguageData.FuLblElectKeyUnlockOpe = sStrText;     //166 [FU-LBL-000] [解錠操作]
                            else if (sStrName == "FU_LBL_ELECTKEY_UNLOCKOPE_UNLOCK_KEY") SSConstLanguage.LanguageData.FuLblElectKeyUnlockOpeUnlockKey = sStrText;     //168 [FU-LBL-010] [解錠キー]
                            
                            //呼出時着信音
                            else if (sStrName == "FU_LBL_PAGING_NOTICE_TONE_KIND") SSConstLanguage.LanguageData.FuLblPagingNoticeToneKind = sStrText;     //178 [FU-LBL-040] [ページング予告音種類]
                            else if (sStrName == "FU_LBL_NWCAM_TITLE") SSConstLanguage.LanguageData.FuLblNwCamTitle = sStrText;     //1120 [FU-LBL-065] [ネットワークカメラ]
                            else if (sStrName == "FU_LBL_NWCAM_PROFILE_SETTING") SSConstLanguage.LanguageData.FuLblNwCamProfileSetting = sStrText;     //1121 [FU-LBL-070] [プロファイル設定]
                            else if (sStrName == "FU_LBL_NWCAM_EVENT") SSConstLanguage.LanguageData.FuLblNwCamEvent = sStrText;     //1122 [FU-LBL-075] [イベント]
                            else if (sStrName == "FU_LBL_NWCAM_BTN_EVENT_REGISTRATION") SSConstLanguage.LanguageData.FuLblNwCamBtnEventRegistration = sStrText;     //1263 [FU-LBL-078] [イベント登録]
                            else if (sStrName == "FU_LBL_NWCAM_ID_RANGE") SSConstLanguage.LanguageData.FuLblNwCamIDRange = sStrText;     //1123 [FU-LBL-085]
                            else if (sStrName == "FU_LBL_NWCAM_PASS_RANGE") SSConstLanguage.LanguageData.FuLblNwCamPassRange = sStrText;     //1124 [FU-LBL-090]
                            else if (sStrName == "FU_LBL_NWCAM_CALL_NUMBER_RANGE") SSConstLanguage.LanguageData.FuLblNwCamCallNumberRange = sStrText;     //1125 [FU-LBL-095]
                            else if (sStrName == "FU_LBL_NWCAM_EVENT_NOTES") SSConstLanguage.LanguageData.FuLblNwCamEventNotes = sStrText;     //1126 [FU-LBL-100] [接点イベント端末に入力がされ判定条件を満たした場合、指定した番号へ発呼した上で、呼出音を出力します。]
                            else if (sStrName == "FU_LBL_NWCAM_CALL_TERMINAL") SSConstLanguage.LanguageData.FuLblNwCamCallTerminal = sStrText;     //1127 [FU-LBL-105] [発呼先端末名]
                            else if (sStrName == "FU_LBL_NWCAM_EVENT_SOUND") SSConstLanguage.LanguageData.FuLblNwCamEventSound = sStrText;     //1129 [FU-LBL-110] [イベント音]
                            else if (sStrName == "FU_LBL_NWCAM_EVENT_SOUND_COUNT") SSConstLanguage.LanguageData.FuLblNwCamEventSoundCount = sStrText;     //1130 [FU-LBL-115] [イベント音回数（電話交換）]
                            else if (sStrName == "FU_LBL_NWCAM_TOPIC_DELETE") SSConstLanguage.LanguageData.FuLblNwCamTopicDelete = sStrText;     //1132 [FU-LBL-120] [トピック削除]

                            //トイレコール設定
                            else if (sStrName == "FU_LBL_TOILETCALL_SETTING1") SSConstLanguage.LanguageData.FuLblToiletCallSetting1 = sStrText;     //185 [FU-LBL-130] [認証キー]
                            else if (sStrName == "FU_LBL_TOILETCALL_SETTING2") SSConstLanguage.LanguageData.FuLblToiletCallSetting2 = sStrText;     //187 [FU-LBL-140]
                            else if (sStrName == "FU_LBL_TOILETCALL_SETTING3") SSConstLanguage.LanguageData.FuLblToiletCallSetting3 = sStrText;     //189 [FU-LBL-150] [撮像装置登録]
                            else if (sStrName == "FU_LBL_TOILETCALL_IPV4") SSConstLanguage.LanguageData.FuLblToiletCallIpv4 = sStrText;     //190[FU-LBL-160]
                            else if (sStrName == "FU_LBL_TOILETCALL_IPV6") SSConstLanguage.LanguageData.FuLblToiletCallIpv6 = sStrText;     //192[FU-LBL-170]
                            else if (sStrName == "FU_LBL_TOILETCALL_DELETE") SSConstLanguage.LanguageData.FuLblToiletCallDelete = sStrText;     //198 [FU-LBL-180] [トイレコールの設定をすべて削除]
                            else if (sStrName == "FU_LBL_TOILETCALL_RESTORATION_SETTING") SSConstLanguage.LanguageData.FuLblToiletCallRestorationSetting = sStrText;     //199 [FU-LBL-185] [復旧設定]
                            else if (sStrName == "FU_LBL_TOILETCALL_CONTACT_INPUT") SSConstLanguage.LanguageData.FuLblToiletCallContactInput = sStrText;     //200 [FU-LBL-190] [制御端子無圧入力取込]
                            else if (sStrName == "FU_LBL_TOILETCALL_CONSECUTIVE_NO") SSConstLanguage.LanguageData.FuLblToiletCallConsecutiveNo = sStrText;     //201 [FU-LBL-195] [連番]
                            else if (sStrName == "FU_LBL_TOILETCALL_IPV4_ADDRESS") SSConstLanguage.LanguageData.FuLblToiletCallIpv4Address = sStrText; //fu_TOILETCALL_036
                            else if (sStrName == "FU_LBL_TOILETCALL_IPV6_ADDRESS") SSConstLanguage.LanguageData.FuLblToiletCallIpv6Address = sStrText;

                            //メール設定
                            else if (sStrName == "FU_LBL_MAIL_SERVER") SSConstLanguage.LanguageData.FuLblMailServer = sStrText;     //294 [FU-LBL-220] [メールサーバー]
                            else if (sStrName == "FU_LBL_MAIL_SERVER_NAME") SSConstLanguage.LanguageData.FuLblMailServerName = sStrText;     //294 [FU-LBL-230] [メールサーバー名]
                            else if (sStrName == "FU_LBL_MAIL_SERVER_PORT_NO") SSConstLanguage.LanguageData.FuLblMailServerPortNo = sStrText;     //294 [FU-LBL-240] [メールサーバーポート番号]
                            else if (sStrName == "FU_LBL_MAIL_SMTP_ENCRYPTION") SSConstLanguage.LanguageData.FuLblMailSmtpEncryption = sStrText;     // ［SMTP暗号化方式］               SMTP暗号化方式
                            else if (sStrName == "FU_LBL_MAIL_SMTP_ENCRYPTION_GUIDE") SSConstLanguage.LanguageData.FuLblMailSmtpEncryptionGuide = sStrText;     // ［（以下の場合、00が指定されているとみなします）］
                            else if (sStrName == "FU_LBL_MAIL_RDO_SMTP_ENCRYPTION_NONE") SSConstLanguage.LanguageData.FuLblMailRdoSmtpEncryptionNone = sStrText;     // ［暗号化しない（通信は平文となります）］
                            else if (sStrName == "FU_LBL_MAIL_RDO_SMTP_ENCRYPTION_TLS") SSConstLanguage.LanguageData.FuLblRdoSmtpEncryptionTls = sStrText;     // ［TLSによる暗号化（コネクションの確立時点から通信が暗号化されます）］
            else if (sStrName == "FU_LBL_MAIL_RDO_SMTP_ENCRYPTION_STARTTLS") SSConstLanguage.LanguageData.FuLblRdoSmtpEncryptionStartTls = sStrText;     // ［STARTTLSによる暗号化（通信が平文では確立された後で暗号化されます）］
                            else if (sStrName == "FU_LBL_MAIL_AUTHEN") SSConstLanguage.LanguageData.FuLblMailAuthen = sStrText;     //296 [FU-LBL-260] [認証]
                            else if (sStrName == "FU_LBL_MAIL_SMTP_AUTHEN") SSConstLanguage.LanguageData.FuLblMailSmtpAuthen = sStrText;     //296 [FU-LBL-262] [SMTP認証するか]
                            else if (sStrName == "FU_LBL_MAIL_AUTHEN_MODE") SSConstLanguage.LanguageData.FuLblMailAuthenMode = sStrText;     //296 [FU-LBL-264] [認証方式]
                            else if (sStrName == "FU_LBL_MAIL_AUTHEN_ID") SSConstLanguage.LanguageData.FuLblMailAuthenId = sStrText;     //296 [FU-LBL-266] [ユーザーID]
                            else if (sStrName == "FU_LBL_MAIL_AUTHEN_PASS") SSConstLanguage.LanguageData.FuLblMailAuthenPass = sStrText;     //296 [FU-LBL-268] [ユーザーパスワード]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD") SSConstLanguage.LanguageData.FuLblMailSubmitAdd = sStrText;     //298 [FU-LBL-270] [送信先設定]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_1") SSConstLanguage.LanguageData.FuLblMailSubmitAdd1 = sStrText;     //298 [FU-LBL-280] [送信先1]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_2") SSConstLanguage.LanguageData.FuLblMailSubmitAdd2 = sStrText;     //298 [FU-LBL-281] [送信先2]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_3") SSConstLanguage.LanguageData.FuLblMailSubmitAdd3 = sStrText;     //298 [FU-LBL-282] [送信先3]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_4") SSConstLanguage.LanguageData.FuLblMailSubmitAdd4 = sStrText;     //298 [FU-LBL-283] [送信先4]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_5") SSConstLanguage.LanguageData.FuLblMailSubmitAdd5 = sStrText;     //298 [FU-LBL-284] [送信先5]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_6") SSConstLanguage.LanguageData.FuLblMailSubmitAdd6 = sStrText;     //298 [FU-LBL-285] [送信先6]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_7") SSConstLanguage.LanguageData.FuLblMailSubmitAdd7 = sStrText;     //298 [FU-LBL-286] [送信先7]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_8") SSConstLanguage.LanguageData.FuLblMailSubmitAdd8 = sStrText;     //298 [FU-LBL-287] [送信先8]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_9") SSConstLanguage.LanguageData.FuLblMailSubmitAdd9 = sStrText;     //298 [FU-LBL-288] [送信先9]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_10") SSConstLanguage.LanguageData.FuLblMailSubmitAdd10 = sStrText;     //298 [FU-LBL-289] [送信先10]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITADD_ADMIN") SSConstLanguage.LanguageData.FuLblMailSubmitAddAdmin = sStrText;     //297 [FU-LBL-290] [管理者メールアドレス]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger = sStrText;     //310 [FU-LBL-300] [送信トリガー設定]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_TRIGGER") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerTrigger = sStrText;     //1720 [FU-LBL-305] [送信トリガ]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_ADDRESS") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerAddress = sStrText;     //1719 [FU-LBL-310] [宛先]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_1") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger1 = sStrText;     //312 [FU-LBL-320] [送信トリガー1]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_2") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger2 = sStrText;     //313 [FU-LBL-321] [送信トリガー2]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_3") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger3 = sStrText;     //314 [FU-LBL-322] [送信トリガー3]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_4") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger4 = sStrText;     //315 [FU-LBL-323] [送信トリガー4]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_5") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger5 = sStrText;     //316 [FU-LBL-324] [送信トリガー5]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_6") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger6 = sStrText;     //317 [FU-LBL-325] [送信トリガー6]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_7") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger7 = sStrText;     //318 [FU-LBL-326] [送信トリガー7]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_8") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger8 = sStrText;     //319 [FU-LBL-327] [送信トリガー8]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_9") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger9 = sStrText;     //320 [FU-LBL-328] [送信トリガー9]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_10") SSConstLanguage.LanguageData.FuLblMailSubmitTrigger10 = sStrText;     //321 [FU-LBL-329] [送信トリガー10]
                            else if (sStrName == "FU_LBL_MAIL_SEND_TEST") SSConstLanguage.LanguageData.FuLblMailSendTest = sStrText;     //323 [FU-LBL-330] [メール送信テスト]
                            else if (sStrName == "FU_BTN_MAIL_SEND") SSConstLanguage.LanguageData.FuBtnMailSend = sStrText;     //324 [FU-LBL-340] [テストメール送信]
                            else if (sStrName == "FU_LBL_MAIL_SEND_COMMENT1") SSConstLanguage.LanguageData.FuLblMailSendComment1 = sStrText;     //328 [FU-LBL-350] [※本試験はDMを使用しません。]
                            else if (sStrName == "FU_LBL_MAIL_SEND_COMMENT_SOFT1") SSConstLanguage.LanguageData.FuLblMailSendCommentSoft1 = sStrText;     //329 [FU-LBL-360] [※本試験はSupport Toolを使用します。]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_NORMAL_CALL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerNormalCall = sStrText;     //330 [FU-LBL-900] [通常着信]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_NORMAL_CALL_RECV") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerNormalCallRecv = sStrText;     //331 [FU-LBL-905] [通常着信受信時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_PRIORITY_CALL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerPriorityCall = sStrText;     //332 [FU-LBL-910] [優先着信]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_PRIORITY_CALL_RECV") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerPriorityCallRecv = sStrText;     //333 [FU-LBL-915] [優先着信受信時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_URGENT_CALL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerUrgentCall = sStrText;     //334 [FU-LBL-920] [緊急着信]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_URGENT_CALL_RECV") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerUrgentCallRecv = sStrText;     //335 [FU-LBL-925] [緊急着信受信時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_UNLOCK_STATE_NOTIFY") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerUnlockStateNotify = sStrText;     //336 [FU-LBL-930] [解錠状態通知発信時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_RESTORED_NOTIFY_LIGHT") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerRestoredNotifyLight = sStrText;     //337 [FU-LBL-935] [回転灯復旧通知発信時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_RESTORED_NOTIFY_TOILET") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerRestoredNotifyToilet = sStrText;     //338 [FU-LBL-940] [トイレ呼出復旧通知発信時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_CALL_FAIL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerCallFail = sStrText;     //339 [FU-LBL-945] [発呼失敗時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_DATALINK_ERROR") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerDataLinkError = sStrText;     //340 [FU-LBL-950] [データリンクエラー発生時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_DEVICE_RESTART") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerDeviceRestart = sStrText;     //341 [FU-LBL-955] [端末再起動発生時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_APP_RESTART") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerAppRestart = sStrText;     //342 [FU-LBL-957] [アプリ再起動発生時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_SD_CARD_ERROR") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerSdCardError = sStrText;     //343 [FU-LBL-960] [SDカードエラー発生時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_STORAGE_ERROR") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerStorageError = sStrText;     //344 [FU-LBL-965] [ストレージエラー発生時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_REC_FULL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerRecFull = sStrText;     //345 [FU-LBL-967] [録音フル発生時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_LINE_SUPERVISION_NORMAL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerLineSupervisionNormal = sStrText;     //346 [FU-LBL-970] [回線監視復旧時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_LINE_SUPERVISION_ABNORMAL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerLineSupervisionAbnormal = sStrText;     //347 [FU-LBL-975] [回線監視異常時]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_FAILURE_SUPERVISION_NORMAL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerFailureSupervisionNormal = sStrText;     //348 [FU-LBL-980] [機器故障復旧時]
            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_FAILURE_SUPERVISION_ABNORMAL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerFailureSupervisionAbnormal = sStrText;     //349 [FU-LBL-985] [機器故障異常時]
                            else if (sStrName == "FU_LBL_MAIL_SEND_LOG_SETTING") SSConstLanguage.LanguageData.FuLblMailSendLogSetting = sStrText;     //350 [FU-LBL-990] [メール送信ログ設定]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_SEND_LOG") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerSendLog = sStrText;     //351 [FU-LBL-995] [送信トリガー]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_SEND_LOG_TIME") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerSendLogTime = sStrText;     //352 [FU-LBL-1000] [デバイス実行時間]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_SEND_LOG_INTERVAL") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerSendLogInterval = sStrText;     //353 [FU-LBL-1005] [送信周期]
                            else if (sStrName == "FU_LBL_MAIL_SEND_LOG_SUBJECT") SSConstLanguage.LanguageData.FuLblMailSendLogSubject = sStrText;     //354 [FU-LBL-1010] [件名]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_CHAR_CODE") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerCharCode = sStrText;     //355 [FU-LBL-1015] [文字コード]
                            else if (sStrName == "FU_LBL_MAIL_SUBMITTRIGGER_SUBJECT") SSConstLanguage.LanguageData.FuLblMailSubmitTriggerSubject = sStrText;     //356 [FU-LBL-1020] [件名]
                            else if (sStrName == "FU_LBL_MAIL_OTHER") SSConstLanguage.LanguageData.FuLblMailOhter = sStrText;     //357 [FU-LBL-1030] [その他]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_CHAR_CODE") SSConstLanguage.LanguageData.FuLblMailOtherCharCode = sStrText;     //358 [FU-LBL-1035] [文字コード]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_FILE_ATTACH") SSConstLanguage.LanguageData.FuLblMailOtherFileAttach = sStrText;     //359 [FU-LBL-1040] [ファイル添付]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_FILE_ATTACH_YES") SSConstLanguage.LanguageData.FuLblMailOtherFileAttachYes = sStrText;     // [FU-LBL-1045] [する]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_FILE_ATTACH_NO") SSConstLanguage.LanguageData.FuLblMailOtherFileAttachNo = sStrText;     // [FU-LBL-1050] [しない]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_FILE_ATTACH_ATTENTION") SSConstLanguage.LanguageData.FuLblMailOtherFileAttachAttention = sStrText;     //360 [FU-LBL-1055] [添付するデータサイズは1件最大300KBまでです。]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_ATTACH_FILE_NAME") SSConstLanguage.LanguageData.FuLblMailOtherAttachFileName = sStrText;     //361 [FU-LBL-1060] [添付ファイル名]
                            else if (sStrName == "FU_LBL_MAIL_OTHER_ONLY_DOORPHONE_WITH_CAMERA") SSConstLanguage.LanguageData.FuLblMailOtherOnlyDoorPhoneWithCamera = sStrText;     //362 [FU-LBL-1065] [※ドアホンの場合のみ]

                            //CGI
                            else if (sStrName == "FU_LBL_CGI_USE_CGI") SSConstLanguage.LanguageData.FuLblCgiUseCgi = sStrText;     //363 [FU-LBL-1100] [CGIを利用するか]
                            else if (sStrName == "FU_LBL_CGI_RDO_USE") SSConstLanguage.LanguageData.FuLblCgiRdoUse = sStrText;     //1262 [FU-LBL-011] [利用する]
                            else if (sStrName == "FU_LBL_CGI_RDO_NOT_USE") SSConstLanguage.LanguageData.FuLblCgiRdoNotUse = sStrText;     //1270 [FU-LBL-013] [利用しない]

                            //SIF
                            else if (sStrName == "FU_LBL_SIF_USE_SIF") SSConstLanguage.LanguageData.FuLblSifUseSif = sStrText;     //1325 [FU-LBL-1105] [SIFを利用するか]
                            else if (sStrName == "FU_LBL_SIF_USE_SIP_URI_FORMAT") SSConstLanguage.LanguageData.FuLblSifUseSifUriFormat = sStrText;     //2160 [FU-LBL-1110] [SIP-URI形式にする]
                            else if (sStrName == "FU_LBL_SIF_RDO_USE") SSConstLanguage.LanguageData.FuLblSifRdoUse = sStrText;     //1262 [FU-LBL-011] [利用する]
                            else if (sStrName == "FU_LBL_SIF_RDO_NOT_USE") SSConstLanguage.LanguageData.FuLblSifRdoNotUse = sStrText;     //1270 [FU-LBL-013] [利用しない]
                            else if (sStrName == "FU_LBL_SIF_TRANS_SETTING") SSConstLanguage.LanguageData.FuLblSifTransSetting = sStrText;     //58 [FU-LBL-1150] [転送先設定]
                            else if (sStrName == "FU_LBL_SIF_SEND_COMMENT_SOFT_NOTES_8") SSConstLanguage.LanguageData.FuLblSifSendCommentSoftNotes8 = sStrText;     //D1 [FU-LBL-1200]
                            else if (sStrName == "FU_LBL_SIF_CONSECUTIVE_NO") SSConstLanguage.LanguageData.FuLblSifConsecutiveNo = sStrText;     //1711 [FU-LBL-005] [連番]
                            else if (sStrName == "FU_LBL_SIF_PROGRAM_TYPE") SSConstLanguage.LanguageData.FuLblSifProgramType = sStrText;     //1712 [FU-LBL-010] [転送先プログラム種別]
                            else if (sStrName == "FU_LBL_SIF_IPV4") SSConstLanguage.LanguageData.FuLblSifIpv4 = sStrText;     //1713[FU-LBL-015] [IPv4]
                            else if (sStrName == "FU_LBL_SIF_IPV4_RANGE") SSConstLanguage.LanguageData.FuLblSifIpv4Range = sStrText;     //1714 [FU-LBL-016] [（IPv4アドレスで入力してください）]
                            else if (sStrName == "FU_LBL_SIF_IPV6") SSConstLanguage.LanguageData.FuLblSifIpv6 = sStrText;     //1715 [FU-LBL-020] [IPv6]
                            else if (sStrName == "FU_LBL_SIF_PORT_NO") SSConstLanguage.LanguageData.FuLblSifPortNo = sStrText;     //1716 [FU-LBL-025] [ポート番号]
                            else if (sStrName == "FU_LBL_SIF_SSL") SSConstLanguage.LanguageData.FuLblSifSsl = sStrText;     //2244 [FU-LBL-026] [SSL通信用ポート使用]
                            else if (sStrName == "FU_LBL_SIF_CONNECTION_METHOD") SSConstLanguage.LanguageData.FuLblSifConnectionMethod = sStrText;     //2947 [FU-LBL-027] [SIFデバイス制御命令形式使用]
                            else if (sStrName == "FU_LBL_SIF_SEND_TRIGGER") SSConstLanguage.LanguageData.FuLblSifSendTrigger = sStrText;     //1717 [FU-LBL-030] [送信トリガー]
            else if (sStrName == "FU_LBL_SIF_SEND_TRIGGER_2") SSConstLanguage.LanguageData.FuLblSifSendTrigger2 = sStrText;     //1729 [FU-LBL-035] [送信トリガー2]
                            else if (sStrName == "FU_LBL_SIF_SEND_INTERVAL") SSConstLanguage.LanguageData.FuLblSifSendInterval = sStrText;     //1718 [FU-LBL-040] [送信周期]
                            else if (sStrName == "FU_LBL_SIF_RDO_TIME_UNIT_SEC") SSConstLanguage.LanguageData.FuLblSifRdoTimeUnitSec = sStrText;     //1755 [FU-LBL-041] [秒単位]
                            else if (sStrName == "FU_LBL_SIF_RDO_TIME_UNIT_MIN") SSConstLanguage.LanguageData.FuLblSifRdoTimeUnitMin = sStrText;     //1760 [FU-LBL-042] [分単位]
                            else if (sStrName == "FU_LBL_SIF_TIME_UNIT_SEC") SSConstLanguage.LanguageData.FuLblSifTimeUnitSec = sStrText;     //1745 [FU-LBL-045] [秒]
                            else if (sStrName == "FU_LBL_SIF_TIME_UNIT_MIN") SSConstLanguage.LanguageData.FuLblSifTimeUnitMin = sStrText;     //1750 [FU-LBL-050] [分]
                            else if (sStrName == "FU_LBL_SIF_INI_FILE_TITLE") SSConstLanguage.LanguageData.FuLblSifIniFileTitle = sStrText;     //1726 [FU-LBL-055] [device.ini ファイル]
                            else if (sStrName == "FU_LBL_SIF_INI") SSConstLanguage.LanguageData.FuLblSifIni = sStrText;     //1730 [FU-LBL-060] [device.ini]
                            else if (sStrName == "FU_LBL_SIF_CONFINI") SSConstLanguage.LanguageData.FuLblSifConfIni = sStrText;     //2944 [FU-LBL-061] [config.ini]
                            else if (sStrName == "FU_LBL_SIF_INI_NOTE") SSConstLanguage.LanguageData.FuLblSifIniNote = sStrText;     //1731 [FU-LBL-065] [※SIFのデバイス制御を利用する場合はFSV内の「SIF制御装置上のディレクトリ」に物理装置データを配置する必要があります。物理装置が多数の場合にはファイルサイズが大きくなるため、注意が必要です[device.ini　の格納場所は{0}]。]
                            else if (sStrName == "FU_LBL_SIF_MEMORY_ERROR") SSConstLanguage.LanguageData.FuLblSifMemoryError = sStrText;

                            //REC
                            else if (sStrName == "FU_LBL_REC_MODE") SSConstLanguage.LanguageData.FuLblRecMode = sStrText;     //2157 [FU-LBL-1300] [録音モード]
                            else if (sStrName == "FU_LBL_REC_MODE_RDO_NONE") SSConstLanguage.LanguageData.FuLblRecModeRdoNone = sStrText;     //2160 [FU-LBL-010] [なし]
                            else if (sStrName == "FU_LBL_REC_MODE_RDO_NORMAL") SSConstLanguage.LanguageData.FuLblRecModeRdoNormal = sStrText;     //2163 [FU-LBL-020] [通常]
                            else if (sStrName == "FU_LBL_REC_MODE_RDO_CONTINUOUS") SSConstLanguage.LanguageData.FuLblRecModeRdoContinuous = sStrText;     //2166 [FU-LBL-025] [連続]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER") SSConstLanguage.LanguageData.FuLblRecSupervisionTrigger = sStrText;     //2169 [FU-LBL-1305] [録音監視トリガー]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_CALL_SEND") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbCallSend = sStrText;     // [FU-LBL-025] [呼出し発信時]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_CALL_RECV") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbCallRecv = sStrText;     // [FU-LBL-026] [呼出し受信時]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_TALK_START") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbTalkStart = sStrText;     // [FU-LBL-027] [通話開始時]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_TALKING") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbTalking = sStrText;     // [FU-LBL-040] [通話中]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_MONITORING") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbMonitoring = sStrText;     // [FU-LBL-042] [自端末監視時]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_MONITORED") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbMonitored = sStrText;     // [FU-LBL-044] [他端末監視時]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_CHB_SCHEDULING") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbScheduling = sStrText;     // [FU-LBL-050] [録音[IP端末]スケジューリング]
                            else if (sStrName == "FU_LBL_REC_SUPERVISION_TRIGGER_NOTES") SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerNotes = sStrText;     //2186 [FU-LBL-1310] [（録音方式が通常と連続時、録音監視トリガーで選択した機能が動作した場合、音声の録音を行います。）]
                            else if (sStrName == "FU_LBL_REC_CHANNEL") SSConstLanguage.LanguageData.FuLblRecChannel = sStrText;     //2156 [FU-LBL-1315] [制御対象装置  ] 2018-7-9 末尾のｽﾍﾟｰｽ削除
                            else if (sStrName == "FU_LBL_REC_CHANNEL_RDO_IX") SSConstLanguage.LanguageData.FuLblRecChannelRdoIx = sStrText;     //2193 [FU-LBL-010] [IX機器]
                            else if (sStrName == "FU_LBL_REC_CHANNEL_RDO_IP_CAMERA") SSConstLanguage.LanguageData.FuLblRecChannelRdoIpCamera = sStrText;     //2196 [FU-LBL-020] [IPカメラ]
                            else if (sStrName == "FU_LBL_REC_OVERWRITTEN_FUNC") SSConstLanguage.LanguageData.FuLblRecOverwrittenFunc = sStrText;     //2172 [FU-LBL-1320] [上書き防止機能]
                            else if (sStrName == "FU_LBL_REC_OVERWRITTEN_FUNC_RDO_FORBID") SSConstLanguage.LanguageData.FuLblRecOverwrittenFuncRdoForbid = sStrText;     //2175 [FU-LBL-010] [禁止する]
                            else if (sStrName == "FU_LBL_REC_OVERWRITTEN_FUNC_RDO_NOT_FORBID") SSConstLanguage.LanguageData.FuLblRecOverwrittenFuncRdoNotForbid = sStrText;     //2178 [FU-LBL-020] [禁止しない]
                            else if (sStrName == "FU_LBL_REC_DIVIDETIME") SSConstLanguage.LanguageData.FuLblRecDivideTime = sStrText;     //2183 [FU-LBL-1325] [分割時間]
                            else if (sStrName == "FU_LBL_REC_AUTOSTOP_TIME") SSConstLanguage.LanguageData.FuLblRecAutoStopTime = sStrText;     //2184 [FU-LBL-1330] [録音自動終了時間]
                            else if (sStrName == "FU_LBL_REC_MANUAL_CONTROL_FUNC") SSConstLanguage.LanguageData.FuLblRecManualControlFunc = sStrText;     //2187 [FU-LBL-1335] [録音手動制御機能]
                            else if (sStrName == "FU_LBL_REC_MANUAL_CONTROL_FUNC_RDO_PERMIT") SSConstLanguage.LanguageData.FuLblRecManualControlFuncRdoPermit = sStrText;     //2190 [FU-LBL-010] [許可する]
                            else if (sStrName == "FU_LBL_REC_MANUAL_CONTROL_FUNC_RDO_NOT_PERMIT") SSConstLanguage.LanguageData.FuLblRecManualControlFuncRdoNotPermit = sStrText;     //2193 [FU-LBL-020] [許可しない]
                            else if (sStrName == "FU_LBL_REC_ADD_FUNC") SSConstLanguage.LanguageData.FuLblRecAddFunc = sStrText;     //2198 [FU-LBL-1340] [追加録音機能]
                            else if (sStrName == "FU_LBL_REC_ADD_FUNC_RDO_RECORD") SSConstLanguage.LanguageData.FuLblRecAddFuncRdoRecord = sStrText;     //2201 [FU-LBL-010] [録音する]
                            else if (sStrName == "FU_LBL_REC_ADD_FUNC_RDO_NOT_RECORD") SSConstLanguage.LanguageData.FuLblRecAddFuncRdoNotRecord = sStrText;     //2204 [FU-LBL-020] [録音しない]
                            else if (sStrName == "FU_LBL_REC_SCHEDULE_SETTING") SSConstLanguage.LanguageData.FuLblRecScheduleSetting = sStrText;     //2205 [FU-LBL-1345] [スケジュール設定]           2018-09-06
                            else if (sStrName == "FU_LBL_REC_WEEKLY_SCHEDULE") SSConstLanguage.LanguageData.FuLblRecWeeklySchedule = sStrText;     //2208 [FU-LBL-1350] [週間スケジュール]           2018-09-06

                            //制御メッセージ設定
                            else if (sStrName == "FU_LBL_LOCMES_START_TALK") SSConstLanguage.LanguageData.FuLblLocMesStartTalk = sStrText;     //2223 [FU-LBL-1400] [通話開始操作]
                            else if (sStrName == "FU_LBL_LOCMES_RECEIVE_KEY") SSConstLanguage.LanguageData.FuLblLocMesReceiveKey = sStrText;     //2225 [FU-LBL-1415] [受付キー]
                            else if (sStrName == "FU_LBL_LOCMES_CONSECUTIVE_NO") SSConstLanguage.LanguageData.FuLblLocMesConsecutiveNo = sStrText;     //2224 [FU-LBL-1430] [連番]
                            else if (sStrName == "FU_LBL_LOCMES_AUTHENTICATION_KEY") SSConstLanguage.LanguageData.FuLblLocMesAuthenticationKey = sStrText;     //2223 [FU-LBL-1435] [認証キー]
                            else if (sStrName == "FU_LBL_LOCMES_SELECT_MESSAGE") SSConstLanguage.LanguageData.FuLblLocMesSelectMessage = sStrText;     //2229 [FU-LBL-1440] [メッセージ選択]

                            //CHIME(DMのみ）
                            else if (sStrName == "FU_LBL_CHIME_WEEKLY_SCHEDULE") SSConstLanguage.LanguageData.FuLblChimeWeeklySchedule = sStrText;                            //2027 [FU-LBL-1500] [週間スケジュール]
                            else if (sStrName == "FU_LBL_CHIME_INDIVIDUAL_SCHEDULE") SSConstLanguage.LanguageData.FuLblChimeIndividualSchedule = sStrText;                    //2036 [FU-LBL-1505] [個別スケジュール]
                            else if (sStrName == "FU_LBL_CHIME_START_TIME") SSConstLanguage.LanguageData.FuLblChimeStartTime = sStrText;                                     //2039 [FU-LBL-1515] [チャイム制御開始時間]
                            else if (sStrName == "FU_LBL_CHIME_SOUND") SSConstLanguage.LanguageData.FuLblChimeSound = sStrText;                                              //2047 [FU-LBL-1520] [チャイム音]
                            else if (sStrName == "FU_LBL_CHIME_BTN_ADD") SSConstLanguage.LanguageData.FuLblChimeBtnAdd = sStrText;                                           //2048 [FU-LBL-1530] [追加]
                            else if (sStrName == "FU_LBL_CHIME_INDIVIDUAL_LIST_TITLE") SSConstLanguage.LanguageData.FuLblChimeIndividualListTitle = sStrText;                 //[個別設定一覧]
                            
                            else if (sStrName == "FU_LBL_CSR_COUNTRY") SSConstLanguage.LanguageData.FuLblCsrCountry = sStrText;     //2245 [FU-LBL-057] [国]
                            else if (sStrName == "FU_LBL_CSR_PREFECTURES") SSConstLanguage.LanguageData.FuLblCsrPrefectures = sStrText;     //2246 [FU-LBL-059] [都道府県]
                            else if (sStrName == "FU_LBL_CSR_MUNICIPALITY") SSConstLanguage.LanguageData.FuLblCsrMunicipality = sStrText;     //2248 [FU-LBL-060] [市区町村]
                            else if (sStrName == "FU_LBL_CSR_ORGANIZATION") SSConstLanguage.LanguageData.FuLblCsrOrganization = sStrText;     //2251 [FU-LBL-061] [組織名]
                            else if (sStrName == "FU_LBL_CSR_DEPARTMENT") SSConstLanguage.LanguageData.FuLblCsrDepartment = sStrText;     //2253 [FU-LBL-062] [部署名]
                            else if (sStrName == "FU_LBL_CSR_COMMONNAME") SSConstLanguage.LanguageData.FuLblCsrCommonName = sStrText;     //2255 [FU-LBL-063] [コモンネーム]
                            else if (sStrName == "FU_LBL_CSR_BTN_REQUESTFORMATION") SSConstLanguage.LanguageData.FuLblCsrBtnRequestFormation = sStrText;     //2261 [FU-LBL-064] [要求作成]
                            else if (sStrName == "FU_LBL_CSR_REQUIRED_NOTES") SSConstLanguage.LanguageData.FuLblCsrRequiredNotes = sStrText;     //2258 [FU-LBL-066] [※は必須項目]

                            else if (sStrName == "FU_LBL_HTTPS_CA_CERTIFICATE") SSConstLanguage.LanguageData.FuLblHttpsCaCertificate = sStrText;     //544 [FU-LBL-067] [CA証明書ファイル設定]
                            else if (sStrName == "FU_LBL_HTTPS_SERVER_CERTIFICATE") SSConstLanguage.LanguageData.FuLblHttpsServerCertificate = sStrText;     //547 [FU-LBL-068] [サーバー証明書ファイル設定]
                            else if (sStrName == "FU_LBL_HTTPS") SSConstLanguage.LanguageData.FuLblHttps = sStrText;     //1249 [FU-LBL-069] [設定手順]

                            else if (sStrName == "FU_LBL_IEEE802") SSConstLanguage.LanguageData.FuLblIeee802 = sStrText;     //405 [FU-LBL-070] [クライアント証明書設定]
                            else if (sStrName == "FU_LBL_IEEE802_SETTING") SSConstLanguage.LanguageData.FuLblIeee802Setting = sStrText;     //1617 [FU-LBL-075] [設定手順]
                            else if (sStrName == "FU_LBL_IEEE802_ATTENTION") SSConstLanguage.LanguageData.FuLblIeee802Attention = sStrText;     //2262 [FU-LBL-080] [※使用可能なファイルの拡張子：.txt,.cer,.pem,.key,.json]
                            else if (sStrName == "FU_LBL_IEEE802_RDO_USE") SSConstLanguage.LanguageData.FuLblIeee802RdoUse = sStrText;     //1262 [FU-LBL-085] [利用する]
                            else if (sStrName == "FU_LBL_IEEE802_RDO_NOT_USE") SSConstLanguage.LanguageData.FuLblIeee802RdoNotUse = sStrText;     //1270 [FU-LBL-090] [利用しない]
                            else if (sStrName == "FU_LBL_IEEE802_EAP_SYSTEM") SSConstLanguage.LanguageData.FuLblIeee802EapSystem = sStrText;     //421 [FU-LBL-095] [EAP方式]
                            else if (sStrName == "FU_LBL_IEEE802_EAP_SYSTEM_RDO_TLS") SSConstLanguage.LanguageData.FuLblIeee802EapSystemRdoTls = sStrText;     //423 [FU-LBL-100] [EAP-TLS]
                            else if (sStrName == "FU_LBL_IEEE802_EAP_SYSTEM_RDO_PEAP") SSConstLanguage.LanguageData.FuLblIeee802EapSystemRdoPeap = sStrText;     //423 [FU-LBL-101] [EAP-PEAP]
                            else if (sStrName == "FU_LBL_IEEE802_EAP_USER_NAME") SSConstLanguage.LanguageData.FuLblIeee802EapUserName = sStrText;     //424 [FU-LBL-105] [EAPユーザー名]
                            else if (sStrName == "FU_LBL_IEEE802_EAP_PASSWORD") SSConstLanguage.LanguageData.FuLblIeee802EapPassword = sStrText;     //425 [FU-LBL-110] [EAPパスワード]
                            else if (sStrName == "FU_LBL_IEEE802_CA_AUTHENTICATION") SSConstLanguage.LanguageData.FuLblIeee802CaAuthentication = sStrText;     //426 [FU-LBL-115] [CA証明書]
                            else if (sStrName == "FU_LBL_IEEE802_CLIENT_AUTHENTICATION") SSConstLanguage.LanguageData.FuLblIeee802ClientAuthentication = sStrText;     //427 [FU-LBL-120] [クライアント証明書]
                            else if (sStrName == "FU_LBL_IEEE802_CLIENT_PRIVATE_KEY") SSConstLanguage.LanguageData.FuLblIeee802ClientPrivateKey = sStrText;     //428 [FU-LBL-125] [クライアント証明書（秘密鍵）]
                            else if (sStrName == "FU_LBL_IEEE802_BTN_DELETE") SSConstLanguage.LanguageData.FuLblIeee802BtnDelete = sStrText;     //429 [FU-LBL-130] [削除]

                            else if (sStrName == "FU_LBL_SCREEN_MODE") SSConstLanguage.LanguageData.FuLblScreenMode = sStrText;     //431 [FU-LBL-132] [移報器画面モード]
                            else if (sStrName == "FU_LBL_SCREEN_MODE_RDO_NORMAL") SSConstLanguage.LanguageData.FuLblScreenModeRdoNormal = sStrText;     //432 [FU-LBL-010] [通常画面モード]
                            else if (sStrName == "FU_LBL_SCREEN_MODE_RDO_RECEPTION") SSConstLanguage.LanguageData.FuLblScreenModeRdoReception = sStrText;     //434 [FU-LBL-020] [受付画面モード]
                            else if (sStrName == "FU_LBL_NORMAL_MODE_SETTING") SSConstLanguage.LanguageData.FuLblNormalModeSetting = sStrText;     //1257 [FU-LBL-140] [通常画面モード設定]
                            else if (sStrName == "FU_LBL_SCREEN_TOP") SSConstLanguage.LanguageData.FuLblScreenTop = sStrText;     //2263 [FU-LBL-145] [画面上部]
                            else if (sStrName == "FU_LBL_SCREEN_TOP_RDO_1") SSConstLanguage.LanguageData.FuLblScreenTopRdo1 = sStrText;     //2264 [FU-LBL-010] [表示しない]
                            else if (sStrName == "FU_LBL_SCREEN_TOP_RDO_2") SSConstLanguage.LanguageData.FuLblScreenTopRdo2 = sStrText;     //2266 [FU-LBL-020] [表示する]
                            else if (sStrName == "FU_LBL_DISPLAY_AUTOMATIC_OPEN_BUTTON") SSConstLanguage.LanguageData.FuLblDisplayAutomaticOpenButton = sStrText;     //2268 [FU-LBL-150] [受話自動開始ボタン]
                            else if (sStrName == "FU_LBL_DISPLAY_RECEPTION_BUTTON") SSConstLanguage.LanguageData.FuLblDisplayReceptionButton = sStrText;     //2558 [FU-LBL-155] [受付ボタン]

                            else if (sStrName == "FU_LBL_RECEIPT_MODE_SETTING") SSConstLanguage.LanguageData.FuLblReceiptModeSetting = sStrText;     //NA [FU-LBL-160] ［受付画面モード設定］
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_COLOR") SSConstLanguage.LanguageData.FuLblReceiptScreenColor = sStrText;     //2271 [FU-LBL-165] [画面背景色]
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_COLOR_RDO_WHITE") SSConstLanguage.LanguageData.FuLblReceiptScreenColorRdoWhite = sStrText;     //2272 [FU-LBL-010] [white]
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_COLOR_RDO_BLACK") SSConstLanguage.LanguageData.FuLblReceiptScreenColorRdoBlack = sStrText;     //2274 [FU-LBL-020] [black]
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_LAYOUT") SSConstLanguage.LanguageData.FuLblReceiptScreenLayout = sStrText;     //2276 [FU-LBL-170] [画面配置パターン]
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_LAYOUT_RDO_1") SSConstLanguage.LanguageData.FuLblReceiptScreenLayoutRdo1 = sStrText;     //2277 [FU-LBL-010] [パターン1]
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_LAYOUT_RDO_2") SSConstLanguage.LanguageData.FuLblReceiptScreenLayoutRdo2 = sStrText;     //2279 [FU-LBL-020] [パターン2]
                            else if (sStrName == "FU_LBL_RECEIPT_SCREEN_LAYOUT_RDO_3") SSConstLanguage.LanguageData.FuLblReceiptScreenLayoutRdo3 = sStrText;     //2281 [FU-LBL-030] [パターン3]
                            else if (sStrName == "FU_LBL_RECEIPT_COMPANY_NAME_SPACE") SSConstLanguage.LanguageData.FuLblReceiptCompanyNameSpace = sStrText;     //2283 [FU-LBL-175] [会社名]
                            else if (sStrName == "FU_LBL_RECEIPT_COMPANY_INPUT_TEXT") SSConstLanguage.LanguageData.FuLblCompanyReceiptInputText = sStrText;
                            else if (sStrName == "FU_LBL_RECEIPT_NAME_TEXT_RANGE") SSConstLanguage.LanguageData.FuLblReceiptNameTextRange = sStrText;     //2286 [FU-LBL-185] [（{0}文字を入力できます）]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_SIZE") SSConstLanguage.LanguageData.FuLblReceiptFontSize = sStrText;     //2287 [FU-LBL-190] [フォントサイズ]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_SIZE_RENGE") SSConstLanguage.LanguageData.FuLblReceiptFontSizeRange = sStrText;     //2289 [FU-LBL-195] [（{0}～{1}([px]の数値を入力できます）]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_WEIGHT") SSConstLanguage.LanguageData.FuLblReceiptFontWeight = sStrText;     //2291 [FU-LBL-200] [フォントウェイト]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_WEIGHT_RDO_NORMAL") SSConstLanguage.LanguageData.FuLblReceiptFontWeightRdoNormal = sStrText;     //2292 [FU-LBL-010] [normal]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_WEIGHT_RDO_BOLD") SSConstLanguage.LanguageData.FuLblReceiptFontWeightRdoBold = sStrText;     //2294 [FU-LBL-020] [bold]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_COLOR") SSConstLanguage.LanguageData.FuLblReceiptFontColor = sStrText;     //2296 [FU-LBL-205] [フォントカラー]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_COLOR_RDO_1") SSConstLanguage.LanguageData.FuLblReceiptFontColorRdo1 = sStrText;     //2297 [FU-LBL-010] [black]
                            else if (sStrName == "FU_LBL_RECEIPT_FONT_COLOR_RDO_2") SSConstLanguage.LanguageData.FuLblReceiptFontColorRdo2 = sStrText;     //2299 [FU-LBL-020] [white]
                            else if (sStrName == "FU_LBL_RECEIPT_GREETING_SPACE") SSConstLanguage.LanguageData.FuLblReceiptGreetingSpace = sStrText;     //2301 [FU-LBL-210] [挨拶文]
                            else if (sStrName == "FU_LBL_RECEIPT_GREETING_INPUT_TEXT") SSConstLanguage.LanguageData.FuLblGreetingReceiptInputText = sStrText;
                            else if (sStrName == "FU_LBL_RECEIPT_GREETING_TEXT_RANGE") SSConstLanguage.LanguageData.FuLblReceiptGreetingTextRange = sStrText;     //2304 [FU-LBL-215] [（{0}文字を入力できます）]
                            else if (sStrName == "FU_LBL_RECEIPT_GREETING_FONT_SIZE_RENGE") SSConstLanguage.LanguageData.FuLblReceiptGreetingFontSizeRange = sStrText;     //2305 [FU-LBL-220] [（{0}～{1}([px]の数値を入力できます）]
                            else if (sStrName == "FU_LBL_RECEIPT_IMAGE") SSConstLanguage.LanguageData.FuLblReceiptImage = sStrText;     //2307 [FU-LBL-225] [会社ロゴ画像]
                            else if (sStrName == "FU_LBL_RECEIPT_IMAGE_1") SSConstLanguage.LanguageData.FuLblReceiptImage1 = sStrText;     //2308 [FU-LBL-010] [（画像1]
                            else if (sStrName == "FU_LBL_RECEIPT_IMAGE_2") SSConstLanguage.LanguageData.FuLblReceiptImage2 = sStrText;     //2310 [FU-LBL-020] [（画像2]
                            else if (sStrName == "FU_LBL_RECEIPT_IMAGE_SPACE") SSConstLanguage.LanguageData.FuLblReceiptImageSpace = sStrText;     // [FU-LBL-025] [　　　]
                            else if (sStrName == "FU_LBL_RECEIPT_CHB_DELETE") SSConstLanguage.LanguageData.FuLblReceiptChbDelete = sStrText;     //2312 [FU-LBL-026] [削除]
                            else if (sStrName == "FU_LBL_RECEIPT_BUTTON_FUNC") SSConstLanguage.LanguageData.FuLblReceiptButtonFunc = sStrText;     //2313 [FU-LBL-230] [ボタン機能設定]
                            else if (sStrName == "FU_LBL_RECEIPT_BUTTON_FUNC_1") SSConstLanguage.LanguageData.FuLblReceiptButtonFunc1 = sStrText;     //2314 [FU-LBL-010] [1]
                            else if (sStrName == "FU_LBL_RECEIPT_BUTTON_FUNC_2") SSConstLanguage.LanguageData.FuLblReceiptButtonFunc2 = sStrText;     //2316 [FU-LBL-020] [2]
                            else if (sStrName == "FU_LBL_RECEIPT_BUTTON_FUNC_3") SSConstLanguage.LanguageData.FuLblReceiptButtonFunc3 = sStrText;     //2318 [FU-LBL-030] [3]
                            else if (sStrName == "FU_LBL_RECEIPT_BUTTON_FUNC_4") SSConstLanguage.LanguageData.FuLblReceiptButtonFunc4 = sStrText;     //2320 [FU-LBL-040] [4]
                            else if (sStrName == "FU_LBL_RECEIPT_GENERAL_GUIDE_NAME") SSConstLanguage.LanguageData.FuLblReceiptGeneralGuideName = sStrText;     //2322 [FU-LBL-045] [一般呼出]
                            else if (sStrName == "FU_LBL_RECEIPT_NAME_SELECT_NAME") SSConstLanguage.LanguageData.FuLblReceiptNameSelectName = sStrText;     //2323 [FU-LBL-046] [呼出中一覧]
                            else if (sStrName == "FU_LBL_RECEIPT_LIST_SELECT_NAME") SSConstLanguage.LanguageData.FuLblReceiptListSelectName = sStrText;     //2325 [FU-LBL-047] [呼出中一覧]
                            else if (sStrName == "FU_LBL_RECEIPT_NUMBER_NAME") SSConstLanguage.LanguageData.FuLblReceiptNumberName = sStrText;     //2327 [FU-LBL-050] [端末番号呼出]
                            else if (sStrName == "FU_LBL_RECEIPT_GENERAL_GUIDE_GROUP") SSConstLanguage.LanguageData.FuLblReceiptGeneralGuideGroup = sStrText;     //[FU-LBL-000] [呼出]
                            else if (sStrName == "FU_LBL_RECEIPT_BTN_SELECT_GROUP_NO") SSConstLanguage.LanguageData.FuLblReceiptBtnSelectGroupNo = sStrText;     //2329 [FU-LBL-060] [グループ選択]
                            else if (sStrName == "FU_LBL_RECEIPT_CALL_REFUSE_SETTING") SSConstLanguage.LanguageData.FuLblReceiptCallRefuseSetting = sStrText;     //2330 [FU-LBL-235] [発呼拒否設定]
                            else if (sStrName == "FU_LBL_RECEIPT_CALL_REFUSE_SETTING_ENABLE") SSConstLanguage.LanguageData.FuLblReceiptCallRefuseSettingEnable = sStrText;     //2331 [FU-LBL-010] [する]
                            else if (sStrName == "FU_LBL_RECEIPT_CALL_REFUSE_SETTING_DISABLE") SSConstLanguage.LanguageData.FuLblReceiptCallRefuseSettingDisable = sStrText;     //2334 [FU-LBL-020] [しない]
                            else if (sStrName == "FU_LBL_RECEIPT_IMAGE_DELETE_NOTES") SSConstLanguage.LanguageData.FuLblReceiptImageDeleteNotes = sStrText;     //2337 [FU-LBL-250] [（削除対象となる画像が設定されている場合、この操作を行うことで初期化されます。）]

                            
                            
                            else if (sStrName == "FU_LBL_TOILETLINK_TERMINAL") SSConstLanguage.LanguageData.FuLblToiletLinkTerminal = sStrText;     //2339 [FU-LBL-255] [端末名]
                            else if (sStrName == "FU_LBL_TOILETLINK_CONSECUTIVE_NO") SSConstLanguage.LanguageData.FuLblToiletLinkConsecutiveNo = sStrText;     // [FU-LBL-260] [連番]
                            else if (sStrName == "FU_LBL_TOILETLINK_CHANNEL") SSConstLanguage.LanguageData.FuLblToiletLinkChannel = sStrText;     //2342 [FU-LBL-265] [ch]
                            else if (sStrName == "FU_LBL_TOILETLINK_ADDRESS_IPV4") SSConstLanguage.LanguageData.FuLblToiletLinkAddressIpv4 = sStrText;     //2344 [FU-LBL-270] [トイレ子機IPv4アドレス]
                            else if (sStrName == "FU_LBL_TOILETLINK_ADDRESS_IPV6") SSConstLanguage.LanguageData.FuLblToiletLinkAddressIpv6 = sStrText;     //2346 [FU-LBL-275] [トイレ子機IPv6アドレス]
                            else if (sStrName == "FU_LBL_TOILETLINK_DELETE") SSConstLanguage.LanguageData.FuLblToiletLinkDelete = sStrText;     //2348 [FU-LBL-280] [トイレ子機連携の設定をすべて削除]
                            else if (sStrName == "FU_LBL_TOILETLINK_INDICATOR") SSConstLanguage.LanguageData.FuLblToiletLinkIndicator = sStrText;     //413 [FU-LBL-285] [トイレ子機インジケータ]
                            else if (sStrName == "FU_LBL_TOILETLINK_CONTACT_OUT_NO") SSConstLanguage.LanguageData.FuLblToiletLinkContactOutNo = sStrText;     //4415 [FU-LBL-290] [制御端子出力No.]
                            else if (sStrName == "FU_LBL_TOILETLINK_TALK_CONNECTED_FUNC") SSConstLanguage.LanguageData.FuLblToiletLinkTalkConnectedFunc = sStrText;     //2348 [FU-LBL-295] [通話機接続消灯機能]
                            else if (sStrName == "FU_LBL_TOILETLINK_TALK_CONNECTED_FUNC_RDO_YES") SSConstLanguage.LanguageData.FuLblToiletLinkTalkConnectedFuncRdoYes = sStrText;     //2349 [FU-LBL-010] [する]
                            else if (sStrName == "FU_LBL_TOILETLINK_TALK_CONNECTED_FUNC_RDO_NO") SSConstLanguage.LanguageData.FuLblToiletLinkTalkConnectedFuncRdoNo = sStrText;     //2351 [FU-LBL-020] [しない]
                            else if (sStrName == "FU_LBL_TOILETLINK_RECOVERY") SSConstLanguage.LanguageData.FuLblToiletLinkRecovery = sStrText;     //2352 [FU-LBL-300] [復旧]
                            else if (sStrName == "FU_LBL_TOILETLINK_RECOVERY_RDO_LOCAL") SSConstLanguage.LanguageData.FuLblToiletLinkRecoveryRdoLocal = sStrText;     //2353 [FU-LBL-010] [ローカル]
                            else if (sStrName == "FU_LBL_TOILETLINK_RECOVERY_RDO_CALL") SSConstLanguage.LanguageData.FuLblToiletLinkRecoveryRdoCall = sStrText;     //2355 [FU-LBL-020] [呼出]
                            else if (sStrName == "TS_LBL_ABSENCE_TRANSFER") SSConstLanguage.LanguageData.TsLblAbsenceTransfer = sStrText;     //2357 [TS-LBL-010] [不在転送]
                            else if (sStrName == "TS_LBL_ABSENCE_CONSECUTIVE_NO") SSConstLanguage.LanguageData.TsLblAbsenceConsecutiveNo = sStrText;     //2358 [TS-LBL-020] [連番]
                            else if (sStrName == "TS_LBL_ABSENCE_TRANS_TERM_NO") SSConstLanguage.LanguageData.TsLblAbsenceTransTermNo = sStrText;     //2360 [TS-LBL-025] [転送対象端末No.]
                            else if (sStrName == "TS_LBL_ABSENCE_RE_TRANS_TERM_NO") SSConstLanguage.LanguageData.TsLblAbsenceReTransTermNo = sStrText;     //2363 [TS-LBL-030] [転送対象端末No.（再転送用）]
                            else if (sStrName == "TS_LBL_ABSENCE_TRANSFER_DST") SSConstLanguage.LanguageData.TsLblAbsenceTransferDst = sStrText;     //2366 [TS-LBL-035] [転送先設定]
                            else if (sStrName == "TS_LBL_DELAY_TRANSFER") SSConstLanguage.LanguageData.TsLblDelayTransfer = sStrText;     //2367 [TS-LBL-040] [時間差転送]
                            else if (sStrName == "TS_LBL_DELAY_TIME") SSConstLanguage.LanguageData.TsLblDelayTime = sStrText;     //2368 [TS-LBL-045] [時間]
                            else if (sStrName == "TS_LBL_DELAY_TIME_RANGE") SSConstLanguage.LanguageData.TsLblDelayTimeRange = sStrText;     //2369 [TS-LBL-050] [（0～60分 指定できます)]
                            else if (sStrName == "TS_LBL_DELAY_TRANSFER_DST_TERM_NO") SSConstLanguage.LanguageData.TsLblDelayTransferDstTermNo = sStrText;     //2371 [TS-LBL-055] [転送先の転送対象端末No.]
            else if (sStrName == "TS_LBL_DELAY_RE_TRANSFER_DST_TERM_NO") SSConstLanguage.LanguageData.TsLblDelayReTransferDstTermNo = sStrText;     //2374 [TS-LBL-060] [転送先の転送対象端末No.（再転送用）]
                            else if (sStrName == "TS_LBL_DELAY_TRANSFER_DST") SSConstLanguage.LanguageData.TsLblDelayTransferDst = sStrText;     //2377 [TS-LBL-065] [転送先設定]
                            else if (sStrName == "TS_LBL_DELAY_CONSECUTIVE_NO") SSConstLanguage.LanguageData.TsLblDelayConsecutiveNo = sStrText;     //2370 [TS-LBL-070] [連番]  変換処理内でこの項目だけ「#2501(2方向半角)」になったので、「#0001(半角1桁の0埋め)」へ変更
                            else if (sStrName == "TS_LBL_SCHEDULE_TRANSFER") SSConstLanguage.LanguageData.TsLblScheduleTransfer = sStrText;     //2379 [TS-LBL-075] [スケジュール転送]
                            else if (sStrName == "TS_LBL_SCHEDULE_TRANSFER_DST_TERM_NO") SSConstLanguage.LanguageData.TsLblScheduleTransferDstTermNo = sStrText;     //2381 [TS-LBL-080] [転送先の転送対象端末No.]
                            else if (sStrName == "TS_LBL_SCHEDULE_RE_TRANSFER_DST_TERM_NO") SSConstLanguage.LanguageData.TsLblScheduleReTransferDstTermNo = sStrText;     //2384 [TS-LBL-085] [転送先の転送対象端末No.（再転送用）]
                            else if (sStrName == "TS_LBL_SCHEDULE_START_TIME") SSConstLanguage.LanguageData.TsLblScheduleStartTime = sStrText;     // [TS-LBL-095] [開始時間]
                            else if (sStrName == "TS_LBL_SCHEDULE_END_TIME") SSConstLanguage.LanguageData.TsLblScheduleEndTime = sStrText;     // [TS-LBL-100] [終了時間]
                            else if (sStrName == "TS_LBL_SCHEDULE_WEEK") SSConstLanguage.LanguageData.TsLblScheduleWeek = sStrText;     //363 [TS-LBL-105] [週間スケジュール]
                            else if (sStrName == "TS_LBL_SCHEDULE_INDIVIDUAL") SSConstLanguage.LanguageData.TsLblScheduleIndividual = sStrText;     //362 [TS-LBL-110] [個別スケジュール]
                            else if (sStrName == "TS_LBL_SCHEDULE_INDIVIDUAL_BTN_ADD") SSConstLanguage.LanguageData.TsLblScheduleIndividualBtnAdd = sStrText;     //364 [TS-LBL-115] [追加]
                            else if (sStrName == "TS_LBL_SCHEDULE_INDIVIDUAL_LIST_TITLE") SSConstLanguage.LanguageData.TsLblScheduleIndividualListTitle = sStrText;     //2391 [TS-LBL-120] [個別設定一覧]
                            else if (sStrName == "TS_LBL_LOCK_LOCK") SSConstLanguage.LanguageData.TsLblLockLock = sStrText;

                            //短縮
                            else if (sStrName == "DS_LBL_SHORT_BUTTON_NO") SSConstLanguage.LanguageData.DsLblShortButtonNo = sStrText;     //448 [DS-LBL-010] [ボタンNo.]
                            else if (sStrName == "DS_LBL_SHORT_BUTTON_NAME") SSConstLanguage.LanguageData.DsLblShortButtonName = sStrText;     //449 [DS-LBL-020] [ボタン名称]
                            else if (sStrName == "DS_LBL_SHORT_SELECT_FUNCTION") SSConstLanguage.LanguageData.DsLblShortSelectFunction = sStrText;     //450 [DS-LBL-030] [選択機能]
                            else if (sStrName == "DS_LBL_SHORT_RDO_FUNCTION_NONE") SSConstLanguage.LanguageData.DsLblShortRdoFunctionNone = sStrText;     //451 [DS-RDO-010] [設定なし]
                            else if (sStrName == "DS_LBL_SHORT_RDO_INDIVIDUAL_CALL") SSConstLanguage.LanguageData.DsLblShortRdoIndividualCall = sStrText;     //452 [DS-RDO-020] [個別呼出]
                            else if (sStrName == "DS_LBL_SHORT_RDO_GROUP_CALL") SSConstLanguage.LanguageData.DsLblShortRdoGroupCall = sStrText;     //453 [DS-RDO-030] [グループ呼出]
                            else if (sStrName == "DS_LBL_SHORT_RDO_GROUP_PAGING") SSConstLanguage.LanguageData.DsLblShortRdoGroupPaging = sStrText;     //454 [DS-RDO-040] [グループページング]
                            else if (sStrName == "DS_LBL_SHORT_RDO_ALL_PAGING") SSConstLanguage.LanguageData.DsLblShortRdoAllPaging = sStrText;     //455 [DS-RDO-050] [一斉ページング]
            else if (sStrName == "DS_LBL_SHORT_RDO_MESSAGE_PAGING") SSConstLanguage.LanguageData.DsLblShortRdoMessagePaging = sStrText;     //456 [DS-RDO-060] [メッセージページング（グループ）]
                            else if (sStrName == "DS_LBL_SHORT_RDO_ALL_MESSAGE_PAGING") SSConstLanguage.LanguageData.DsLblShortRdoAllMessagePaging = sStrText;     //457 [DS-RDO-070] [メッセージページング（一斉）]
                            else if (sStrName == "DS_LBL_SHORT_RDO_MONITORING") SSConstLanguage.LanguageData.DsLblShortRdoMonitoring = sStrText;     //458 [DS-RDO-080] [モニタリング]
                            else if (sStrName == "DS_LBL_SHORT_RDO_NW_CAMERA_MONITORING") SSConstLanguage.LanguageData.DsLblShortRdoNwCameraMonitoring = sStrText;     //459 [DS-RDO-090] [撮像装置モニタリング]
                            else if (sStrName == "DS_LBL_SHORT_RDO_SCAN_MONITORING") SSConstLanguage.LanguageData.DsLblShortRdoScanMonitoring = sStrText;     //460 [DS-RDO-100] [スキャンモニタリング]
                            else if (sStrName == "DS_LBL_SHORT_RDO_OPTION_RELAY") SSConstLanguage.LanguageData.DsLblShortRdoOptionRelay = sStrText;     //461 [DS-RDO-110] [オプションリレー]
                            else if (sStrName == "DS_LBL_SHORT_PRIORITY") SSConstLanguage.LanguageData.DsLblShortPriority = sStrText;     //462 [DS-LBL-040] [優先度]
                            else if (sStrName == "DS_LBL_SHORT_GROUP_NO") SSConstLanguage.LanguageData.DsLblShortGroupNo = sStrText;     //465 [DS-LBL-050] [グループNo.]
                            else if (sStrName == "DS_LBL_SHORT_FILE_NAME") SSConstLanguage.LanguageData.DsLblShortFileName = sStrText;     //466 [DS-LBL-060] [ファイル名]
                            else if (sStrName == "DS_LBL_SHORT_RINGING_COUNT") SSConstLanguage.LanguageData.DsLblShortRingingCount = sStrText;     //468 [DS-LBL-070] [呼出回数]
                            else if (sStrName == "DS_LBL_SHORT_NW_CAMERA") SSConstLanguage.LanguageData.DsLblShortNwCamera = sStrText;     //469 [DS-LBL-080] [撮像装置]
                            else if (sStrName == "DS_LBL_SHORT_BTN_SEL_NW_CAMERA") SSConstLanguage.LanguageData.DsLblShortBtnSelNwCamera = sStrText;     //470 [DS-LBL-090] [撮像装置一覧から選択]
                            else if (sStrName == "DS_LBL_SHORT_NW_CAMERA_RANGE") SSConstLanguage.LanguageData.DsLblShortNwCameraRange = sStrText;     //471 [DS-LBL-100] [（使用する端末をあらかじめ「撮像装置設定」で、登録している必要があります。）]
                            else if (sStrName == "DS_LBL_SHORT_SELECT_TERM") SSConstLanguage.LanguageData.DsLblShortSelectTerm = sStrText;     //472 [DS-LBL-110] [「端末選択」ボタンから選択]
                            else if (sStrName == "DS_LBL_SHORT_IP_ADDRESS") SSConstLanguage.LanguageData.DsLblShortIpAddress = sStrText;     //476 [DS-LBL-120] [IPアドレス]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME") SSConstLanguage.LanguageData.DsLblShortOutputTime = sStrText;     //477 [DS-LBL-130] [出力時間]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME_RDO_ZERO") SSConstLanguage.LanguageData.DsLblShortOutputTimeRdoZero = sStrText;     //478 [DS-RDO-120] [0ms]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME_RDO_MSEC") SSConstLanguage.LanguageData.DsLblShortOutputTimeRdoMsec = sStrText;     //479 [DS-RDO-130] [ms]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME_RDO_SEC") SSConstLanguage.LanguageData.DsLblShortOutputTimeRdoSec = sStrText;     //480 [DS-RDO-140] [sec]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME_TEXT") SSConstLanguage.LanguageData.DsLblShortOutputTimeText = sStrText;     //481 [DS-LBL-140] [出力時間]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME_RANGE_MSEC") SSConstLanguage.LanguageData.DsLblShortOutputTimeRangeMsec = sStrText;     //483 [DS-LBL-150] [（10～99990ms を指定します。）]
                            else if (sStrName == "DS_LBL_SHORT_OUTPUT_TIME_RANGE_SEC") SSConstLanguage.LanguageData.DsLblShortOutputTimeRangeSec = sStrText;     //484 [DS-LBL-160] [（0.1～99.9sec を指定します。）]
                            else if (sStrName == "DS_LBL_SHORT_SECURE_COMMUNICATION") SSConstLanguage.LanguageData.DsLblShortSecureCommunication = sStrText;     //16 [DS-LBL-170] [セキュア通信]
                            else if (sStrName == "DS_LBL_SHORT_SECURE_COMMUNICATION_RDO_ENABLE") SSConstLanguage.LanguageData.DsLblShortSecureCommunicationRdoEnable = sStrText;     //9 [DS-RDO-010] [する]
                            else if (sStrName == "DS_LBL_SHORT_SECURE_COMMUNICATION_RDO_DISABLE") SSConstLanguage.LanguageData.DsLblShortSecureCommunicationRdoDisable = sStrText;     //13 [DS-RDO-020] [しない]
                            else if (sStrName == "DS_LBL_SHORT_OPTION_RELAY_KEY") SSConstLanguage.LanguageData.DsLblShortOptionRelayKey = sStrText;     //537 [DS-LBL-180] [オプションリレーキー]
                            else if (sStrName == "DS_LBL_SHORT_LOCK") SSConstLanguage.LanguageData.DsLblShortLock = sStrText;     //548 [DS-LBL-190] [ロック]
                            else if (sStrName == "DS_LBL_SHORT_OPTION_RELAY_KEY_NOTES") SSConstLanguage.LanguageData.DsLblShortOptionRelayKeyNotes = sStrText;     //813 [DS-LBL-200] [（オプションリレーキー登録できるのは、機能選択が「オプションリレー」ではない番号です。）]
                            
                            //プライバシー設定
                            else if (sStrName == "DS_LBL_PRIVACY_SETTING") SSConstLanguage.LanguageData.DsLblPrivacySetting = sStrText;     //通話機電源オフ時モニタリング許可
                            else if (sStrName == "DS_LBL_PRIVACY_SETTING_RDO_YES") SSConstLanguage.LanguageData.DsLblPrivacySettingRdoYes = sStrText;
                            else if (sStrName == "DS_LBL_PRIVACY_SETTING_RDO_NO") SSConstLanguage.LanguageData.DsLblPrivacySettingRdoNo = sStrText;
                            else if (sStrName == "DS_LBL_PRIVACY_SETTING_NOTES") SSConstLanguage.LanguageData.DsLblPrivacySettingNotes = sStrText;

                            //音量/トーン設定
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME") SSConstLanguage.LanguageData.DsLblSoundAdjustVolume = sStrText;     //580 [DS-LBL-500] [音量設定]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_HANDSET_SEND") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeHandSetSend = sStrText;     //581 [DS-LBL-510] [受話器送音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_HANDSET_RECV") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeHandSetRecv = sStrText;     //582 [DS-LBL-520] [受話器受音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_HANDSFREE_SEND") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeHandsFreeSend = sStrText;     //583 [DS-LBL-530] [ハンズフリー送音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_HANDSFREE_RECV") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeHandsFreeRecv = sStrText;     //584 [DS-LBL-540] [ハンズフリー受音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_PINJACK_SEND") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumePinJackSend = sStrText;     //585 [DS-LBL-550] [ピンジャック送音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_PINJACK_RECV") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumePinJackRecv = sStrText;     //586 [DS-LBL-560] [ピンジャック受音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_SEND") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeSend = sStrText;     //587 [DS-LBL-570] [送音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_RECV") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeRecv = sStrText;     //588 [DS-LBL-580] [受音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_RECV_COMM") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeRecvComm = sStrText;
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_EXTERNAL_INPUT") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeExternalInput = sStrText;     //589 [DS-LBL-590] [外部機器通報受音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_EXTERNAL_OUTPUT") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeExternalOutput = sStrText;     //590 [DS-LBL-600] [外部機器連携出力音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_IP_TERMINAL_RATIO") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeIpTerminalRatio = sStrText;     //591 [DS-LBL-610] [IP端末音量バランス調整]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_CALL") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeCall = sStrText;     //592 [DS-LBL-620] [呼出音量]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_CALL_PAGING") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeCallPaging = sStrText;     //593 [DS-LBL-630] [呼出音量（ページング）]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_OPERATION_TONE") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeOperationTone = sStrText;     //[DS-LBL-640] [操作音]
                else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_OPERATION_TONE_RDO_YES") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeOperationToneRdoYes = sStrText;     //595 [DS-RDO-150] [する]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_VOLUME_OPERATION_TONE_RDO_NO") SSConstLanguage.LanguageData.DsLblSoundAdjustVolumeOperationToneRdoNo = sStrText;     //598 [DS-RDO-160] [しない]
                            
                            //トーン設定
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_SETTING") SSConstLanguage.LanguageData.DsLblSoundAdjustToneSetting = sStrText;     //610 [DS-LBL-650] [トーン設定]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_TIMEOUT") SSConstLanguage.LanguageData.DsLblSoundAdjustToneTimeout = sStrText;     //611 [DS-LBL-660] [タイムアウト音四面]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_END_NOTICE") SSConstLanguage.LanguageData.DsLblSoundAdjustToneEndNotice = sStrText;     //612 [DS-LBL-670] [終話報知音（双方向）]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_RECEIVE_NOTICE") SSConstLanguage.LanguageData.DsLblSoundAdjustToneReceiveNotice = sStrText;     //613 [DS-LBL-680] [着信報知音]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_PAGING_NOTICE") SSConstLanguage.LanguageData.DsLblSoundAdjustTonePagingNotice = sStrText;     //614
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_AUTO_RECEIVE") SSConstLanguage.LanguageData.DsLblSoundAdjustToneAutoReceive = sStrText;     //615 [DS-LBL-700] [自動受音報知音]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_RESERVE") SSConstLanguage.LanguageData.DsLblSoundAdjustToneReserve = sStrText;     //617 [DS-LBL-710] [予備トーン]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_KEY_RECEPTION_1") SSConstLanguage.LanguageData.DsLblSoundAdjustToneKeyReception1 = sStrText;     //619 [DS-LBL-720] [キー受付音1（ガイド付きキー使用時)]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_ERROR") SSConstLanguage.LanguageData.DsLblSoundAdjustToneError = sStrText;     //620 [DS-LBL-730] [エラー音]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_PINJACK_CONNECT") SSConstLanguage.LanguageData.DsLblSoundAdjustTonePinJackConnect = sStrText;     //625 [DS-LBL-740] [ピンジャック接続]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_PINJACK_RDO_MIC") SSConstLanguage.LanguageData.DsLblSoundAdjustTonePinJackRdoMic = sStrText;     //626 [DS-RDO-170] [無線用マイク]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_PINJACK_RDO_HEADSET") SSConstLanguage.LanguageData.DsLblSoundAdjustTonePinJackRdoHeadSet = sStrText;     //629 [DS-RDO-180] [無線用ヘッドセット]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_SEND_SOUND_MIC") SSConstLanguage.LanguageData.DsLblSoundAdjustToneSendSoundMic = sStrText;     //632 [DS-LBL-750] [送音マイク（ハンズフリー用）]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_AUDIO_OUTPUT") SSConstLanguage.LanguageData.DsLblSoundAdjustToneAudioOutput = sStrText;     //633 [DS-LBL-760] [オーディオ出力]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_AUDIO_OUTPUT_NOTES") SSConstLanguage.LanguageData.DsLblSoundAdjustToneAudioOutputNotes = sStrText;     //634 [DS-LBL-770] [（HDMI端子経由のオーディオ出力のみを設定できます）]
                            else if (sStrName == "DS_LBL_SOUNDADJUST_TONE_RINGTONE_OUTPUT") SSConstLanguage.LanguageData.DsLblSoundAdjustToneRingToneOutput = sStrText;     //634 [DS-LBL-780] [通報用着音の音域]

                            //通話設定
                            else if (sStrName == "DS_LBL_PHONECALL_MAX_CALL_TIME") SSConstLanguage.LanguageData.DsLblPhoneCallMaxCallTime = sStrText;     //642 [DS-LBL-800] [最大通話時間]
                            else if (sStrName == "DS_LBL_PHONECALL_MAX_CALL_TIME_RANGE") SSConstLanguage.LanguageData.DsLblPhoneCallMaxCallTimeRange = sStrText;     //643 [DS-LBL-810] [（30～600秒）]
                            else if (sStrName == "DS_LBL_PHONECALL_START_MESSAGE") SSConstLanguage.LanguageData.DsLblPhoneCallStartMessage = sStrText;     //621 [DS-LBL-820] [通話開始報知メッセージ]
                            else if (sStrName == "DS_LBL_PHONECALL_PRESSTALK") SSConstLanguage.LanguageData.DsLblPhoneCallPressTalk = sStrText;     //108 [DS-LBL-830] [プレスト―ク機能]
                            else if (sStrName == "DS_LBL_PHONECALL_PRESSTALK_RDO_YES") SSConstLanguage.LanguageData.DsLblPhoneCallPressTalkRdoYes = sStrText;     //110 [DS-RDO-190] [する]
                            else if (sStrName == "DS_LBL_PHONECALL_PRESSTALK_RDO_NO") SSConstLanguage.LanguageData.DsLblPhoneCallPressTalkRdoNo = sStrText;     //113 [DS-RDO-200] [しない]

                            //モニタリング設定
                            else if (sStrName == "DS_LBL_MONITOR_MAX_MONITORING_TIME") SSConstLanguage.LanguageData.DsLblMonitorMaxMonitoringTime = sStrText;     //651 [DS-LBL-840] [最大モニタリング時間 / 撮像装置モニタリング時間]
                            else if (sStrName == "DS_LBL_MONITOR_MAX_MONITORING_TIME_RANGE") SSConstLanguage.LanguageData.DsLblMonitorMaxMonitoringTimeRange = sStrText;     //652 [DS-LBL-850] [（0～60秒/0分-10分）]
                            else if (sStrName == "DS_LBL_MONITOR_MAX_MONITORING_TIME_RANGE_VER3") SSConstLanguage.LanguageData.DsLblMonitorMaxMonitoringTimeRangeVer3 = sStrText;     // [DS-LBL-850] [（0秒/1分-10分）]
                            else if (sStrName == "DS_LBL_MONITOR_SCAN_MONITORING") SSConstLanguage.LanguageData.DsLblMonitorScanMonitoring = sStrText;     //653 [DS-LBL-860] [スキャンモニタリング]
                            else if (sStrName == "DS_LBL_MONITOR_CHANGE_INTERVAL") SSConstLanguage.LanguageData.DsLblMonitorChangeInterval = sStrText;     //654 [DS-LBL-870] [切替周期]
                            else if (sStrName == "DS_LBL_MONITOR_REFUSE_SETTING") SSConstLanguage.LanguageData.DsLblMonitorRefuseSetting = sStrText;     //657 [DS-LBL-880] [モニタリング拒否設定]
                            else if (sStrName == "DS_LBL_MONITOR_REFUSE_RDO_YES") SSConstLanguage.LanguageData.DsLblMonitorRefuseRdoYes = sStrText;     //659 [DS-RDO-210] [する]
                            else if (sStrName == "DS_LBL_MONITOR_REFUSE_RDO_NO") SSConstLanguage.LanguageData.DsLblMonitorRefuseRdoNo = sStrText;     //662 [DS-RDO-220] [しない]
                            else if (sStrName == "DS_LBL_MONITOR_NOTICE_TONE") SSConstLanguage.LanguageData.DsLblMonitorNoticeTone = sStrText;     //663 [DS-LBL-890] [モニタリング予告音送出]
                            else if (sStrName == "DS_LBL_MONITOR_RECEIVE_LED") SSConstLanguage.LanguageData.DsLblMonitorReceiveLed = sStrText;     //665 [DS-LBL-900] [受話ボリュームLED表示]
                            else if (sStrName == "DS_LBL_MONITOR_RDO_LED_SHOW") SSConstLanguage.LanguageData.DsLblMonitorRdoLedShow = sStrText;     //667 [DS-RDO-230] [(左に動かせる)する]
                else if (sStrName == "DS_LBL_MONITOR_RDO_NOT_LED_SHOW") SSConstLanguage.LanguageData.DsLblMonitorRdoNotLedShow = sStrText;     //670 [DS-RDO-240] [(左に動かせない)しない]

                            //移報器本体
                            else if (sStrName == "DS_LBL_INTERDISP_BRIGHTNESS_SETTING") SSConstLanguage.LanguageData.DsLblInterDispBrightnessSetting = sStrText;     //673 [DS-LBL-910] [状態表示部LED輝度調整]
                            else if (sStrName == "DS_LBL_INTERDISP_2DISPLAY") SSConstLanguage.LanguageData.DsLblInterDisp2Display = sStrText;     //674 [DS-LBL-920] [液晶機能2発着信表示]
                            else if (sStrName == "DS_LBL_INTERDISP_2DISPLAY_RDO_IX") SSConstLanguage.LanguageData.DsLblInterDisp2DisplayRdoIx = sStrText;     //677 [DS-RDO-250] [IX機器]
                            else if (sStrName == "DS_LBL_INTERDISP_2DISPLAY_RDO_IP_CAMERA") SSConstLanguage.LanguageData.DsLblInterDisp2DisplayRdoIpCamera = sStrText;     //680 [DS-RDO-260] [IPカメラ]
                            else if (sStrName == "DS_LBL_INTERDISP_ASPECT_RATIO") SSConstLanguage.LanguageData.DsLblInterDispAspectRatio = sStrText;     //681 [DS-LBL-925] [IPカメラのアスペクト比]
                            else if (sStrName == "DS_LBL_INTERDISP_ASPECT_RATIO_RDO_4_3") SSConstLanguage.LanguageData.DsLblInterDispAspectRatio4to3 = sStrText;     //683 [DS-RDO-270] [４：３（640×480）]
                            else if (sStrName == "DS_LBL_INTERDISP_ASPECT_RATIO_RDO_16_9") SSConstLanguage.LanguageData.DsLblInterDispAspectRatio16to9 = sStrText;     //686 [DS-RDO-280] [１６：９（720×480）]
                            else if (sStrName == "DS_LBL_INTERDISP_TIME_DISPLAY") SSConstLanguage.LanguageData.DsLblInterDispTimeDisplay = sStrText;     //690 [DS-LBL-930] [データリンク喪失時表示LED時間帯切替機能]
                            else if (sStrName == "DS_LBL_INTERDISP_NORMAL_TIME_STATUS_LED") SSConstLanguage.LanguageData.DsLblInterDispNormalTimeStatusLed = sStrText;     //691 [DS-LBL-035] [通常時状態表示LED]
            else if (sStrName == "DS_LBL_INTERDISP_RDO_TURN_ON") SSConstLanguage.LanguageData.DsLblInterDispRdoTurnOn = sStrText;     //693 [DS-RDO-290] [点灯]
                            else if (sStrName == "DS_LBL_INTERDISP_RDO_TURN_OFF") SSConstLanguage.LanguageData.DsLblInterDispRdoTurnOff = sStrText;     //696 [DS-RDO-300] [消灯]
                            else if (sStrName == "DS_LBL_INTERDISP_KEYPAD_DISPLAY") SSConstLanguage.LanguageData.DsLblInterDispKeyPadDisplay = sStrText;     //698 [DS-LBL-940] [キーパッド通報機能での表示機能設定]
                            else if (sStrName == "DS_LBL_INTERDISP_KEYPAD_RDO_SHOW") SSConstLanguage.LanguageData.DsLblInterDispKeyPadRdoShow = sStrText;     //419 [DS-RDO-310] [する]
                            else if (sStrName == "DS_LBL_INTERDISP_KEYPAD_RDO_HIDE") SSConstLanguage.LanguageData.DsLblInterDispKeyPadRdoHide = sStrText;     //423 [DS-RDO-320] [しない]

                            //カメラ映像設定
                            else if (sStrName == "DS_LBL_CAMERA_VIEW") SSConstLanguage.LanguageData.DsLblCameraView = sStrText;     //[DS-LBL-950] [カメラビュー]
                            else if (sStrName == "DS_LBL_CAMERA_VIEW_BACKLIGHT") SSConstLanguage.LanguageData.DsLblCameraViewBackLight = sStrText;     //735 [DS-LBL-960] [逆光補正]
                            else if (sStrName == "DS_LBL_CAMERA_VIEW_NIGHT_SENSITIVITY") SSConstLanguage.LanguageData.DsLblCameraViewNightSensitivity = sStrText;     //736 [DS-LBL-970] [夜間感度]
                            else if (sStrName == "DS_LBL_CAMERA_VIEW_COMPENSATION_RDO_YES") SSConstLanguage.LanguageData.DsLblCameraViewCompensationRdoYes = sStrText;     //737 [DS-RDO-330] [する]
                            else if (sStrName == "DS_LBL_CAMERA_VIEW_COMPENSATION_RDO_NO") SSConstLanguage.LanguageData.DsLblCameraViewCompensationRdoNo = sStrText;     //258 [DS-RDO-340] [しない]
                            else if (sStrName == "DS_LBL_CAMERA_COLOR") SSConstLanguage.LanguageData.DsLblCameraColor = sStrText;     //281 [カメラ　画質設定]
                            else if (sStrName == "DS_LBL_CAMERA_COLOR_BRIGHTNESS") SSConstLanguage.LanguageData.DsLblCameraColorBrightness = sStrText;     //281 [DS-LBL-980] [明るさ]
                            else if (sStrName == "DS_LBL_CAMERA_COLOR_SHARPNESS") SSConstLanguage.LanguageData.DsLblCameraColorSharpness = sStrText;     //284 [DS-LBL-990] [シャープネス]
                            else if (sStrName == "DS_LBL_CAMERA_COLOR_HUE") SSConstLanguage.LanguageData.DsLblCameraColorHue = sStrText;     //287 [DS-LBL-1000] [色相]
                            else if (sStrName == "DS_LBL_CAMERA_COLOR_RANGE") SSConstLanguage.LanguageData.DsLblCameraColorRange = sStrText;     //298 [DS-LBL-1010] [設定範囲{0}～{1}]
                            else if (sStrName == "DS_LBL_CAMERA_LED") SSConstLanguage.LanguageData.DsLblCameraLed = sStrText;     //299 [カメラ　LED制御]
                            else if (sStrName == "DS_LBL_CAMERA_LED_CALLING") SSConstLanguage.LanguageData.DsLblCameraLedCalling = sStrText;     //870 [DS-LBL-1020] [発呼時]
                            else if (sStrName == "DS_LBL_CAMERA_LED_MONITORED") SSConstLanguage.LanguageData.DsLblCameraLedMonitored = sStrText;     //872 [DS-LBL-1030] [モニター時]
                            else if (sStrName == "DS_LBL_CAMERA_LED_CONTROL_RDO_YES") SSConstLanguage.LanguageData.DsLblCameraLedControlRdoYes = sStrText;     //874 [DS-RDO-350] [有効にする]
                            else if (sStrName == "DS_LBL_CAMERA_LED_CONTROL_RDO_NO") SSConstLanguage.LanguageData.DsLblCameraLedControlRdoNo = sStrText;     //877 [DS-RDO-360] [無効にする]

                            //共通鍵 20190119
                            else if (sStrName == "DS_LBL_UNLOCK_GROUP_NO") SSConstLanguage.LanguageData.DsLblUnlockGroupNo = sStrText;     //2376 [DS-LBL-950] [解錠者グループ No.]
                            else if (sStrName == "DS_LBL_UNLOCK_KEY") SSConstLanguage.LanguageData.DsLblUnlockKey = sStrText;     //2377 [DS-LBL-960] [解錠キー]
            else if (sStrName == "DS_LBL_UNLOCK_PERMIT_SETTEING") SSConstLanguage.LanguageData.DsLblUnlockPermitSetting = sStrText;     //DS-LBL-353  [解錠許可設定]
                            else if (sStrName == "DS_LBL_UNLOCK_RDO_PERMIT") SSConstLanguage.LanguageData.DsLblUnlockRdoPermit = sStrText;     //DS-RDO-350  [許可する]
                            else if (sStrName == "DS_LBL_UNLOCK_RDO_NOT_PERMIT") SSConstLanguage.LanguageData.DsLblUnlockRdoNotPermit = sStrText;     //DS-RDO-360  [許可しない]

                            //接点監視機能
                            else if (sStrName == "DS_LBL_SUPERVISION_LINE_SETTING") SSConstLanguage.LanguageData.DsLblSupervisionLineSetting = sStrText;     //DS-LBL-970  [回線監視設定]
                            else if (sStrName == "DS_LBL_SUPERVISION_LINE_START_TIME") SSConstLanguage.LanguageData.DsLblSupervisionLineStartTime = sStrText;     //DS-LBL-972  [回線監視起動時間]
                            else if (sStrName == "DS_LBL_SUPERVISION_FAILURE_SETTING") SSConstLanguage.LanguageData.DsLblSupervisionFailureSetting = sStrText;     //DS-LBL-980 [機器故障設定]
                            else if (sStrName == "DS_LBL_SUPERVISION_FAILURE_START_TIME") SSConstLanguage.LanguageData.DsLblSupervisionFailureStartTime = sStrText;     //DS-LBL-982 [機器故障起動時間]
                            else if (sStrName == "DS_LBL_SUPERVISION_SETTING_NOTES") SSConstLanguage.LanguageData.DsLblSupervisionSettingNotes = sStrText;     //DS-LBL-990 [（設定された時間、通報が行われなかった場合メール通知を行います。）]
                            else if (sStrName == "DS_LBL_SUPERVISION_START_TIME_NOTES") SSConstLanguage.LanguageData.DsLblSupervisionStartTimeNotes = sStrText;     //DS-LBL-992 [（起動時間は{0}～{1}を入力してください）]

                            //短縮
                            else if (sStrName == "SG_QUICK_SELECTION_GROUP_TOP") SSConstLanguage.LanguageData.SgQuickSelectionGroupTop = sStrText;

            else if (sStrName == "SG_QUICK_SELECTION_DELETE") SSConstLanguage.LanguageData.SgQuickSelectionDelete = sStrText;

                            //販売管理
                            else if (sStrName == "ME_LBL_FW_BTN_UPDATE") SSConstLanguage.LanguageData.MeLblFwBtnUpdate = sStrText;     // [ME-LBL-080]
                            else if (sStrName == "ME_LBL_INIT_BTN_INIT") SSConstLanguage.LanguageData.MeLblInitBtnInit = sStrText;     //313 [ME-LBL-010] [初期化]
                            else if (sStrName == "ME_LBL_INIT_BTN_INIT_UER_SETTING") SSConstLanguage.LanguageData.MeLblInitBtnInitUserSetting = sStrText;     //2050 [ME-LBL-011] [ユーザー設定を初期化]
                            else if (sStrName == "ME_LBL_SYSLOG_IPV4") SSConstLanguage.LanguageData.MeLblSyslogIpv4 = sStrText;     //1800 [ME-LBL-020] [IPv4]
                            else if (sStrName == "ME_LBL_SYSLOG_IPV6") SSConstLanguage.LanguageData.MeLblSyslogIpv6 = sStrText;     //1801 [ME-LBL-030] [IPv6]
                            else if (sStrName == "ME_LBL_SYSLOG_IPV6_RANGE") SSConstLanguage.LanguageData.MeLblSyslogIpv6Range = sStrText;     //1803 [ME-LBL-040] [（IPv6アドレスまたは最大128文字以内のFQDN）]
                            else if (sStrName == "ME_LBL_SYSLOG_PORT") SSConstLanguage.LanguageData.MeLblSyslogPort = sStrText;     //1805 [ME-LBL-050] [ポート番号]

                            else {
                                // Any KEYNAME not matched by a branch above lands here, along with
                                // any empty name. Keys that have a named branch never reach this
                                // table. Adding a new branch therefore moves that key out of the
                                // general lookup, so any caller reading it from the table must
                                // switch to the field.
                                SSConstLanguage.LanguageData.Add(sStrName, sStrText);
                            }
                        }
                    }
                }
            }
            catch
            {
                // The exception is rethrown as it is, keeping its original type and stack trace
                // for the caller. Fields and table entries written before the failure stay set, so
                // a retry may run over a partially loaded state.
                throw;
            }
        }

        /// <summary>
        /// ダイアログ文言取得処理
        /// </summary>
        /// <remarks>ダイアログ文言XMLを取得</remarks>
        private static void GetDialogXML()
        {
            // Any failure while opening or parsing is not handled here. The bare rethrow at the
            // end passes it to the caller with its stack trace intact, and the using blocks still
            // close both readers.
            try
            {
                // ファイルが存在しない場合
                string filePath = SSCommon.g_ApplicationPath + @"\Config" + SSCommon.g_FileDialogCaptionList;
                // The existence check happens before any reader is opened, so a missing file is
                // reported with its full path and not as an error from deep inside the stream.
                if (!File.Exists(filePath))
                {
                    // "Dialog" becomes the exception message and filePath becomes its FileName
                    // property, so handlers can see which path was tried.
                    throw new FileNotFoundException("Dialog", filePath);
                }

                // The encoding is set explicitly, so the file must be saved in
                // g_FileFormatEncoding. This StreamReader overload still honours a byte order mark
                // if the file has one.
                using (StreamReader streamReader = new StreamReader(filePath, SSCommon.g_FileFormatEncoding))
                {
                    // The reader is built over a TextReader, so the characters are already
                    // decoded. Any encoding named in the XML declaration does not change how the
                    // text is read.
                    using (XmlReader reader = XmlReader.Create(streamReader))
                    {
                        // Both variables live outside the loop, so each DIALOG element overwrites
                        // them. No value is meant to carry over from one element to the next.
                        string keyName = string.Empty;
                        string dataStr = string.Empty;

                        while (reader.Read())
                        {
                            // This skips whitespace, comments and processing instructions, so the
                            // tests below only ever see content nodes.
                            reader.MoveToContent();

                            // Only the local name is compared, so a namespace prefix on DIALOG is
                            // ignored. The name must be upper case, and end tags are excluded by
                            // the node type test.
                            if (reader.LocalName == "DIALOG" && reader.NodeType == XmlNodeType.Element)
                            {
                                // 属性がある場合のみ
                                if (!reader.HasAttributes)
                                {
                                    // A DIALOG element with no attributes contributes nothing and
                                    // sets nothing.
                                    continue;
                                }

                                // 属性KEYNAMEを取得
                                reader.MoveToAttribute("KEYNAME");
                                // Each DIALOG element is expected to carry both KEYNAME and TEXT.
                                // MoveToAttribute returns false and leaves the reader in place
                                // when an attribute is absent, and then Value reads from whatever
                                // node the reader is still on.
                                keyName = reader.Value;
                                // 属性TEXTを取得
                                reader.MoveToAttribute("TEXT");
                                // TEXT is stored exactly as read, with no trimming. An empty
                                // attribute stores an empty string, not null.
                                dataStr = reader.Value;

                                // Keys are matched with an exact, case-sensitive comparison.
                                // "dlg_cmn_btn_ok" would not reach its case and would fall through
                                // to the general lookup.
                                switch (keyName)
                                {
                                    // 選択リスト
                                    // 基本文言
                                    case "SEL_LIST_BASE_1":
                                        // If a key appears twice in the file, the later element
                                        // wins for every named property, because each case simply
                                        // assigns.
                                        SSConstLanguage.LanguageData.SelListBase_1 = dataStr;
                                        break;
                                    case "SEL_LIST_BASE_2":
                                        SSConstLanguage.LanguageData.SelListBase_2 = dataStr;
                                        break;
                                    case "SEL_LIST_BASE_3":
                                        SSConstLanguage.LanguageData.SelListBase_3 = dataStr;
                                        break;
                                    case "SEL_LIST_BASE_4":
                                        SSConstLanguage.LanguageData.SelListBase_4 = dataStr;
                                        break;
                                    case "SEL_LIST_DATE_SETTING_1":
                                        SSConstLanguage.LanguageData.SelListDateSetting_1 = dataStr;
                                        break;
                                    case "SEL_LIST_IP_1":
                                        SSConstLanguage.LanguageData.SelListIP_1 = dataStr;
                                        break;
                                    case "SEL_LIST_CAMERA_1":
                                        SSConstLanguage.LanguageData.SelListCamera_1 = dataStr;
                                        break;
                                    case "SEL_LIST_REGIST_CAMERA_1":
                                        SSConstLanguage.LanguageData.SelListRegistCamera_1 = dataStr;
                                        break;
                                    case "SEL_LIST_REGIST_CAMERA_2":
                                        SSConstLanguage.LanguageData.SelListRegistCamera_2 = dataStr;
                                        break;
                                    case "SEL_LIST_MULTI_1":
                                        SSConstLanguage.LanguageData.SelListMulti_1 = dataStr;
                                        break;
                                    case "SEL_LIST_NETWORK_CAMERA_1":
                                        SSConstLanguage.LanguageData.SelListNetworkCamera_1 = dataStr;
                                        break;
                                    case "SEL_LIST_NETWORK_CAMERA_NOTES":
                                        SSConstLanguage.LanguageData.SelListNetworkCameraNotes = dataStr;
                                        break;
                                    case "SEL_LIST_NETWORK_CAMERA_RESOLUTION_NOTES":
                                        SSConstLanguage.LanguageData.SelListNetworkCameraResolutionNotes = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_1":
                                        SSConstLanguage.LanguageData.SelListPaging_1 = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_INTERPHONE":
                                        SSConstLanguage.LanguageData.SelListPagingInterphone = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_EXCEPT_INTERPHONE":
                                        SSConstLanguage.LanguageData.SelListPagingExceptInterphone = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_MK":
                                        SSConstLanguage.LanguageData.SelListPagingMk = dataStr;
                                        break;
                                    case "SEL_LIST_PAGING_NOTICE":
                                        SSConstLanguage.LanguageData.SelListPagingNotice = dataStr;
                                        break;
                                    case "SEL_LIST_SIP_CALL":
                                        SSConstLanguage.LanguageData.SelListSipCall = dataStr;
                                        break;
                                    case "SEL_LIST_SIP_RECEPTION":
                                        SSConstLanguage.LanguageData.SelListSipReception = dataStr;
                                        break;
                                    case "SEL_LIST_SIFUPLOAD_BTN":
                                        SSConstLanguage.LanguageData.SelListSIFUploadBtn = dataStr;
                                        break;
                                    case "SEL_LIST_SIFDOWNLOAD_BTN":
                                        SSConstLanguage.LanguageData.SelListSIFDownloadBtn = dataStr;
                                        break;
                                    case "SEL_LIST_FILE_UPLOAD_BTN":
                                        SSConstLanguage.LanguageData.SelListFileUploadBtn = dataStr;
                                        break;
                                    case "SEL_LIST_FILE_UPLOAD_DELETE_BTN":
                                        SSConstLanguage.LanguageData.SelListFileUploadDeleteBtn = dataStr;
                                        break;
                                    case "SEL_LIST_IPTERMADDRESSCREATE_BTN":
                                        SSConstLanguage.LanguageData.SelListIpTermAddressCreateBtn = dataStr;
                                        break;
                                    case "SEL_LIST_COMMON_2":
                                        SSConstLanguage.LanguageData.SelListCommon_2 = dataStr;
                                        break;
                                    case "SEL_LIST_COMMON_MINUTE":
                                        SSConstLanguage.LanguageData.SelListCommonMinute = dataStr;
                                        break;
                                    case "SEL_LIST_CAUTION_UNASSOCIATE":
                                        SSConstLanguage.LanguageData.SelListCautionUnassociate = dataStr;
                                        break;
                                    case "SEL_LIST_RCV_SOUND_VOLUME":
                                        SSConstLanguage.LanguageData.SelListRcvSoundVolume = dataStr;
                                        break;
                                    case "SEL_LIST_RCV_SOUND_VOLUME_PAGING":
                                        SSConstLanguage.LanguageData.SelListRcvSoundVolumePaging = dataStr;
                                        break;
                                    // 送信設定
                                    case "SEL_LIST_TRANS_SETTING_NEWIX":
                                        SSConstLanguage.LanguageData.SelListTransSettingNewIX = dataStr;
                                        break;
                                    // 送信設定
                                    case "SEL_LIST_TRANS_SETTING_IX":
                                        SSConstLanguage.LanguageData.SelListTransSettingIX = dataStr;
                                        break;
                                    // 送信先設定
                                    case "SEL_LIST_TRANS_SC_SETTING_NEWIX":
                                        SSConstLanguage.LanguageData.SelListTransScSettingNewIX = dataStr;
                                        break;
                                    // 送信先設定
                                    case "SEL_LIST_TRANS_SC_SETTING_IX_TERM":
                                        SSConstLanguage.LanguageData.SelListTransScSettingIXTerm = dataStr;
                                        break;
                                    // 送信先時設定
                                    case "SEL_LIST_TRANS_SC_SETTING_IX_TIME":
                                        SSConstLanguage.LanguageData.SelListTransScSettingIXTime = dataStr;
                                        break;
                                    // カメラ1対1関連なしの場合の接続先とする機器の設定
                                    case "SEL_LIST_ONLY_ONE_CONTACT_SETTING":
                                        SSConstLanguage.LanguageData.SelListOnlyOneContactSetting = dataStr;
                                        break;
                                    case "SEL_LIST_IPTERM_ANNOTATION":
                                        SSConstLanguage.LanguageData.SelListIPTermAnnotation = dataStr;
                                        break;
                                    case "SEL_LIST_IPTERM_COUNT":
                                        SSConstLanguage.LanguageData.SelListIPTermCount = dataStr;
                                        break;
                                    case "SEL_LIST_VIDEO_ENCODER":
                                        SSConstLanguage.LanguageData.SelListVideoEncoder = dataStr;
                                        break;
                                    case "SEL_LIST_TERM_ADD":
                                        SSConstLanguage.LanguageData.SelListTermAdd = dataStr;
                                        break;
                                    // 連動設定
                                    case "SEL_LINK_USER_SOUND":
                                        SSConstLanguage.LanguageData.SelLinkUserSound = dataStr;
                                        break;
                                    case "SEL_LINK_WEEKLY_SCHEDULE":
                                        SSConstLanguage.LanguageData.SelLinkWeeklySchedule = dataStr;
                                        break;
                                    case "SEL_LINK_INDIVIDUAL_SCHEDULE":
                                        SSConstLanguage.LanguageData.SelLinkIndividualSchedule = dataStr;
                                        break;
                                    case "SEL_LINK_SCHEDULE_SORT":
                                        SSConstLanguage.LanguageData.SelLinkScheduleSort = dataStr;
                                        break;
                                    case "SEL_LINK_MOVEMENT":
                                        SSConstLanguage.LanguageData.SelLinkMovement = dataStr;
                                        break;
                                    case "SEL_LINK_NW_CAM_NO":
                                        SSConstLanguage.LanguageData.SelLinkNwCamNo = dataStr;
                                        break;
                                    // This DLG_CMN key sits among the link keys, so its value is
                                    // set wherever it appears in the file. Its position in the
                                    // switch does not depend on file order.
                                    case "DLG_CMN_LBL_NW_CAM":
                                        SSConstLanguage.LanguageData.DlgCommonLblNwCam = dataStr;
                                        break;
                                    case "SEL_LINK_EVENT_NO":
                                        SSConstLanguage.LanguageData.SelLinkEventNo = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_EVENT":
                                        SSConstLanguage.LanguageData.DlgCommonLblEvent = dataStr;
                                        break;
                                    case "SEL_LINK_MONITORING_NO":
                                        SSConstLanguage.LanguageData.SelLinkMonitoringNo = dataStr;
                                        break;
                                    case "SEL_LINK_TRIGGER_SELECT":
                                        SSConstLanguage.LanguageData.SelLinkTriggerSelect = dataStr;
                                        break;
                                    case "SEL_LINK_SCHEDULE_SELECT":
                                        SSConstLanguage.LanguageData.SelLinkScheduleSelect = dataStr;
                                        break;
                                    case "SEL_LINK_SCHEDULE_CHANGE":
                                        SSConstLanguage.LanguageData.SelLinkSchedulechange = dataStr;
                                        break;
                                    case "SEL_LINK_GROUP_CHANGE":
                                        SSConstLanguage.LanguageData.SelLinkGroupchange = dataStr;
                                        break;
                                    case "SEL_LINK_DOOR_PHONE_CAUTION_1":
                                        SSConstLanguage.LanguageData.SelLinkDoorPhoneCaution_1 = dataStr;
                                        break;
                                    case "SEL_LINK_RS_CAUTION_1":
                                        SSConstLanguage.LanguageData.SelLinkRSCaution_1 = dataStr;
                                        break;
                                    case "SEL_LINK_CONTACT_OUTPUT_CAUTION_1":
                                        SSConstLanguage.LanguageData.SelLinkContactOutputCaution_1 = dataStr;
                                        break;
                                    case "SEL_LINK_CALL_SEND_TOILET":
                                        SSConstLanguage.LanguageData.SelLinkCallSendToilet = dataStr;
                                        break;
                                    case "SEL_LINK_TOILET_NOTICE":
                                        SSConstLanguage.LanguageData.SelLinkToiletNotice = dataStr;
                                        break;
                                    case "SEL_LINK_TOILET_NOTICE_SETTING":
                                        SSConstLanguage.LanguageData.SelLinkToiletNoticeSetting = dataStr;
                                        break;
                                    case "SEL_LINK_CAUTION_CNT":
                                        SSConstLanguage.LanguageData.SelLinkCautionCnt = dataStr;
                                        break;
                                    case "SEL_LINK_FUNCTION":
                                        SSConstLanguage.LanguageData.SelLinkFunction = dataStr;
                                        break;
                                    case "SEL_LINK_CHANGE":
                                        SSConstLanguage.LanguageData.SelLinkChange = dataStr;
                                        break;
                                    case "SEL_LINK_JUMP":
                                        SSConstLanguage.LanguageData.SelLinkJump = dataStr;
                                        break;
                                    case "SEL_LINK_RANGE":
                                        SSConstLanguage.LanguageData.SelLinkRange = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_SCHEDULE":
                                        SSConstLanguage.LanguageData.SelLinkUploadSchedule = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_USER_SOUND":
                                        SSConstLanguage.LanguageData.SelLinkUploadUserSound = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_IMAGE":
                                        SSConstLanguage.LanguageData.SelLinkUploadImage = dataStr;
                                        break;
                                    case "SEL_LINK_UPLOAD_SCHEDULE_MV7":
                                        SSConstLanguage.LanguageData.SelLinkUploadScheduleMv7 = dataStr;
                                        break;
                                    // ダイアログ文言(IAS)
                                    case "DLG_CMN_BTN_LOGIN":
                                        SSConstLanguage.LanguageData.DlgCommonBtnLogin = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_FINISH":
                                        SSConstLanguage.LanguageData.DlgCommonBtnFinish = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_END":
                                        SSConstLanguage.LanguageData.DlgCommonBtnEnd = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_DELETE":
                                        SSConstLanguage.LanguageData.DlgCommonBtnDelete = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_OK":
                                        SSConstLanguage.LanguageData.DlgCommonBtnOK = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_CANCEL":
                                        SSConstLanguage.LanguageData.DlgCommonBtnCancel = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_NEXT":
                                        SSConstLanguage.LanguageData.DlgCommonBtnNext = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_BULK_SELECT":
                                        SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_BULK_RELEASE":
                                        SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_REGISTER":
                                        SSConstLanguage.LanguageData.DlgCommonBtnRegister = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_RETURN":
                                        SSConstLanguage.LanguageData.DlgCommonBtnReturn = dataStr;
                                        break;
                                    // ダイアログ文言(SUO)
                                    case "DLG_CMN_LBL_TERM_NO":
                                        SSConstLanguage.LanguageData.DlgCommonLblTermNo = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_DECISION":
                                        SSConstLanguage.LanguageData.DlgCommonBtnDecision = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_CLOSE":
                                        SSConstLanguage.LanguageData.DlgCommonBtnClose = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_TERMLIST":
                                        SSConstLanguage.LanguageData.DlgCommonLblTermList = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_LOCLIST":
                                        SSConstLanguage.LanguageData.DlgCommonLblLocList = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_SELTER_TYPE":
                                        SSConstLanguage.LanguageData.DlgCommonLblSelTerType = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_PREV_DISP":
                                        SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_NEXT_DISP":
                                        SSConstLanguage.LanguageData.DlgCommonBtnNextDisp = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_TERM_DISP":
                                        SSConstLanguage.LanguageData.DlgCommonBtnTermDisp = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DISP_ROWS":
                                        SSConstLanguage.LanguageData.DlgCommonLblDispRows = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DISP_COLS":
                                        SSConstLanguage.LanguageData.DlgCommonLblDispCols = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DISP_COLS2":
                                        SSConstLanguage.LanguageData.DlgCommonLblDispCols2 = dataStr;
                                        break;
                                    case "DLG_CMN_LBL_DEVICE":
                                        // From here the properties use the DlgCmn prefix instead
                                        // of DlgCommon. Match the property name exactly when
                                        // adding a sibling key.
                                        SSConstLanguage.LanguageData.DlgCmnLblDevice = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT":
                                        SSConstLanguage.LanguageData.DlgCmnSelect = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT_MULTI":
                                        SSConstLanguage.LanguageData.DlgCmnSelectMulti = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT_MAX_TERM":
                                        SSConstLanguage.LanguageData.DlgCmnSelectMaxTerm = dataStr;
                                        break;
                                    case "DLG_CMN_TITLE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgCmnTitleFileSelect = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_UPDATE":
                                        SSConstLanguage.LanguageData.DlgCmnBtnUpdate = dataStr;
                                        break;
                                    case "DLG_CMN_BTN_SELECT":
                                        SSConstLanguage.LanguageData.DlgCommonBtnSelect = dataStr;
                                        break;
                                    // ダイアログ文言(グリッド)
                                    case "DLG_GRID_STATUS":
                                        SSConstLanguage.LanguageData.DlgGridStatus = dataStr;
                                        break;
                                    case "DLG_GRID_IPV4":
                                        SSConstLanguage.LanguageData.DlgGridIpv4 = dataStr;
                                        break;
                                    case "DLG_GRID_IPV6":
                                        SSConstLanguage.LanguageData.DlgGridIpv6 = dataStr;
                                        break;
                                    case "DLG_GRID_NW_CAM_NO":
                                        SSConstLanguage.LanguageData.DlgGridNwCamNo = dataStr;
                                        break;
                                    case "DLG_GRID_NW_CAM_NAME":
                                        SSConstLanguage.LanguageData.DlgGridNwCamName = dataStr;
                                        break;
                                    case "DLG_GRID_NO":
                                        SSConstLanguage.LanguageData.DlgGridNo = dataStr;
                                        break;
                                    case "DLG_GRID_EVENT_INFO":
                                        SSConstLanguage.LanguageData.DlgGridEventInfo = dataStr;
                                        break;
                                    // カメラ検索登録
                                    case "DLG_GRID_MAKER":
                                        SSConstLanguage.LanguageData.DlgGridMaker = dataStr;
                                        break;
                                    case "DLG_GRID_MODEL_NO":
                                        SSConstLanguage.LanguageData.DlgGridModelNo = dataStr;
                                        break;
                                    case "DLG_GRID_IP_ADDRESS":
                                        SSConstLanguage.LanguageData.DlgGridIpAddress = dataStr;
                                        break;
                                    case "DLG_GRID_PASSWORD":
                                        SSConstLanguage.LanguageData.DlgGridPassword = dataStr;
                                        break;
                                    case "DLG_GRID_VIDEO_DELI_INFO":
                                        SSConstLanguage.LanguageData.DlgGridVideoDeliInfo = dataStr;
                                        break;
                                    case "DLG_GRID_ID":
                                        SSConstLanguage.LanguageData.DlgGridId = dataStr;
                                        break;
                                    case "DLG_GRID_NW_CAM_NAME_FURIGANA":
                                        SSConstLanguage.LanguageData.DlgGridNwCamNameFurigana = dataStr;
                                        break;
                                    case "DLG_GRID_MAX_ADD":
                                        SSConstLanguage.LanguageData.DlgGridMaxAdd = dataStr;
                                        break;
                                    // ファーム登録
                                    case "DLG_GRID_FW_WARE":
                                        SSConstLanguage.LanguageData.DlgGridFwWare = dataStr;
                                        break;
                                    // サブCPU
                                    case "DLG_GRID_SUB_CPU_VERSION":
                                        // The key and the property name differ:
                                        // DLG_GRID_SUB_CPU_VERSION feeds DlgSubCpuVersion, which
                                        // has no Grid in its name.
                                        SSConstLanguage.LanguageData.DlgSubCpuVersion = dataStr;
                                        break;
                                    case "DLG_GRID_ASSOCIATION":
                                        SSConstLanguage.LanguageData.DlgGridAssociation = dataStr;
                                        break;
                                    // グループ登録設定
                                    case "DLG_GRID_GROUP_NO":
                                        SSConstLanguage.LanguageData.DlgGridGroupNo = dataStr;
                                        break;
                                    case "DLG_GRID_GROUP_NAME":
                                        SSConstLanguage.LanguageData.DlgGridGroupName = dataStr;
                                        break;
                                    // 呼出先グループ登録
                                    case "DLG_GRID_FURIGANA":
                                        SSConstLanguage.LanguageData.DlgGridFurigana = dataStr;
                                        break;
                                    case "DLG_GRID_TOTAL":
                                        SSConstLanguage.LanguageData.DlgGridTotal = dataStr;
                                        break;
                                    //  ロケーショナル情報の読み込み
                                    case "DLG_GRID_CALL_GROUP_TITLE":
                                        SSConstLanguage.LanguageData.DlgGridCallGroupTitle = dataStr;
                                        break;
                                    // 解除キー認証録
                                    case "DLG_GRID_UNLOCK_KEY":
                                        SSConstLanguage.LanguageData.DlgGridUnlockKey = dataStr;
                                        break;
                                    case "DLG_GRID_UNLOCK_AUTHENTICATION":
                                        SSConstLanguage.LanguageData.DlgGridUnlockAuthentication = dataStr;
                                        break;
                                    // 連動情報の読み込み
                                    case "DLG_GRID_TYPE":
                                        SSConstLanguage.LanguageData.DlgGridType = dataStr;
                                        break;
                                    case "DLG_GRID_SUNDAY":
                                        SSConstLanguage.LanguageData.DlgGridSunday = dataStr;
                                        break;
                                    case "DLG_GRID_MONDAY":
                                        SSConstLanguage.LanguageData.DlgGridMonday = dataStr;
                                        break;
                                    case "DLG_GRID_TUESDAY":
                                        SSConstLanguage.LanguageData.DlgGridTuesday = dataStr;
                                        break;
                                    case "DLG_GRID_WEDNESDAY":
                                        SSConstLanguage.LanguageData.DlgGridWednesday = dataStr;
                                        break;
                                    case "DLG_GRID_THURSDAY":
                                        SSConstLanguage.LanguageData.DlgGridThursday = dataStr;
                                        break;
                                    case "DLG_GRID_FRIDAY":
                                        SSConstLanguage.LanguageData.DlgGridFriday = dataStr;
                                        break;
                                    case "DLG_GRID_SATURDAY":
                                        SSConstLanguage.LanguageData.DlgGridSaturday = dataStr;
                                        break;
                                    case "DLG_GRID_START_TIME":
                                        SSConstLanguage.LanguageData.DlgGridStartTime = dataStr;
                                        break;
                                    case "DLG_GRID_END_TIME":
                                        SSConstLanguage.LanguageData.DlgGridEndTime = dataStr;
                                        break;
                                    // ドアホン画面表示/スポット設定
                                    case "DLG_GRID_DELETE":
                                        SSConstLanguage.LanguageData.DlgGridDelete = dataStr;
                                        break;
                                    // 送受信設定
                                    case "DLG_GRID_TRANS_DST_TERM":
                                        SSConstLanguage.LanguageData.DlgGridTransDstTerm = dataStr;
                                        break;
                                    // 中継送信設定
                                    case "DLG_GRID_RE_TRANS_DST_TERM":
                                        SSConstLanguage.LanguageData.DlgGridReTransDstTerm = dataStr;
                                        break;
                                    // ガード設定
                                    case "DLG_GRID_PRIORITY":
                                        SSConstLanguage.LanguageData.DlgGridPriority = dataStr;
                                        break;
                                    case "DLG_GRID_CHIME_SOUND":
                                        SSConstLanguage.LanguageData.DlgGridChimeSound = dataStr;
                                        break;
                                    // 端末登録
                                    case "DLG_GRID_IP_TERM_TYPE":
                                        SSConstLanguage.LanguageData.DlgGridIpTermType = dataStr;
                                        break;
                                    case "DLG_GRID_INPUT_REQUIRED":
                                        SSConstLanguage.LanguageData.DlgGridInputRequired = dataStr;
                                        break;
                                    // ダイアログ文言(タイトル)
                                    // 新規作成
                                    case "DLG_TITLE_NEW_SYSTEM":
                                        SSConstLanguage.LanguageData.DlgTitleNewSystem = dataStr;
                                        break;
                                    // バージョン情報
                                    case "DLG_TITLE_VER_INFO":
                                        SSConstLanguage.LanguageData.DlgTitleVersion = dataStr;
                                        break;
                                    // IP自動設定
                                    case "DLG_TITLE_AUTO_IP_ADD":
                                        SSConstLanguage.LanguageData.DlgTitleAutoIp = dataStr;
                                        break;
                                    // 全端末IP自動設定
                                    case "DLG_TITLE_MULTI_AUTO_IP_ADD":
                                        SSConstLanguage.LanguageData.DlgTitleAutoMulti = dataStr;
                                        break;
                                    // カメライベント登録
                                    case "DLG_TITLE_NW_CAM_EVENT":
                                        SSConstLanguage.LanguageData.DlgTitleCameraEvent = dataStr;
                                        break;
                                    // カメラ検索登録
                                    case "DLG_TITLE_NW_CAM_SEARCH_REGIST":
                                        SSConstLanguage.LanguageData.DlgTitleCameraSearch = dataStr;
                                        break;
                                    // ログイン
                                    case "DLG_TITLE_LOGIN":
                                        SSConstLanguage.LanguageData.DlgTitleLogin = dataStr;
                                        break;
                                    // 支援ソフト設定
                                    case "DLG_TITLE_SSS_SETTING":
                                        SSConstLanguage.LanguageData.DlgTitleSupportSoftSetting = dataStr;
                                        break;
                                    // ウィザード
                                    case "DLG_TITLE_WIZARD_STEP2":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep2 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD_STEP3":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep3 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD_STEP4":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep4 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD_STEP1_2":
                                        SSConstLanguage.LanguageData.DlgTitleWizardStep1_2 = dataStr;
                                        break;
                                    case "DLG_TITLE_WIZARD":
                                        SSConstLanguage.LanguageData.DlgTitleWizard = dataStr;
                                        break;
                                    // システム詳細設定
                                    case "SYSTEM_DETAIL_SETTING_LBL_DISPLAY_FORM_TITLE":
                                        SSConstLanguage.LanguageData.SystemDetailSettingFormTitle = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemDetailSettingTitle = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_LBL_SELECT_MSG":
                                        SSConstLanguage.LanguageData.SystemDetailSettingSelectMsg = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_MSG_NUMERIC":
                                        SSConstLanguage.LanguageData.SystemDetailSettingMsgNumeric = dataStr;
                                        break;
                                    case "SYSTEM_DETAIL_SETTING_MSG_DUPLICATE":
                                        SSConstLanguage.LanguageData.SystemDetailSettingMsgDuplicate = dataStr;
                                        break;

                                    // LEFT メインメニュー
                                    case "DLG_TITLE_SYS_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleSysSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SYS_DELETE":
                                        SSConstLanguage.LanguageData.DlgTitleSysDelete = dataStr;
                                        break;
                                    case "DLG_TITLE_LOCATION_GROUP_CREATE":
                                        SSConstLanguage.LanguageData.DlgTitleLocationGroup = dataStr;
                                        break;
                                    case "DLG_TITLE_USER_SOUND":
                                        SSConstLanguage.LanguageData.DlgTitleUserSound = dataStr;
                                        break;
                                    case "DLG_TITLE_GROUP_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleGroupSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_TRIGGER_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleTriggerSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SCHEDULE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleScheduleSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_FW_WAREFILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleFwSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SIF_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleSifSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SOUND_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleSoundSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_IPTERM_ADDRESS":
                                        SSConstLanguage.LanguageData.DlgTitleIPTermAddress = dataStr;
                                        break;
                                    case "DLG_TITLE_FILE_LOAD_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleFileLoadSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SAVE_AS_FILE":
                                        SSConstLanguage.LanguageData.DlgTitleSaveAsFile = dataStr;
                                        break;
                                    case "DLG_TITLE_NW_CAM_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitleNWCameraSelect = dataStr;
                                        break;
                                    case "DLG_TITLE_SS_FILE_OUTPUT":
                                        SSConstLanguage.LanguageData.DlgTitleSSFileOutput = dataStr;
                                        break;
                                    case "DLG_TITLE_PICTURE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.DlgTitlePictureSelect = dataStr;
                                        break;
                                    // 証明書
                                    case "DLG_TITLE_HTTPS_SERVER_CERTIFICATE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.TitleHttpsServerCertificateFileSelect = dataStr;
                                        break;
                                    // 証明書
                                    case "DLG_TITLE_HTTPS_CA_CERTIFICATE_FILE_SELECT":
                                        SSConstLanguage.LanguageData.TitleHttpsCaCertificateFileSelect = dataStr;
                                        break;

                                    // LOGIN IAS認証用ログイン
                                    case "LOGIN_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.LoginLblDisplayTitle = dataStr;
                                        break;
                                    case "LOGIN_LBL_ID":
                                        SSConstLanguage.LanguageData.LoginLblId = dataStr;
                                        break;
                                    case "LOGIN_LBL_PASSWORD":
                                        SSConstLanguage.LanguageData.LoginLblPassword = dataStr;
                                        break;

                                    // ADD IPTERM_ADDRESS
                                    case "TADD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.TAddLblDisplayTitle = dataStr;
                                        break;
                                    case "TADD_LBL_DISPLAY_TITLE_WIZARD":
                                        SSConstLanguage.LanguageData.TAddLblDisplayTitleWizard = dataStr;
                                        break;
                                    case "TADD_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.TAddLblText_1 = dataStr;
                                        break;
                                    case "TADD_LBL_LIST_TITLE":
                                        SSConstLanguage.LanguageData.TAddLblList = dataStr;
                                        break;
                                    case "TADD_LBL_BTN_1":
                                        SSConstLanguage.LanguageData.TAddLblBtn_1 = dataStr;
                                        break;
                                    case "TADD_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.TAddLblText_2 = dataStr;
                                        break;
                                    case "TADD_LBL_TEXT_3":
                                        // TADD_LBL_TEXT_3 feeds TAddLblQty, not a TAddLblText_3
                                        // property. Renaming either side needs this case to change
                                        // too.
                                        SSConstLanguage.LanguageData.TAddLblQty = dataStr;
                                        break;

                                    // DEL SYSTEM
                                    case "DEL_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.DelLblDisplayTitle = dataStr;
                                        break;
                                    case "DEL_LBL_DISPLAY_TITLE_WIZARD":
                                        SSConstLanguage.LanguageData.DelLblDisplayTitleWizard = dataStr;
                                        break;
                                    case "DEL_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.DelLblText_1 = dataStr;
                                        break;
                                    case "DEL_LBL_BTN_1":
                                        SSConstLanguage.LanguageData.DelLblBtn_1 = dataStr;
                                        break;

                                    // LOCGROUP ロケーショナルグループ作成
                                    case "LOC_LBL_DISPLAY_TITLE":
                                        // LOC_ and LOCGROUP_ keys are separate cases that set
                                        // different properties, even though both are marked as the
                                        // same screen.
                                        SSConstLanguage.LanguageData.LocLblDisplayTitle = dataStr;
                                        break;
                                    case "LOC_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.LocLblText_1 = dataStr;
                                        break;
                                    case "LOC_LBL_GRID_1":
                                        SSConstLanguage.LanguageData.LocLblGrid_1 = dataStr;
                                        break;
                                    case "LOC_LBL_GRID_2":
                                        SSConstLanguage.LanguageData.LocLblGrid_2 = dataStr;
                                        break;

                                    // TIME 時刻設定
                                    case "TIME_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.TimeLblDisplayTitle = dataStr;
                                        break;
                                    case "TIME_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.TimeLblText_1 = dataStr;
                                        break;
                                    case "TIME_LBL_YEAR":
                                        SSConstLanguage.LanguageData.TimeLblYear = dataStr;
                                        break;
                                    case "TIME_LBL_MONTH":
                                        SSConstLanguage.LanguageData.TimeLblMonth = dataStr;
                                        break;
                                    case "TIME_LBL_DAYS":
                                        SSConstLanguage.LanguageData.TimeLblDays = dataStr;
                                        break;
                                    case "TIME_LBL_HOUR":
                                        SSConstLanguage.LanguageData.TimeLblHour = dataStr;
                                        break;
                                    case "TIME_LBL_MINUTE":
                                        SSConstLanguage.LanguageData.TimeLblMinute = dataStr;
                                        break;
                                    case "TIME_LBL_SECOND":
                                        SSConstLanguage.LanguageData.TimeLblSecond = dataStr;
                                        break;
                                    case "TIME_LBL_BTN_GET":
                                        SSConstLanguage.LanguageData.TimeBtnGet = dataStr;
                                        break;
                                    case "TIME_LBL_BTN_UPDATE":
                                        SSConstLanguage.LanguageData.TimeBtnUpdate = dataStr;
                                        break;

                                    // ELKEYULOCK 解除キー認証取得
                                    case "ELKEYULOCK_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.ELKeyULockLblDisplayTitle = dataStr;
                                        break;
                                    case "ELKEYULOCK_LBL_TEXT":
                                        SSConstLanguage.LanguageData.KeyElkeyulockLblText = dataStr;
                                        break;
                                    case "ELKEYULOCK_GRID_DATA":
                                        SSConstLanguage.LanguageData.KeyElkeyulockGridData = dataStr;
                                        break;

                                    // FILEUPLOAD ファイルのアップロード
                                    case "FILEUPLOAD_NOCONNECT":
                                        SSConstLanguage.LanguageData.FileUploadNoConnect = dataStr;
                                        break;
                                    case "FILEUPLOAD_CONNECT":
                                        SSConstLanguage.LanguageData.FileUploadConnect = dataStr;
                                        break;

                                    // IPAUTO IP自動設定
                                    case "IPAUTO_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.IpAutoLblDisplayTitle = dataStr;
                                        break;
                                    case "IPAUTO_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.IpAutoLblText_1 = dataStr;
                                        break;
                                    case "IPAUTO_LBL_IP4_ADDRESS":
                                        SSConstLanguage.LanguageData.IpAutoLblIPv4Address = dataStr;
                                        break;
                                    case "IPAUTO_LBL_IP6_ADDRESS":
                                        SSConstLanguage.LanguageData.IpAutoLblIPv6Address = dataStr;
                                        break;
                                    case "IPAUTO_LBL_SUB_NET_MASK":
                                        SSConstLanguage.LanguageData.IpAutoLblSubNetMask = dataStr;
                                        break;
                                    case "IPAUTO_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.IpAutoLblText_2 = dataStr;
                                        break;
                                    case "IPAUTO_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.IpAutoBtnExec = dataStr;
                                        break;
                                    case "IPAUTO_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.IpAutoLblText_3 = dataStr;
                                        break;

                                    // MULTIAUTO 全端末IP自動設定
                                    case "MULTIAUTO_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.MultiAutoLblDisplayTitle = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.MultiAutoLblText_1 = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_IP4_ADDRESS":
                                        SSConstLanguage.LanguageData.MultiAutoLblIPv4Address = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_IP6_ADDRESS":
                                        SSConstLanguage.LanguageData.MultiAutoLblIPv6Address = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.MultiAutoLblText_2 = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.MultiAutoBtnExec = dataStr;
                                        break;
                                    case "MULTIAUTO_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.MultiAutoLblText_3 = dataStr;
                                        break;

                                    // ADD IP端末登録関連
                                    case "ADD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.AddLblDisplayTitle = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_TITLE":
                                        SSConstLanguage.LanguageData.AddLblGridTitle = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_2":
                                        SSConstLanguage.LanguageData.AddLblGrid_2 = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_RELATING_CAMERA":
                                        SSConstLanguage.LanguageData.AddLblGridRelatingCamera = dataStr;
                                        break;
                                    case "ADD_LBL_GRID_UNLOCK":
                                        SSConstLanguage.LanguageData.AddLblGridUnlock = dataStr;
                                        break;
                                    case "ADD_LBL_DISPLAY_TITLE_IPTERM":
                                        // This ADD_ key feeds DisplayTitleIPTermAddress, which has
                                        // no Add prefix.
                                        SSConstLanguage.LanguageData.DisplayTitleIPTermAddress = dataStr;
                                        break;
                                    case "ADD_LBL_MSG_IPTERM_DELETE":
                                        SSConstLanguage.LanguageData.AddLblMsgIPTermDelete = dataStr;
                                        break;

                                    //カメラ端末一覧
                                    case "CAMLIST_LBL_GRID_PTZ_OPERATION":
                                        SSConstLanguage.LanguageData.CamListLblGridPTZOperation = dataStr;
                                        break;
                                    case "CAMLIST_LBL_GRID_SOUND_MONITOR":
                                        SSConstLanguage.LanguageData.CamListLblGridSoundMonitor = dataStr;
                                        break;

                                    // CAMADD ネットワークカメラ登録
                                    case "CAMADD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.CamAddLblDisplayTitle = dataStr;
                                        break;
                                    case "CAMADD_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.CamAddLblText_1 = dataStr;
                                        break;
                                    case "CAMADD_LBL_RDO_TEXT_1":
                                        SSConstLanguage.LanguageData.CamAddRdoText_1 = dataStr;
                                        break;
                                    case "CAMADD_LBL_IP_ADDRESS":
                                        SSConstLanguage.LanguageData.CamAddLblIPAddress = dataStr;
                                        break;
                                    case "CAMADD_LBL_ID":
                                        SSConstLanguage.LanguageData.CamAddLblID = dataStr;
                                        break;
                                    case "CAMADD_LBL_PASSWORD":
                                        SSConstLanguage.LanguageData.CamAddLblPassword = dataStr;
                                        break;
                                    case "CAMADD_LBL_RDO_TEXT_2":
                                        SSConstLanguage.LanguageData.CamAddRdoText_2 = dataStr;
                                        break;
                                    case "CAMADD_LBL_SEARCH_START":
                                        // Several _LBL_ keys fill Btn or Rdo properties, for
                                        // example CAMADD_LBL_SEARCH_START feeding
                                        // CamAddBtnSearchStart. The key name does not predict the
                                        // property name.
                                        SSConstLanguage.LanguageData.CamAddBtnSearchStart = dataStr;
                                        break;
                                    case "CAMADD_LBL_SEARCH_TIME":
                                        SSConstLanguage.LanguageData.CamAddLblSearchTime = dataStr;
                                        break;
                                    case "CAMADD_LBL_SECOND":
                                        SSConstLanguage.LanguageData.CamAddLblSecond = dataStr;
                                        break;
                                    case "CAMADD_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.CamAddLblText_2 = dataStr;
                                        break;
                                    // 取込み
                                    case "CAMADD_LBL_BTN_GET":
                                        SSConstLanguage.LanguageData.CamAddBtnGet = dataStr;
                                        break;
                                    case "CAMADD_LBL_NWCAMSEARCHLIST":
                                        SSConstLanguage.LanguageData.CamAddLblNwCamSearchList = dataStr;
                                        break;
                                    case "CAMADD_LBL_VIDEOLIST":
                                        SSConstLanguage.LanguageData.CamAddLblVideoList = dataStr;
                                        break;

                                    // LOCGROUP ロケーショナルグループ作成
                                    case "LOCGROUP_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.LocGroupLblDisplayTitle = dataStr;
                                        break;
                                    case "LOCGROUP_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.LocGroupLblText_1 = dataStr;
                                        break;
                                    case "LOCGROUP_LBL_GRID_1":
                                        SSConstLanguage.LanguageData.LocGroupLblGrid_1 = dataStr;
                                        break;

                                    // USERSOUND ユーザー音登録
                                    case "USERSOUND_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.UserSoundLblDisplayTitle = dataStr;
                                        break;
                                    case "USERSOUND_LBL_SELECT_FILE":
                                        SSConstLanguage.LanguageData.UserSoundLblSelectFile = dataStr;
                                        break;
                                    case "USERSOUND_LBL_SELECT_INDEX":
                                        SSConstLanguage.LanguageData.UserSoundLblSelectIndex = dataStr;
                                        break;
                                    case "USERSOUND_LBL_SELECT_TERM":
                                        SSConstLanguage.LanguageData.UserSoundLblSelectTerm = dataStr;
                                        break;
                                    case "USERSOUND_LBL_NUMBER_RANGE":
                                        SSConstLanguage.LanguageData.UserSoundLblNumberRange = dataStr;
                                        break;
                                    case "USERSOUND_LBL_INDEX_NUMBER":
                                        SSConstLanguage.LanguageData.UserSoundLblIndexNumber = dataStr;
                                        break;

                                    // CALL 呼出し
                                    case "CALL_LBL_NUMBER":
                                        SSConstLanguage.LanguageData.CallLblNumber = dataStr;
                                        break;

                                    // SELTER 端末選択
                                    case "SELTERM_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelTermLblDisplayTitle = dataStr;
                                        break;
                                    case "SELTERM_LBL_DISPLAY_TITLE_MULTI":
                                        SSConstLanguage.LanguageData.SelTermLblDisplayTitleMulti = dataStr;
                                        break;

                                    // CAMEVENT カメライベント登録
                                    case "CAMEVENT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.CamEventLblDisplayTitle = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.CamEventLblText_1 = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.CamEventLblText_2 = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.CamEventLblText_3 = dataStr;
                                        break;
                                    // 取込み
                                    case "CAMEVENT_LBL_BTN_GET":
                                        SSConstLanguage.LanguageData.CamEventBtnGet = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_NWCAMLIST":
                                        SSConstLanguage.LanguageData.CamEventLblNwCamList = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_EVENLIST":
                                        SSConstLanguage.LanguageData.CamEventLblEventList = dataStr;
                                        break;
                                    case "CAMEVENT_LBL_TERMLIST":
                                        SSConstLanguage.LanguageData.CamEventLblTermList = dataStr;
                                        break;

                                    // FW FIRMファイルのバージョンアップ
                                    case "FW_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.FwVerUpLblDisplayTitle = dataStr;
                                        break;
                                    case "FW_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.FwVerUpLblText_1 = dataStr;
                                        break;
                                    // 参照
                                    case "FW_LBL_REFER":
                                        SSConstLanguage.LanguageData.FwVerUpBtnRefer = dataStr;
                                        break;
                                    case "FW_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.FwVerUpLblText_2 = dataStr;
                                        break;
                                    // [TBLPAGE_01上部]一覧表示ラベル
                                    // ファーム管理バージョン
                                    case "FW_LBL_FIRM_VERSION_NOTES":
                                        SSConstLanguage.LanguageData.FwVerUpLblFirmVersionNotes = dataStr;
                                        break;
                                    // ファームアップ時バージョン
                                    case "FW_LBL_FIRM_VERSION_UPDATE_NOTES":
                                        SSConstLanguage.LanguageData.FwVerUpLblFirmVersionUpdateNotes = dataStr;
                                        break;

                                    // DL ファイルのダウンロード
                                    case "DL_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.DownLoadLblDisplayTitle = dataStr;
                                        break;
                                    case "DL_LBL_DISPLAY_TITLE_SIF":
                                        SSConstLanguage.LanguageData.DownLoadLblDisplayTitleSif = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.DownLoadLblText_1 = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.DownLoadLblText_2 = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_SIF":
                                        SSConstLanguage.LanguageData.DownLoadLblText_SIF = dataStr;
                                        break;
                                    case "DL_LBL_SELECT_FILE":
                                        SSConstLanguage.LanguageData.DownLoadLblSelectFile = dataStr;
                                        break;
                                    case "DL_LBL_BTN_1":
                                        SSConstLanguage.LanguageData.DownLoadLblBtn_1 = dataStr;
                                        break;
                                    case "DL_LBL_BTNSETTING":
                                        SSConstLanguage.LanguageData.DownLoadLblSettingBtn = dataStr;
                                        break;
                                    case "DL_LBL_BTNSOUND":
                                        SSConstLanguage.LanguageData.DownLoadLblSoundBtn = dataStr;
                                        break;
                                    case "DL_LBL_BTNIMAGE":
                                        SSConstLanguage.LanguageData.DownLoadLblImageBtn = dataStr;
                                        break;
                                    case "DL_LBL_BTNSCHEDULE":
                                        // The property is spelled Schdule here and in
                                        // UpLoadSchduleBtn. Use that exact spelling when
                                        // referencing these texts.
                                        SSConstLanguage.LanguageData.DownLoadSchduleBtn = dataStr;
                                        break;
                                    case "DL_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.DownLoadLblText_3 = dataStr;
                                        break;

                                    // 証明書
                                    case "SECURITY_CERTIFICATE_SELECT":
                                        SSConstLanguage.LanguageData.SecurityCertificateSelect = dataStr;
                                        break;
                                    case "SECURITY_UPLOAD_CERTIFICATE":
                                        SSConstLanguage.LanguageData.SecurityUploadCertificate = dataStr;
                                        break;
                                    case "SECURITY_HTTPS_CERTIFICATE":
                                        SSConstLanguage.LanguageData.SecurityHTTPSCertificate = dataStr;
                                        break;
                                    case "SECURITY_IEEE802_CERTIFICATE":
                                        SSConstLanguage.LanguageData.SecurityIEEE802Certificate = dataStr;
                                        break;
                                    case "DLG_CMN_SELECT_FILE":
                                        SSConstLanguage.LanguageData.DlgCmnSelectFile = dataStr;
                                        break;
                                    // 参照
                                    case "SETTING_COM_BTN_REFER":
                                        SSConstLanguage.LanguageData.SettingComBtnRefer = dataStr;
                                        break;

                                    // SELGROUP 呼出グループ選択
                                    case "SELGROUP_LBL_DISPLAY_TITLE":
                                        // The properties for this screen are spelled SelGorup,
                                        // except SelGroupLblGroupList.
                                        SSConstLanguage.LanguageData.SelGorupLblDisplayTitle = dataStr;
                                        break;
                                    case "SELGROUP_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelGorupLblText_1 = dataStr;
                                        break;
                                    case "SELGROUP_LBL_GROUPLIST":
                                        SSConstLanguage.LanguageData.SelGroupLblGroupList = dataStr;
                                        break;

                                    // SELTRIGGER モード変更
                                    case "SELTRIGGER_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelTriggerLblDisplayTitle = dataStr;
                                        break;
                                    case "SELTRIGGER_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelTriggerLblText_1 = dataStr;
                                        break;
                                    case "SELTRIGGER_LBL_LIST":
                                        SSConstLanguage.LanguageData.SelTriggerLblList = dataStr;
                                        break;
                                    // SELSCHEDULE スケジュール選択
                                    case "SELSCHEDULE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelScheduleLblDisplayTitle = dataStr;
                                        break;
                                    case "SELSCHEDULE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelScheduleLblText_1 = dataStr;
                                        break;
                                    case "SELSCHEDULE_LBL_LIST":
                                        SSConstLanguage.LanguageData.SelScheduleLblList = dataStr;
                                        break;
                                    case "SELSCHEDULE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.SelScheduleLblText_2 = dataStr;
                                        break;

                                    // GREETING_SPACE 終話履歴/メッセージの設定
                                    case "GREETING_SPACE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.GreetingSpaceLblDisplayTitle = dataStr;
                                        break;
                                    case "GREETING_SPACE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.GreetingSpaceLblText_1 = dataStr;
                                        break;

                                    // NEWCREATE 新規作成
                                    case "NEWCREATE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.NewCreateLblDisplayTitle = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.NewCreateLblText_1 = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.NewCreateLblText_2 = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.NewCreateLblText_3 = dataStr;
                                        break;
                                    // はい
                                    case "NEWCREATE_LBL_RDO_YES":
                                        SSConstLanguage.LanguageData.NewCreateRdoYes = dataStr;
                                        break;
                                    // いいえ
                                    case "NEWCREATE_LBL_RDO_NO":
                                        SSConstLanguage.LanguageData.NewCreateRdoNo = dataStr;
                                        break;
                                    // 親機
                                    case "NEWCREATE_LBL_MASTER_STATIONS":
                                        SSConstLanguage.LanguageData.NewCreateMasterStations = dataStr;
                                        break;
                                    // 壁アダプタ
                                    case "NEWCREATE_LBL_VIDEO_STATIONS":
                                        SSConstLanguage.LanguageData.NewCreateVideoStations = dataStr;
                                        break;
                                    // 増設アダプタ
                                    case "NEWCREATE_LBL_AUDIO_STATIONS":
                                        SSConstLanguage.LanguageData.NewCreateAudioStations = dataStr;
                                        break;
                                    // 他アプリから
                                    case "NEWCREATE_LBL_OTHERS":
                                        SSConstLanguage.LanguageData.NewCreateOthers = dataStr;
                                        break;
                                    case "NEWCREATE_LBL_WIZARD_USE":
                                        SSConstLanguage.LanguageData.NewCreateWizardUse = dataStr;
                                        break;
                                    // 前回終了時の状態へ戻す
                                    case "NEWCREATE_BTN_RESTORE":
                                        SSConstLanguage.LanguageData.NewCreateBtnRestore = dataStr;
                                        break;
                                    // 設定ファイル読み込み
                                    case "NEWCREATE_BTN_FILEREAD":
                                        SSConstLanguage.LanguageData.NewCreateBtnFileRead = dataStr;
                                        break;

                                    // SYSTEM_CONFIG_INPUT システム情報入力
                                    case "SYSTEM_CONFIG_INPUT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemConfigInputLblDisplayTitle = dataStr;
                                        break;
                                    // データ送信開始
                                    case "SYSTEM_CONFIG_INPUT_BTN_INPUT":
                                        SSConstLanguage.LanguageData.SystemConfigInputBtnInput = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_SELECT_MSG":
                                        SSConstLanguage.LanguageData.SystemConfigInputSelectMsg = dataStr;
                                        break;
                                    // メッセージ書込み後再起動してください
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN1":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain1 = dataStr;
                                        break;
                                    // 書込み.
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN2":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain2 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN2NG":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain2ng = dataStr;
                                        break;
                                    // 呼出先登録失敗.
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG2":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng2 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG3":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng3 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG4":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng4 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_INPUT_EXPLAIN3NG5":
                                        SSConstLanguage.LanguageData.SystemConfigInputExplain3ng5 = dataStr;
                                        break;
                                    // 呼出先file ﾊﾞｰｼﾞｮﾝ
                                    case "SYSTEM_CONFIG_INPUT_INI_VER":
                                        SSConstLanguage.LanguageData.SystemConfigInputIniVer = dataStr;
                                        break;
                                    // 選択解除
                                    case "SYSTEM_CONFIG_INPUT_CHB_LABEL":
                                        SSConstLanguage.LanguageData.SystemConfigInputChbLabel = dataStr;
                                        break;

                                    // SYSTEM_CONFIG システム情報
                                    case "SYSTEM_CONFIG_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemConfigLblDisplayTitle = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_LBL_GROUP1":
                                        SSConstLanguage.LanguageData.SystemConfigLblGroup1 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_ADDRESSBOOK":
                                        SSConstLanguage.LanguageData.SystemConfigBtnAddressbook = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_ELCKEY":
                                        SSConstLanguage.LanguageData.SystemConfigBtnElcKey = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_SYSTEM":
                                        SSConstLanguage.LanguageData.SystemConfigBtnSystem = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_IPAUTO":
                                        SSConstLanguage.LanguageData.SystemConfigBtnIpAuto = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_LBL_GROUP2":
                                        SSConstLanguage.LanguageData.SystemConfigLblGroup2 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_TERM_ADD":
                                        SSConstLanguage.LanguageData.SystemConfigBtnTermAdd = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_BTN_TERM_DEL":
                                        SSConstLanguage.LanguageData.SystemConfigBtnTermDel = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_LBL_IP_VERSION":
                                        SSConstLanguage.LanguageData.SystemConfigLblIpVersion = dataStr;
                                        break;

                                    // SYSTEM_CONFIG_OUTPUT システム情報
                                    case "SYSTEM_CONFIG_OUTPUT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SystemConfigOutputLblDisplayTitle = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_OUTPUT_SELECT_MSG":
                                        SSConstLanguage.LanguageData.SystemConfigOutputSelectMsg = dataStr;
                                        break;
                                    // 現在設定されているシステム情報テーブルを出力します。\nよろしいですか？
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN1":
                                        // The SYSTEM_CONFIG_OUTPUT keys feed properties spelled
                                        // Sytem, without the second s.
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain1 = dataStr;
                                        break;
                                    // システム情報テーブルを出力します
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN1_WIZARD":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain1Wizard = dataStr;
                                        break;
                                    // 書き込み完了
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN2":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain2 = dataStr;
                                        break;
                                    // 書込み失敗
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN3":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain3 = dataStr;
                                        break;
                                    case "SYSTEM_CONFIG_OUTPUT_EXPLAIN3_WIZARD":
                                        SSConstLanguage.LanguageData.SytemConfigOutputExplain3Wizard = dataStr;
                                        break;
                                    // 出力する
                                    case "SYSTEM_CONFIG_OUTPUT_LBL_BTN_OUTPUT":
                                        SSConstLanguage.LanguageData.SytemConfigOutputBtnOutput = dataStr;
                                        break;

                                    // SELSYSTEM システム選択
                                    case "SELSYSTEM_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelSystemLblDisplayTitle = dataStr;
                                        break;
                                    case "SELSYSTEM_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelSystemLblText_1 = dataStr;
                                        break;

                                    // DELSYSTEM システム削除
                                    case "DELSYSTEM_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.DelSystemLblDisplayTitle = dataStr;
                                        break;
                                    case "DELSYSTEM_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.DelSystemLblText_1 = dataStr;
                                        break;

                                    // UPLOAD ファイルのアップロード
                                    case "UL_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitle = dataStr;
                                        break;
                                    case "UL_LBL_DISPLAY_TITLE_SIF":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSif = dataStr;
                                        break;
                                    case "UL_LBL_DISPLAY_TITLE_SCH":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSch = dataStr;
                                        break;
                                    case "UL_LBL_DISPLAY_TITLE_CERTIFICATE":
                                        SSConstLanguage.LanguageData.UpLoadLblDisplayTitleCertificate = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.UpLoadLblText_1 = dataStr;
                                        break;
                                    case "UL_LBL_BTN_START":
                                        SSConstLanguage.LanguageData.UpLoadBtnStart = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_SIF":
                                        SSConstLanguage.LanguageData.UpLoadLblText_SIF = dataStr;
                                        break;
                                    case "UL_LBL_BTNSETTING":
                                        SSConstLanguage.LanguageData.UpLoadLblSettingBtn = dataStr;
                                        break;
                                    case "UL_LBL_BTNSOUND":
                                        SSConstLanguage.LanguageData.UpLoadSoundBtn = dataStr;
                                        break;
                                    case "UL_LBL_BTNIMAGE":
                                        SSConstLanguage.LanguageData.UpLoadImageBtn = dataStr;
                                        break;
                                    case "UL_LBL_BTNSCHEDULE":
                                        SSConstLanguage.LanguageData.UpLoadSchduleBtn = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.UpLoadLblText_2 = dataStr;
                                        break;
                                    case "UL_LBL_SELECT_FILE":
                                        SSConstLanguage.LanguageData.UpLoadLblSelectFile = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.UpLoadLblText_3 = dataStr;
                                        break;
                                    case "UL_LBL_TEXT_4":
                                        SSConstLanguage.LanguageData.UpLoadLblText_4 = dataStr;
                                        break;
                                    case "UL_LBL_BTN_DAYTIMESET":
                                        SSConstLanguage.LanguageData.UpLoadDayTimeSetBtn = dataStr;
                                        break;

                                    // FILEREAD SS設定ファイル読み込み
                                    case "FILEREAD_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.FileReadLblDisplayTitle = dataStr;
                                        break;
                                    case "FILEREAD_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.FileReadLblText_1 = dataStr;
                                        break;
                                    case "FILEREAD_LBL_BTN_REFER":
                                        SSConstLanguage.LanguageData.FileReadBtnRefer = dataStr;
                                        break;
                                    case "FILEREAD_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.FileReadLblText_2 = dataStr;
                                        break;
                                    case "FILEREAD_LBL_BTN_START":
                                        SSConstLanguage.LanguageData.FileReadBtnStart = dataStr;
                                        break;

                                    // SSFILEOUTPUT 支援ソフトファイル生成
                                    case "SSFILEOUTPUT_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SSFileOutputLblDisplayTitle = dataStr;
                                        break;
                                    case "SSFILEOUTPUT_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SSFileOutputLblText_1 = dataStr;
                                        break;
                                    case "SSFILEOUTPUT_LBL_BTN_REFER":
                                        SSConstLanguage.LanguageData.SSFileOutputBtnRefer = dataStr;
                                        break;
                                    case "SSFILEOUTPUT_LBL_BTN_OUTPUT":
                                        SSConstLanguage.LanguageData.SSFileOutputBtnOutput = dataStr;
                                        break;

                                    // SYS ソフトウェア情報
                                    case "SYS_LBL_DISPLAY_TEXT":
                                        // SYS_LBL_DISPLAY_TEXT feeds SysLblDisplayTitle. The key
                                        // ends in TEXT but the property ends in Title.
                                        SSConstLanguage.LanguageData.SysLblDisplayTitle = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SysLblText_1 = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.SysLblText_2 = dataStr;
                                        break;
                                    case "SYS_LBL_ADMIN_ID":
                                        SSConstLanguage.LanguageData.SysLblAdminId = dataStr;
                                        break;
                                    case "SYS_LBL_ADMIN_PASS":
                                        SSConstLanguage.LanguageData.SysLblAdminPass = dataStr;
                                        break;
                                    case "SYS_LBL_BROADCAST_NIC":
                                        SSConstLanguage.LanguageData.SysLblBroadcastNic = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.SysLblText_3 = dataStr;
                                        break;
                                    case "SYS_LBL_SYS_NAME":
                                        SSConstLanguage.LanguageData.SysLblSysName = dataStr;
                                        break;
                                    case "SYS_LBL_COMMUNICATION":
                                        SSConstLanguage.LanguageData.SysLblCommunication = dataStr;
                                        break;
                                    case "SYS_LBL_TEXT_4":
                                        SSConstLanguage.LanguageData.SysLblText_4 = dataStr;
                                        break;
                                    case "SYS_LBL_COMP":
                                        SSConstLanguage.LanguageData.SysLblComp = dataStr;
                                        break;
                                    case "SYS_LBL_DATA":
                                        SSConstLanguage.LanguageData.SysLblData = dataStr;
                                        break;
                                    case "SYS_LBL_CALL":
                                        SSConstLanguage.LanguageData.SysLblCall = dataStr;
                                        break;
                                    case "SYS_BTN_OK":
                                        SSConstLanguage.LanguageData.SysBtnOK = dataStr;
                                        break;
                                    case "SYS_LBL_COMMENT":
                                        SSConstLanguage.LanguageData.SysLblComment = dataStr;
                                        break;

                                    // SEARCH 端末一覧
                                    case "SEARCH_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SearchLblDisplayTitle = dataStr;
                                        break;
                                    case "SEARCH_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SearchLblText_1 = dataStr;
                                        break;
                                    case "SEARCH_LBL_BTN_START":
                                        SSConstLanguage.LanguageData.SearchBtnStart = dataStr;
                                        break;

                                    // ASSOC 関連付け
                                    case "ASSOC_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.AssocLblDisplayTitle = dataStr;
                                        break;
                                    case "ASSOC_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.AssocLblText_1 = dataStr;
                                        break;
                                    case "ASSOC_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.AssocLblText_2 = dataStr;
                                        break;
                                    case "ASSOC_LBL_RDO_TEXT_1":
                                        SSConstLanguage.LanguageData.AssocRdoText_1 = dataStr;
                                        break;
                                    case "ASSOC_LBL_RDO_TEXT_2":
                                        SSConstLanguage.LanguageData.AssocRdoText_2 = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.AssocBtnExec = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_TERM_SEARCH":
                                        SSConstLanguage.LanguageData.AssocBtnTermSearch = dataStr;
                                        break;
                                    case "ASSOC_LBL_TEXT_3":
                                        SSConstLanguage.LanguageData.AssocLblText_3 = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_RELEASE":
                                        SSConstLanguage.LanguageData.AssocBtnRelease = dataStr;
                                        break;
                                    case "ASSOC_LBL_BTN_RERUN":
                                        SSConstLanguage.LanguageData.AssocBtnRerun = dataStr;
                                        break;
                                    case "ASSOC_LBL_LBL_SETTINGFILELIST":
                                        SSConstLanguage.LanguageData.AssocLblSettingFileList = dataStr;
                                        break;
                                    case "ASSOC_LBL_LBL_TERSEARCHLIST":
                                        SSConstLanguage.LanguageData.AssocLblTerSearchList = dataStr;
                                        break;
                                    case "ASSOC_LBL_LBL_ASSOCLIST":
                                        SSConstLanguage.LanguageData.AssocLblAssocList = dataStr;
                                        break;
                                    // 自動で実行
                                    case "ASSOC_LBL_BTN_AUTOMATICEXEC":
                                        SSConstLanguage.LanguageData.AssocBtnAutomaticExec = dataStr;
                                        break;
                                    case "ASSOC_LBL_CHK_ANOTHER_NET":
                                        SSConstLanguage.LanguageData.AssocChkAnotherNet = dataStr;
                                        break;
                                    case "ASSOC_LBL_CHK_ID_PASSWORD":
                                        SSConstLanguage.LanguageData.AssocChkIdPassword = dataStr;
                                        break;

                                    // FALCHANGE 変更対象端末一覧
                                    case "FALCHANGE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.FalChangeLblDisplayTitle = dataStr;
                                        break;
                                    case "FALCHANGE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.FalChangeLblText_1 = dataStr;
                                        break;
                                    case "FALCHANGE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.FalChangeLblText_2 = dataStr;
                                        break;
                                    // 再検索
                                    case "FALCHANGE_LBL_BTN_RE_SEARCH":
                                        SSConstLanguage.LanguageData.FalChangeBtnReSearch = dataStr;
                                        break;
                                    // 自動で実行
                                    case "FALCHANGE_LBL_BTN_EXEC":
                                        SSConstLanguage.LanguageData.FalChangeBtnExec = dataStr;
                                        break;
                                    // [TBLPAGE_01上部]端末探索リストラベル
                                    case "FALCHANGE_LBL_TERSEARCHLIST":
                                        SSConstLanguage.LanguageData.FalChangeLblTerSearchList = dataStr;
                                        break;
                                    // [TBLPAGE_01]グリッドラベル
                                    case "FALCHANGE_LBL_TERS_GRID_1":
                                        SSConstLanguage.LanguageData.FalChangeLblTerSGrid_1 = dataStr;
                                        break;

                                    // VER バージョン情報
                                    case "VER_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.VerLblDisplayTitle = dataStr;
                                        break;
                                    case "VER_LBL_VERSION":
                                        SSConstLanguage.LanguageData.VerLblVersion = dataStr;
                                        break;
                                    case "VER_LBL_COPY":
                                        SSConstLanguage.LanguageData.VerLblCopy = dataStr;
                                        break;

                                    // RESTORE 解除キー認証録
                                    case "RESTORE_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.RestoreLblDisplayTitle = dataStr;
                                        break;
                                    case "RESTORE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.RestoreLblText_1 = dataStr;
                                        break;
                                    case "RESTORE_LBL_COMMUNICATION":
                                        SSConstLanguage.LanguageData.RestoreLblCommunication = dataStr;
                                        break;
                                    case "RESTORE_LBL_TEXT_2":
                                        SSConstLanguage.LanguageData.RestoreLblText_2 = dataStr;
                                        break;
                                    case "RESTORE_LBL_BTN_SEARCH":
                                        SSConstLanguage.LanguageData.RestoreBtnSearch = dataStr;
                                        break;
                                    case "RESTORE_LBL_BTN_RESTORE":
                                        SSConstLanguage.LanguageData.RestoreBtnRestore = dataStr;
                                        break;
                                    case "RESTORE_LBL_GRID_ID":
                                        SSConstLanguage.LanguageData.RestoreGridId = dataStr;
                                        break;
                                    case "RESTORE_LBL_GRID_PASSWORD":
                                        SSConstLanguage.LanguageData.RestoreGridPassword = dataStr;
                                        break;

                                    // SELCAMERA カメラ選択
                                    case "SELCAMERA_LBL_DISPLAY_TITLE":
                                        SSConstLanguage.LanguageData.SelCameraLblDisplayTitle = dataStr;
                                        break;
                                    case "SELCAMERA_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.SelCameraLblText_1 = dataStr;
                                        break;

                                    // MSGBOX メッセージボックス
                                    case "MSGBOX_LBL_BTN_YES":
                                        SSConstLanguage.LanguageData.MsgBoxLblBtnYes = dataStr;
                                        break;
                                    case "MSGBOX_LBL_BTN_NO":
                                        SSConstLanguage.LanguageData.MsgBoxLblBtnNo = dataStr;
                                        break;

                                    // INITIALIZE システム初期化
                                    case "INITIALIZE_LBL_TEXT_1":
                                        SSConstLanguage.LanguageData.InitializeLblText_1 = dataStr;
                                        break;
                                    // ヘルプ
                                    case "HELP_TITLE":
                                        SSConstLanguage.LanguageData.HelpTitle = dataStr;
                                        break;
                                    // 項目
                                    case "HELP_MOVE":
                                        SSConstLanguage.LanguageData.HelpMove = dataStr;
                                        break;
                                    // 説明
                                    case "HELP_DESC":
                                        SSConstLanguage.LanguageData.HelpDesc = dataStr;
                                        break;
                                    // 設定値
                                    case "HELP_VALUE":
                                        SSConstLanguage.LanguageData.HelpValue = dataStr;
                                        break;
                                    // 初期値
                                    case "HELP_INIT":
                                        SSConstLanguage.LanguageData.HelpInit = dataStr;
                                        break;
                                    // 備考
                                    case "HELP_REMARK":
                                        SSConstLanguage.LanguageData.HelpRemark = dataStr;
                                        break;


                                    default:
                                        // Any key without a dedicated property goes to the general
                                        // lookup, so a new key becomes usable without adding a
                                        // case. How a repeated key behaves there depends on
                                        // LanguageData.Add.
                                        SSConstLanguage.LanguageData.Add(keyName, dataStr);
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 画面表示データの取得(XML)
        /// </summary>
        private static void GetConfigMemberXML()
        {
            // Every failure goes to the caller, including a missing file, a read error and an
            // XmlException from malformed XML. The bare rethrow keeps the original stack trace.
            // Values stored before the failure stay assigned, so a file that breaks partway leaves
            // the earlier texts loaded and the later ones at their previous values.
            try
            {
                // ファイルフルパス
                string filepath = SSCommon.g_ApplicationPath + @"\Config" + SSCommon.g_FileConfigCaptionList;

                // 画面表示データの格納先を用意
                Type writetype = SSConstLanguage.LanguageData.GetType();

                // 画面表示データファイルが存在するか
                if (System.IO.File.Exists(filepath) == false)
                {
                    // The file is checked before any reader is opened, so a missing file fails
                    // with FileNotFoundException and assigns nothing. The message is
                    // "ConfigMember" and FileName holds the full path that was tried. The path is
                    // built by plain string joining, with no separator added after "\Config", so
                    // g_FileConfigCaptionList has to supply its own leading separator. Otherwise
                    // the file name is joined straight onto "Config".
                    throw new System.IO.FileNotFoundException("ConfigMember", filepath);
                }

                // ファイルの読込
                using (System.IO.StreamReader reader = new System.IO.StreamReader(filepath, SSCommon.g_FileFormatEncoding))
                {
                    // XMLの解析
                    using (XmlReader configmember = XmlReader.Create(reader))
                    {
                        // Both variables are declared outside the loop, so each CONFIG element
                        // writes over the pair left by the one before. The later reads of Value
                        // decide what gets stored when an attribute is missing.
                        string settingname = string.Empty;
                        // The initial empty string is never stored on its own. Both variables are
                        // always reassigned from the reader before the switch runs.
                        string settingtext = string.Empty;

                        // CONFIGを取得
                        while (configmember.Read())
                        {
                            // カレントノード移動
                            configmember.MoveToContent();

                            // CONFIGの場合
                            if ((configmember.LocalName == "CONFIG") && (configmember.NodeType == XmlNodeType.Element) && (configmember.HasAttributes == true))
                            {
                                // 属性値取得
                                configmember.MoveToAttribute("KEYNAME");
                                // When KEYNAME is missing, MoveToAttribute returns false and the
                                // reader stays on the element. An element's Value is an empty
                                // string, so the key becomes "" and the entry falls through to the
                                // default branch.
                                settingname = configmember.Value;   // Keyの値
                                configmember.MoveToAttribute("TEXT");
                                // When TEXT is missing, MoveToAttribute returns false and the
                                // reader stays on the KEYNAME attribute from the line above. The
                                // stored text is then the key name itself. For example, <CONFIG
                                // KEYNAME="CMN_OR"/> sets CmnOr to "CMN_OR". Attribute values are
                                // normalised by the XML parser, so a literal line break inside
                                // TEXT arrives as a space, while an entity such as &#10; keeps the
                                // newline. Leading and trailing spaces are kept as written.
                                settingtext = configmember.Value;   //設定値

                                // 値格納
                                switch (settingname)
                                {
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_CAPTION":
                                        // Each named key is matched with a case-sensitive, exact
                                        // comparison. A key in the file that differs by case or by
                                        // one letter is not assigned here and goes to the default
                                        // branch instead, and this field keeps whatever value it
                                        // had before. If the same key appears twice, the later
                                        // element wins, because each case is a plain assignment.
                                        SSConstLanguage.LanguageData.CmnMessageCaption = settingtext;
                                        // continue goes back to the outer while loop. Nothing
                                        // follows the switch in the loop body, so the effect
                                        // matches a break, and every case ends this way.
                                        continue;
                                    // 共通ユニット名
                                    case "CMN_MAIN_CAPTION":
                                        SSConstLanguage.LanguageData.CmnMainCaption = settingtext;
                                        continue;
                                    // 共通ボタン
                                    case "CMN_BTN_LIST":
                                        SSConstLanguage.LanguageData.CmnBtnList = settingtext;
                                        continue;
                                    // 共通ボタン
                                    case "CMN_BTN_TERMINAL":
                                        SSConstLanguage.LanguageData.CmnBtnTerminal = settingtext;
                                        continue;
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_CALL_SETTING":
                                        SSConstLanguage.LanguageData.CmnCallSettingMsg = settingtext;
                                        continue;
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_CSR":
                                        SSConstLanguage.LanguageData.CmnCsrMsg = settingtext;
                                        continue;
                                    // 共通メッセージ名
                                    case "CMN_MESSAGE_TERM_FORMAT":
                                        SSConstLanguage.LanguageData.CmnTerminalFormatMsg = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_ALL_DEVICE":
                                        SSConstLanguage.LanguageData.CmnAllDevice = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_SEPARATOR":
                                        // The separator is stored exactly as the attribute gives
                                        // it, after XML attribute normalisation. A space or tab in
                                        // the file becomes a single space character, so a
                                        // separator that must hold a newline has to be written
                                        // with a character reference.
                                        SSConstLanguage.LanguageData.CmnSeparator = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_OR":
                                        SSConstLanguage.LanguageData.CmnOr = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_BRACKETS_OPEN":
                                        // The opening and closing bracket texts are stored
                                        // separately, with no check that they pair up. Whatever
                                        // the file gives for each is used as is.
                                        SSConstLanguage.LanguageData.CmnBracketsOpen = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_BRACKETS_CLOSE":
                                        SSConstLanguage.LanguageData.CmnBracketsClose = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_BRACKETS_HYPHEN_OPEN":
                                        SSConstLanguage.LanguageData.CmnBracketsHyphenOpen = settingtext;
                                        continue;
                                    // 共通
                                    case "CMN_ZERO_MANUAL":
                                        // This key is stored on SSConstLanguage itself, not on
                                        // LanguageData like the other CMN_ keys. Code that reads
                                        // it has to look there.
                                        SSConstLanguage.CmnZeroManual = settingtext;
                                        continue;
                                    // 時刻設定
                                    case "MAIN_TITLE_DATE_TIME_SETTING":
                                        SSConstLanguage.LanguageData.TitleDateTimeSetting = settingtext;
                                        continue;
                                    // ネットワークカメラ登録
                                    case "MAIN_TITLE_RESISTED_NW_CAM":
                                        SSConstLanguage.LanguageData.TitleResistedCamera = settingtext;
                                        continue;
                                    // 端末設定
                                    case "MAIN_TITLE_TERM_SEARCH":
                                        SSConstLanguage.LanguageData.TitleTerSearch = settingtext;
                                        continue;
                                    // 異常情報
                                    case "MAIN_TITLE_ERR_TERM_CHANGE":
                                        SSConstLanguage.LanguageData.TitleErrorChange = settingtext;
                                        continue;
                                    // 失敗一覧
                                    case "MAIN_TITLE_FAIL_TERM":
                                        SSConstLanguage.LanguageData.TitleFailTerminal = settingtext;
                                        continue;
                                    // ダウンロード
                                    case "MAIN_TITLE_DOWNLOAD":
                                        SSConstLanguage.LanguageData.TitleDownload = settingtext;
                                        continue;
                                    // アップロード
                                    case "MAIN_TITLE_UPLOAD":
                                        SSConstLanguage.LanguageData.TitleUpload = settingtext;
                                        continue;
                                    // 読込み
                                    case "MAIN_TITLE_LOAD":
                                        SSConstLanguage.LanguageData.TitleLoad = settingtext;
                                        continue;
                                    // バージョンアップ
                                    case "MAIN_TITLE_UNIT_TYPE_NAME":
                                        SSConstLanguage.LanguageData.MainTitleUnitTypeName = settingtext;
                                        continue;
                                    // ヘルプ
                                    case "MAIN_TITLE_HELP_DISPLAY_NAME":
                                        SSConstLanguage.LanguageData.MainTitleHelpDisplayName = settingtext;
                                        continue;
                                    // バージョンアップ
                                    case "MAIN_TITLE_UNIT_TYPE":
                                        SSConstLanguage.LanguageData.MainTitleUnitType = settingtext;
                                        continue;
                                    // すべてのファイル (*.*)|*.*
                                    case "FILTER_ALL_FILE_SELECT":
                                        // This text has the file-dialog filter form
                                        // "description|pattern", for example "All files
                                        // (*.*)|*.*". A FileDialog throws ArgumentException when
                                        // Filter is set to a string whose parts do not pair up
                                        // around '|'. The translated text must therefore keep the
                                        // bar and the pattern unchanged.
                                        SSConstLanguage.LanguageData.DlgFilterAllSelectDialog = settingtext;
                                        continue;
                                    // 設定管理用ファイル (*.ini)|*.ini
                                    case "FILTER_INI_FILE_SELECT":
                                        // The same filter rule applies. Only the description
                                        // before '|' should change between languages, and "*.ini"
                                        // must stay intact after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterIniSelectDialog = settingtext;
                                        continue;
                                    // 音声ファイル (*.wav)|*.wav
                                    case "FILTER_WAV_FILE_SELECT":
                                        // The same filter rule applies, with the pattern "*.wav"
                                        // after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterWavSelectDialog = settingtext;
                                        continue;
                                    // テキストファイル (*.txt)|*.txt
                                    case "FILTER_TXT_FILE_SELECT":
                                        // The same filter rule applies, with the pattern "*.txt"
                                        // after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterTxtSelectDialog = settingtext;
                                        continue;
                                    // 画像ファイル (*.png)|*.png
                                    case "FILTER_PNG_FILE_SELECT":
                                        // The same filter rule applies, with the pattern "*.png"
                                        // after the bar.
                                        SSConstLanguage.LanguageData.DlgFilterPngSelectDialog = settingtext;
                                        continue;
                                    // SIFダウンロード
                                    case "MAIN_TITLE_SIFDOWNLOAD":
                                        SSConstLanguage.LanguageData.TitleSIFDownload = settingtext;
                                        continue;
                                    // SIFアップロード
                                    case "MAIN_TITLE_SIFUPLOAD":
                                        SSConstLanguage.LanguageData.TitleSIFUpload = settingtext;
                                        continue;
                                    // コピー
                                    case "CONTEXT_COPY":
                                        SSConstLanguage.LanguageData.ContextCopy = settingtext;
                                        continue;
                                    // 貼り付け
                                    case "CONTEXT_PASTE":
                                        SSConstLanguage.LanguageData.ContextPaste = settingtext;
                                        continue;
                                    // 未実行
                                    case "ST_GRID_NOT_EXEC":
                                        SSConstLanguage.LanguageData.StGridNotExec = settingtext;
                                        continue;
                                    // 完了
                                    case "ST_GRID_COMP":
                                        SSConstLanguage.LanguageData.StGridComp = settingtext;
                                        continue;
                                    // 実行中
                                    case "ST_GRID_EXEC":
                                        SSConstLanguage.LanguageData.StGridExec = settingtext;
                                        continue;
                                    // 終了
                                    case "ST_GRID_FIN":
                                        SSConstLanguage.LanguageData.StGridFin = settingtext;
                                        continue;
                                    // 失敗(通信エラー)
                                    case "ST_GRID_FAILURE":
                                        SSConstLanguage.LanguageData.StGridFailure = settingtext;
                                        continue;
                                    // 反映完了
                                    case "ST_GRID_REFRECT_COMP":
                                        SSConstLanguage.LanguageData.StGridRefrectComp = settingtext;
                                        continue;
                                    // 反映不可
                                    case "ST_GRID_IMPOSSIBLE":
                                        SSConstLanguage.LanguageData.StGridImpossible = settingtext;
                                        continue;
                                    // 未選択
                                    case "ST_GRID_NOTSELECT":
                                        SSConstLanguage.LanguageData.StGridNotSelect = settingtext;
                                        continue;
                                    // SDカードなし
                                    case "ST_GRID_NO_SDCARD":
                                        SSConstLanguage.LanguageData.StGridNoSDCard = settingtext;
                                        continue;
                                    // OK
                                    case "ST_WATCH_OK":
                                        SSConstLanguage.LanguageData.StWatchOk = settingtext;
                                        continue;
                                    // NG
                                    case "ST_WATCH_NG":
                                        SSConstLanguage.LanguageData.StWatchNg = settingtext;
                                        continue;
                                    // 失敗
                                    case "ST_EXEC_RESULT_FAILURE":
                                        SSConstLanguage.LanguageData.StExecResultFailure = settingtext;
                                        continue;
                                    // 認証エラー
                                    case "ST_CERTIFICATION_FAILURE":
                                        SSConstLanguage.LanguageData.StCertificationFailure = settingtext;
                                        continue;
                                    // 通信エラー
                                    case "ST_COMMUNICATION_FAILURE":
                                        SSConstLanguage.LanguageData.StCommunicationFailure = settingtext;
                                        continue;
                                    // 未登録
                                    case "ST_NOT_REGISTER":
                                        SSConstLanguage.LanguageData.StNotRegister = settingtext;
                                        continue;
                                    // 取得失敗
                                    case "ST_GET_FAILURE":
                                        SSConstLanguage.LanguageData.StGetFailure = settingtext;
                                        continue;
                                    // MSG_COM_WAR_OVERLAP_IPADDRESS
                                    case "MSG_COM_WAR_OVERLAP_IPADDRESS":
                                        // From here on, the MSG_ keys are stored on MessageCommon
                                        // rather than on SSConstLanguage.LanguageData. Moving a
                                        // key between the two changes where callers must read it.
                                        MessageCommon.MsgWarOverlapIpAddress = settingtext;
                                        continue;
                                    // MSG_COM_WAR_OVERLAP_NAME
                                    case "MSG_COM_WAR_OVERLAP_NAME":
                                        MessageCommon.MsgWarOverlapName = settingtext;
                                        continue;
                                    // MSG_COM_WAR_OVERLAP_TER_NUMBER
                                    case "MSG_COM_WAR_OVERLAP_TER_NUMBER":
                                        MessageCommon.MsgWarOverlapTerNumber = settingtext;
                                        continue;
                                    // MSG_COM_COMP_UPDATE
                                    case "MSG_COM_COMP_UPDATE":
                                        MessageCommon.MsgCompUpdate = settingtext;
                                        continue;
                                    // MSG_COM_ERR_UPDATE
                                    case "MSG_COM_ERR_UPDATE":
                                        MessageCommon.MsgErrUpdate = settingtext;
                                        continue;
                                    // MSG_COM_EXEC
                                    case "MSG_COM_EXEC":
                                        MessageCommon.MsgExec = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NOT_CONFIG_FILES
                                    case "MSG_COM_ERR_NOT_CONFIG_FILES":
                                        MessageCommon.MsgErrNotConfigFiles = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NOT_SETTING_FILE
                                    case "MSG_COM_ERR_NOT_SETTING_FILE":
                                        MessageCommon.MsgErrNotSettingFile = settingtext;
                                        continue;
                                    // MSG_COM_ERR_WRITE_SETTING_FILE
                                    case "MSG_COM_ERR_WRITE_SETTING_FILE":
                                        MessageCommon.MsgErrWriteSettingFile = settingtext;
                                        continue;
                                    // MSG_COM_ERR_FILESYSTEM_CHECK
                                    case "MSG_COM_ERR_FILESYSTEM_CHECK":
                                        MessageCommon.MsgErrFileSystemCheck = settingtext;
                                        continue;
                                    // MSG_COM_ERR_FILESYSTEM_CHECK_OUTPUT
                                    case "MSG_COM_ERR_FILESYSTEM_CHECK_OUTPUT":
                                        MessageCommon.MsgErrFileSystemCheckOutput = settingtext;
                                        continue;
                                    // MSG_COM_ERR_CAPACITY
                                    case "MSG_COM_ERR_CAPACITY":
                                        MessageCommon.MsgErrCapacity = settingtext;
                                        continue;
                                    // MSG_COM_WAR_INVAILD_EXTENTION
                                    case "MSG_COM_WAR_INVAILD_EXTENTION":
                                        MessageCommon.MsgWarInvalidExtention = settingtext;
                                        continue;
                                    // MSG_COM_WAR_SYSTEM_IS_BUSY
                                    case "MSG_COM_WAR_SYSTEM_IS_BUSY":
                                        MessageCommon.MsgWarSystemIsBusy = settingtext;
                                        continue;
                                    // MSG_COM_ERR_FILE_NOT_FOUND
                                    case "MSG_COM_ERR_FILE_NOT_FOUND":
                                        MessageCommon.MsgErrFileNotFound = settingtext;
                                        continue;
                                    // This case has no comment of its own in the list, but it
                                    // works like its neighbours. The key string must match the
                                    // file exactly.
                                    case "MSG_COM_WAR_FOLDER_NOT_SELECT":
                                        MessageCommon.MsgWarFolderNotSelect = settingtext;
                                        continue;
                                    // MSG_COM_COMP_FILEOUTPUT
                                    case "MSG_COM_COMP_FILEOUTPUT":
                                        MessageCommon.MsgComCompFileoutput = settingtext;
                                        continue;
                                    // MSG_COM_WAR_COLS_NOTFOUND
                                    case "MSG_COM_WAR_COLS_NOTFOUND":
                                        MessageCommon.MsgComWarColsNotfound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_IPADDRESS_UNREGIST
                                    case "MSG_COM_WAR_IPADDRESS_UNREGIST":
                                        MessageCommon.MsgComWarIpAddressUnregist = settingtext;
                                        continue;
                                    // MSG_COM_WAR_IPADDRESS_UNREGIST_MULTI
                                    case "MSG_COM_WAR_IPADDRESS_UNREGIST_MULTI":
                                        MessageCommon.MsgComWarIpAddressUnregistMulti = settingtext;
                                        continue;
                                    // MSG_COM_WAR_FILE_LENGTH_OVER
                                    case "MSG_COM_WAR_FILE_LENGTH_OVER":
                                        MessageCommon.MsgComWarFileLengthOver = settingtext;
                                        continue;
                                    // The key in the file is MSG_COM_WAR_TERMINAL_NOT_FOUND. A
                                    // separate key, MSG_COM_WAR_TERM_NOT_FOUND, fills
                                    // MsgComWarTermNotFound further down. Both must be present to
                                    // fill both fields.
                                    case "MSG_COM_WAR_TERMINAL_NOT_FOUND":
                                        MessageCommon.MsgComWarTerminalNotFound = settingtext;
                                        continue;
                                    // MSG_COM_SAVING
                                    case "MSG_COM_SAVING":
                                        MessageCommon.MsgSaving = settingtext;
                                        continue;
                                    // MSG_COM_READING
                                    case "MSG_COM_READING":
                                        MessageCommon.MsgComReading = settingtext;
                                        continue;
                                    // MSG_COM_DATA_MAKE
                                    case "MSG_COM_DATA_MAKE":
                                        MessageCommon.MsgComDataMake = settingtext;
                                        continue;
                                    // MSG_COM_DATA_READ
                                    case "MSG_COM_DATA_READ":
                                        MessageCommon.MsgComDataRead = settingtext;
                                        continue;
                                    // MSG_COM_DATA_WRITE
                                    case "MSG_COM_DATA_WRITE":
                                        MessageCommon.MsgComDataWrite = settingtext;
                                        continue;
                                    // MSG_COM_COPY
                                    case "MSG_COM_COPY":
                                        MessageCommon.MsgComCopy = settingtext;
                                        continue;
                                    // MSG_COM_WAR_PREV_NOT_FOUND
                                    case "MSG_COM_WAR_PREV_NOT_FOUND":
                                        MessageCommon.MsgComWarPrevNotFound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_NEXT_NOT_FOUND
                                    case "MSG_COM_WAR_NEXT_NOT_FOUND":
                                        MessageCommon.MsgComWarNextNotFound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_TERM_NOT_FOUND
                                    case "MSG_COM_WAR_TERM_NOT_FOUND":
                                        // This key is different from
                                        // MSG_COM_WAR_TERMINAL_NOT_FOUND above, and each fills its
                                        // own field.
                                        MessageCommon.MsgComWarTermNotFound = settingtext;
                                        continue;
                                    // MSG_COM_WAR_CAMERA_NOT_FOUND
                                    case "MSG_COM_WAR_CAMERA_NOT_FOUND":
                                        MessageCommon.MsgComWarCameraNotFound = settingtext;
                                        continue;
                                    // The cases from here through MSG_COM_ERR_NOT_UPDATE follow
                                    // the same pattern: an exact key compare, then an assignment
                                    // to the matching MessageCommon field.
                                    case "MSG_COM_WAR_TERM_NOT_PERMIT":
                                        MessageCommon.MsgComWarTermNotPermit = settingtext;
                                        continue;
                                    case "MSG_COM_WAR_KEY_LENGTH_OVER":
                                        MessageCommon.MsgComWarKeyLengthOver = settingtext;
                                        continue;
                                    case "MSG_COM_REGISTERED_SCHEDULE":
                                        MessageCommon.MsgComRegisteredSchedule = settingtext;
                                        continue;
                                    case "MSG_COM_WAR_NOT_ENTRY_SAME_TERM":
                                        MessageCommon.MsgComWarNotEntrySameTerm = settingtext;
                                        continue;
                                    case "MSG_COM_COMP_CANCEL":
                                        MessageCommon.MsgComCompCancel = settingtext;
                                        continue;
                                    case "MSG_COM_TRANS_RESULT_OK":
                                        MessageCommon.MsgComTransResultOk = settingtext;
                                        continue;
                                    case "MSG_COM_TRANS_RESULT_NG":
                                        MessageCommon.MsgComTransResultNg = settingtext;
                                        continue;
                                    case "MSG_COM_NOT_REGISTERED":
                                        MessageCommon.MsgComNotRegistered = settingtext;
                                        continue;
                                    case "MSG_COM_NOT_REGISTERED_INPUT_NO":
                                        MessageCommon.MsgComNotRegisteredInputNo = settingtext;
                                        continue;
                                    case "MSG_COM_NOT_REGISTERED_RELATION_ITEM":
                                        MessageCommon.MsgComNotRegisteredRelationItem = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_TERM_EXIST":
                                        MessageCommon.MsgComErrTermExist = settingtext;
                                        continue;
                                    case "MSG_COM_WAR_SIPPRIMARYADDRESS_UNREGIST":
                                        MessageCommon.MsgComWarSipPrimaryAddressUnregist = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_SIPPRIMARYADDRESS_UNREGIST":
                                        MessageCommon.MsgComErrSipPrimaryAddressUnregist = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_SIPSECONDARYADDRESS_UNREGIST":
                                        MessageCommon.MsgComErrSipSecondaryAddressUnregist = settingtext;
                                        continue;
                                    case "MSG_COM_ERR_NOT_UPDATE":
                                        MessageCommon.MsgComErrNotUpdate = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NO_SCHEDLE
                                    case "MSG_COM_ERR_NO_SCHEDLE":
                                        // The key is spelled MSG_COM_ERR_NO_SCHEDLE while the
                                        // field is MsgComErrNoSchedule. The language file must use
                                        // the key spelling shown here, or the text goes to the
                                        // default lookup instead.
                                        MessageCommon.MsgComErrNoSchedule = settingtext;
                                        continue;
                                    // MSG_COM_ERR_RANGE
                                    case "MSG_COM_ERR_RANGE":
                                        MessageCommon.MsgComErrRange = settingtext;
                                        continue;
                                    // MSG_COM_WAR_NEWLINE_MAX
                                    case "MSG_COM_WAR_NEWLINE_MAX":
                                        MessageCommon.MsgComWarNewlineMax = settingtext;
                                        continue;
                                    // MSG_COM_WAR_INPUT_ERR
                                    case "MSG_COM_WAR_INPUT_ERR":
                                        MessageCommon.MsgComWarInputErr = settingtext;
                                        continue;
                                    // MSG_COM_WAR_ONLY_ONE_CONTACT_SETTING
                                    case "MSG_COM_WAR_ONLY_ONE_CONTACT_SETTING":
                                        MessageCommon.MsgComWarOnlyOneContactSetting = settingtext;
                                        continue;
                                    // MSG_COM_WAR_NOT_RELATED_SETTING
                                    case "MSG_COM_WAR_NOT_RELATED_SETTING":
                                        MessageCommon.MsgComWarNotRelatedSetting = settingtext;
                                        continue;
                                    // MSG_COM_ERR_SEPARATOR_DATA
                                    case "MSG_COM_ERR_SEPARATOR_DATA":
                                        MessageCommon.MsgComErrSeparatorData = settingtext;
                                        continue;
                                    // MSG_COM_ERR_WITH_AMPERSAND
                                    case "MSG_COM_ERR_WITH_AMPERSAND":
                                        MessageCommon.MsgComErrWithAmpersand = settingtext;
                                        continue;
                                    // MSG_COM_ERR_NEWLINE_CONVERT_CODE
                                    case "MSG_COM_ERR_NEWLINE_CONVERT_CODE":
                                        MessageCommon.MsgComErrNewlineConvertCode = settingtext;
                                        continue;
                                    // MSG_COM_WAR_MULTI_COLS_COPY
                                    case "MSG_COM_WAR_MULTI_COLS_COPY":
                                        MessageCommon.MsgComWarMultiCopy = settingtext;
                                        // This key fills MsgComWarMultiCopy. The word COLS appears
                                        // only in the key.
                                        continue;

                                    // MSG_WAR_LOGIN_ID_NOT_INPUT
                                    case "MSG_WAR_LOGIN_ID_NOT_INPUT":
                                        MessageCommon.MsgWarLoginIDNotInput = settingtext;
                                        continue;
                                    // MSG_WAR_LOGIN_PW_NOT_INPUT
                                    case "MSG_WAR_LOGIN_PW_NOT_INPUT":
                                        MessageCommon.MsgWarLoginPWNotInput = settingtext;
                                        continue;
                                    // MSG_WAR_LOGIN_ID_OR_PW
                                    case "MSG_WAR_LOGIN_ID_OR_PW":
                                        MessageCommon.MsgWarLoginIDorPW = settingtext;
                                        continue;

                                    // MSG_WAR_ADD_TERM_KIND_NOT_SELECT
                                    case "MSG_WAR_ADD_TERM_KIND_NOT_SELECT":
                                        MessageCommon.MsgAddKindNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_ADD_TERM_INV_CNT
                                    case "MSG_WAR_ADD_TERM_INV_CNT":
                                        MessageCommon.MsgAddInvalidTerminalCnt = settingtext;
                                        continue;
                                    // MSG_COMP_ADD_TERM
                                    case "MSG_COMP_ADD_TERM":
                                        MessageCommon.MsgCompAddTerm = settingtext;
                                        continue;
                                    // MSG_WAR_DEL_TERM_NOT_SELECT
                                    case "MSG_WAR_DEL_TERM_NOT_SELECT":
                                        MessageCommon.MsgWarDelTermNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_DEL_TERM_ALL_SELECT
                                    case "MSG_WAR_DEL_TERM_ALL_SELECT":
                                        MessageCommon.MsgWarDelTermAllSelect = settingtext;
                                        continue;
                                    // MSG_CONF_DEL_TERM
                                    case "MSG_CONF_DEL_TERM":
                                        MessageCommon.MsgConfDelTerm = settingtext;
                                        continue;
                                    // MSG_COMP_DEL_TERM
                                    case "MSG_COMP_DEL_TERM":
                                        MessageCommon.MsgCompDelTerm = settingtext;
                                        continue;
                                    // MSG_ERR_DEL_TERM_FALSE
                                    case "MSG_ERR_DEL_TERM_FALSE":
                                        MessageCommon.MsgErrDelTermFalse = settingtext;
                                        continue;
                                    // MSG_NOW_DEL_TERM
                                    case "MSG_NOW_DEL_TERM":
                                        MessageCommon.MsgNowDelTerm = settingtext;
                                        continue;
                                    // MSG_WAR_LOCATION_OVERLAP
                                    case "MSG_WAR_LOCATION_OVERLAP":
                                        MessageCommon.MsgWarLocationOverlap = settingtext;
                                        continue;
                                    // MSG_WAR_LOCATION_INPUT
                                    case "MSG_WAR_LOCATION_INPUT":
                                        MessageCommon.MsgWarLocationInput = settingtext;
                                        continue;
                                    // MSG_COMP_LOCATION
                                    case "MSG_COMP_LOCATION":
                                        MessageCommon.MsgCompLocation = settingtext;
                                        continue;
                                    // MSG_WAR_SET_TIME_BEFORE
                                    case "MSG_WAR_SET_TIME_BEFORE":
                                        MessageCommon.MsgWarSetTimeBefore = settingtext;
                                        continue;
                                    // MSG_WAR_SET_TIME_NO_TERM
                                    case "MSG_WAR_SET_TIME_NO_TERM":
                                        MessageCommon.MsgWarSetTimeNoTerm = settingtext;
                                        continue;
                                    // MSG_COMP_SET_TIME
                                    case "MSG_COMP_SET_TIME":
                                        MessageCommon.MsgCompSetTime = settingtext;
                                        continue;
                                    // MSG_WAR_SET_TIME_FORMAT
                                    case "MSG_WAR_SET_TIME_FORMAT":
                                        MessageCommon.MsgWarSetTimeFormat = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_INPUT_IP
                                    case "MSG_WAR_IP_AUTO_NO_INPUT_IP":
                                        MessageCommon.MsgWarIPAutoNoInputIP = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_INPUT_SUBNET
                                    case "MSG_WAR_IP_AUTO_NO_INPUT_SUBNET":
                                        MessageCommon.MsgWarIPAutoNoInputSubnet = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_INPUT_IP_ERR
                                    case "MSG_WAR_IP_AUTO_INPUT_IP_ERR":
                                        MessageCommon.MsgWarIPAutoInputIPErr = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_INPUT_SUBNET_ERR
                                    case "MSG_WAR_IP_AUTO_INPUT_SUBNET_ERR":
                                        MessageCommon.MsgWarIPAutoInputSubnetErr = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC":
                                        MessageCommon.MsgWarIPAutoNoAlloc = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_IPV4
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_IPV4":
                                        MessageCommon.MsgWarIPAutoNoAllocIpv4 = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_IPV6
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_IPV6":
                                        MessageCommon.MsgWarIPAutoNoAllocIpv6 = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NOT_SELECT
                                    case "MSG_WAR_IP_AUTO_NOT_SELECT":
                                        MessageCommon.MsgWarIPAutoNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV4
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV4":
                                        MessageCommon.MsgWarIPAutoNoAllocTermIpv4 = settingtext;
                                        continue;
                                    // MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV6
                                    case "MSG_WAR_IP_AUTO_NO_ALLOC_TERM_IPV6":
                                        MessageCommon.MsgWarIPAutoNoAllocTermIpv6 = settingtext;
                                        continue;
                                    // MSG_CONF_IP_AUTO
                                    case "MSG_CONF_IP_AUTO":
                                        MessageCommon.MsgConfIPAuto = settingtext;
                                        continue;
                                    // MSG_WAR_IP_DUPLICATE
                                    case "MSG_WAR_IP_DUPLICATE":
                                        MessageCommon.MsgWarIPDuplicate = settingtext;
                                        continue;
                                    // ネットワークカメラ登録
                                    case "MSG_WAR_NW_CAM_NOT_SELECT":
                                        // This key fills a message field. The title text shown in
                                        // the comment above it belongs to
                                        // MAIN_TITLE_RESISTED_NW_CAM earlier in the list.
                                        MessageCommon.MsgWarNWCamNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_NW_CAM_DELETE
                                    case "MSG_CONF_NW_CAM_DELETE":
                                        MessageCommon.MsgConfNWCamDelete = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_INPUT_ERR
                                    case "MSG_WAR_NW_CAM_INPUT_ERR":
                                        MessageCommon.MsgWarNWCamInputErr = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_INPUT
                                    case "MSG_WAR_NW_CAM_REG_NO_INPUT":
                                        MessageCommon.MsgWarNwCamRegNoInput = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_INPUT_ERR
                                    case "MSG_WAR_NW_CAM_REG_INPUT_ERR":
                                        // The key ends in INPUT_ERR but fills
                                        // MsgWarNWCamRegNotSelectNWCam. MSG_WAR_NW_CAM_INPUT_ERR,
                                        // without REG, fills MsgWarNWCamInputErr. Renaming either
                                        // side breaks this pairing without any error.
                                        MessageCommon.MsgWarNWCamRegNotSelectNWCam = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NOT_SELECT_IMAGE
                                    case "MSG_WAR_NW_CAM_REG_NOT_SELECT_IMAGE":
                                        MessageCommon.MsgWarNWCamRegNotSelectImage = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_IMAGE_FORM
                                    case "MSG_WAR_NW_CAM_REG_NO_IMAGE_FORM":
                                        MessageCommon.MsgWarNWCamRegNoImageForm = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_OVER
                                    case "MSG_WAR_NW_CAM_REG_OVER":
                                        MessageCommon.MsgWarNWCamRegOver = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_CAM
                                    case "MSG_WAR_NW_CAM_REG_NO_CAM":
                                        MessageCommon.MsgWarNwCamRegNoCam = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_REG_NO_TERM
                                    case "MSG_WAR_NW_CAM_REG_NO_TERM":
                                        MessageCommon.MsgWarNwCamRegNoTerm = settingtext;
                                        continue;

                                    // GROUPとLOCGROUP
                                    // MSG_WAR_GROUP_MAX_CNT
                                    case "MSG_WAR_GROUP_MAX_CNT":
                                        MessageCommon.MsgWarGroupMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_NOT_GROUP_NUM
                                    case "MSG_WAR_GROUP_NOT_GROUP_NUM":
                                        MessageCommon.MsgWarGroupNotGroupNum = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_OVERLAP_GROUP_NUM
                                    case "MSG_WAR_GROUP_OVERLAP_GROUP_NUM":
                                        MessageCommon.MsgWarGroupOverlapGroupNum = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_NO_TERM
                                    case "MSG_WAR_GROUP_NO_TERM":
                                        MessageCommon.MsgWarGroupNoTerm = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_IP_MAX_CNT
                                    case "MSG_WAR_GROUP_IP_MAX_CNT":
                                        MessageCommon.MsgWarGroupIpMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_GROUP_UNICAST_MAX_CNT
                                    case "MSG_WAR_GROUP_UNICAST_MAX_CNT":
                                        MessageCommon.MsgWarGroupUnicastMaxCnt = settingtext;
                                        continue;

                                    // LOCGROUP
                                    // MSG_WAR_LOC_GROUP_OVER_SELECT
                                    case "MSG_WAR_LOC_GROUP_OVER_SELECT":
                                        MessageCommon.MsgWarLocGroupOverSelect = settingtext;
                                        continue;
                                    // MSG_WAR_LOC_GROUP_NOT_SELECT_GROUP
                                    case "MSG_WAR_LOC_GROUP_NOT_SELECT_GROUP":
                                        MessageCommon.MsgWarLocGroupNotSelectGroup = settingtext;
                                        continue;
                                    // MSG_WAR_LOC_GROUP_NO_SPACE
                                    case "MSG_WAR_LOC_GROUP_NO_SPACE":
                                        MessageCommon.MsgWarLocGroupNoSpace = settingtext;
                                        continue;

                                    // UserSound
                                    // MSG_WAR_USER_SOUND_NOT_FILE
                                    case "MSG_WAR_USER_SOUND_NOT_FILE":
                                        MessageCommon.MsgWarUserSoundNotFile = settingtext;
                                        continue;
                                    // MSG_WAR_USER_SOUND_NOT_REGIST
                                    case "MSG_WAR_USER_SOUND_NOT_REGIST":
                                        MessageCommon.MsgWarUserSoundNotRegist = settingtext;
                                        continue;
                                    // MSG_WAR_USER_SOUND_FORMAT_NG
                                    case "MSG_WAR_USER_SOUND_FORMAT_NG":
                                        MessageCommon.MsgWarUserSoundFormatNg = settingtext;
                                        continue;

                                    // CallTone
                                    // MSG_WAR_CALL_GROUP_MAX_CNT
                                    case "MSG_WAR_CALL_GROUP_MAX_CNT":
                                        MessageCommon.MsgWarCallGroupMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_CALL_IP_MAX_CNT
                                    case "MSG_WAR_CALL_IP_MAX_CNT":
                                        MessageCommon.MsgWarCallIpMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_REVOL_LIGHT_MAX_CNT
                                    case "MSG_WAR_REVOL_LIGHT_MAX_CNT":
                                        MessageCommon.MsgWarRevolLightMaxCnt = settingtext;
                                        continue;

                                    // SelectTer
                                    // MSG_WAR_ALL_PAGE_OVER_SELECT
                                    case "MSG_WAR_ALL_PAGE_OVER_SELECT":
                                        MessageCommon.MsgWarAllPageOverSelect = settingtext;
                                        continue;
                                    // MSG_WAR_ALL_PAGE_OVER_TERMSELECT
                                    case "MSG_WAR_ALL_PAGE_OVER_TERMSELECT":
                                        MessageCommon.MsgWarAllPageOverTermselect = settingtext;
                                        continue;
                                    // MSG_WAR_SIF_COMM_DUPLICATION
                                    case "MSG_WAR_SIF_COMM_DUPLICATION":
                                        MessageCommon.MsgWarSIFCommDuplication = settingtext;
                                        continue;
                                    // MSG_WAR_TRANSFER_NUM_OVER
                                    case "MSG_WAR_TRANSFER_NUM_OVER":
                                        MessageCommon.MsgWarTransferNumOver = settingtext;
                                        continue;
                                    // MSG_WAR_TRANSFER_RE_NUM_OVER
                                    case "MSG_WAR_TRANSFER_RE_NUM_OVER":
                                        MessageCommon.MsgWarTransferReNumOver = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_TER_NOT_SELECT
                                    case "MSG_WAR_SELECT_TER_NOT_SELECT":
                                        MessageCommon.MsgWarSelectTerNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_TER_OVER_SELECT
                                    case "MSG_WAR_SELECT_TER_OVER_SELECT":
                                        MessageCommon.MsgWarSelectTerOverSelect = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_TER_NOT_IP_MULTIPLE
                                    case "MSG_WAR_SELECT_TER_NOT_IP_MULTIPLE":
                                        MessageCommon.MsgWarSelectTerNotIpMultiple = settingtext;
                                        continue;
                                    // MSG_WAR_SELECT_GROUP_NOT_SELECT
                                    case "MSG_WAR_SELECT_GROUP_NOT_SELECT":
                                        // The key is MSG_WAR_SELECT_GROUP_NOT_SELECT but the field
                                        // is MsgWarningSelectGroupNotSelect, with "Warning"
                                        // written out. Searching for MsgWar alone will not find
                                        // it.
                                        MessageCommon.MsgWarningSelectGroupNotSelect = settingtext;
                                        continue;

                                    // NW_CAM_EVENT
                                    // MSG_WAR_NW_CAM_EVENT_NOT_SELECT_NW_CAM
                                    case "MSG_WAR_NW_CAM_EVENT_NOT_SELECT_NW_CAM":
                                        MessageCommon.MsgWarNWCamEventNotSelectNWCam = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_NOT_SELECT_EVENT
                                    case "MSG_WAR_NW_CAM_EVENT_NOT_SELECT_EVENT":
                                        MessageCommon.MsgWarNWCamEventNotSelectEvent = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_MAX_CNT
                                    case "MSG_WAR_NW_CAM_EVENT_MAX_CNT":
                                        MessageCommon.MsgWarNWCamEventMaxCnt = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_NOT_EVENT
                                    case "MSG_WAR_NW_CAM_EVENT_NOT_EVENT":
                                        MessageCommon.MsgWarNWCamEventNotEvent = settingtext;
                                        continue;
                                    // MSG_WAR_NW_CAM_EVENT_ALREADY
                                    case "MSG_WAR_NW_CAM_EVENT_ALREADY":
                                        MessageCommon.MsgWarNwCamEventAlready = settingtext;
                                        continue;

                                    // FirmwareVerUp
                                    // MSG_WAR_FW_VER_UP_NOT_SELECT
                                    case "MSG_WAR_FW_VER_UP_NOT_SELECT":
                                        MessageCommon.MsgWarFWVerUpNotSelect = settingtext;
                                        continue;
                                    // MSG_WAR_FW_VER_UP_NOT_EXEC
                                    case "MSG_WAR_FW_VER_UP_NOT_EXEC":
                                        // The key ends in NOT_EXEC but fills
                                        // MsgWarFWVerUpNotExist. Code reading
                                        // MsgWarFWVerUpNotExist gets the text written under
                                        // MSG_WAR_FW_VER_UP_NOT_EXEC.
                                        MessageCommon.MsgWarFWVerUpNotExist = settingtext;
                                        continue;
                                    // MSG_ERR_FW_VER_UP_ERR_FILE_IX_MV
                                    case "MSG_ERR_FW_VER_UP_ERR_FILE_IX_MV":
                                        // The key ends in IX_MV and the field ends in IX_MV with
                                        // an underscore. The value is stored without any
                                        // formatting.
                                        MessageCommon.MsgErrFWVerUpErrFileIX_MV = settingtext;
                                        continue;
                                    // MSG_CONF_FW_VER_UP
                                    case "MSG_CONF_FW_VER_UP":
                                        MessageCommon.MsgConfFWVerUp = settingtext;
                                        continue;
                                    // MSG_COMP_FW_VER_UP
                                    case "MSG_COMP_FW_VER_UP":
                                        MessageCommon.MsgCompFWVerUp = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_FW_VER_UP
                                    case "MSG_COMP_ERR_FW_VER_UP":
                                        MessageCommon.MsgCompErrFWVerUp = settingtext;
                                        continue;

                                    // DOWNLOAD
                                    // MSG_WAR_DOWNLOAD_NOT_SELECT
                                    case "MSG_WAR_DOWNLOAD_NOT_SELECT":
                                        MessageCommon.MsgWarDownloadNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_DOWNLOAD
                                    case "MSG_CONF_DOWNLOAD":
                                        MessageCommon.MsgConfDownload = settingtext;
                                        continue;
                                    // MSG_COMP_DOWNLOAD
                                    case "MSG_COMP_DOWNLOAD":
                                        MessageCommon.MsgCompDownload = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_DOWNLOAD
                                    case "MSG_COMP_ERR_DOWNLOAD":
                                        MessageCommon.MsgCompErrDownload = settingtext;
                                        continue;
                                    // MSG_COMP_DOWNLOAD_SYSTEM_EXTEND
                                    case "MSG_COMP_DOWNLOAD_SYSTEM_EXTEND":
                                        MessageCommon.MsgCompDownloadSystemExtend = settingtext;
                                        continue;

                                    // NewSys
                                    // MSG_NEW_SYS_CREATE
                                    case "MSG_NEW_SYS_CREATE":
                                        MessageCommon.MsgNewSystemCreate = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_DEVICE
                                    case "MSG_ERR_NEW_SYS_DEVICE":
                                        MessageCommon.MsgErrNewSysDevice = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_CNT
                                    case "MSG_ERR_NEW_SYS_CNT":
                                        MessageCommon.MsgErrNewSysCnt = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_OVERLAP
                                    case "MSG_ERR_NEW_SYS_OVERLAP":
                                        MessageCommon.MsgErrNewSysOverlap = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_NAME_NO_GOOD
                                    case "MSG_ERR_NEW_SYS_NAME_NO_GOOD":
                                        MessageCommon.MsgErrNewSysNameNoGood = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_NOT_NEWIX
                                    case "MSG_ERR_NEW_SYS_NOT_NEWIX":
                                        MessageCommon.MsgErrNewSysNotNewIX = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_TERMMAX_CNT
                                    case "MSG_ERR_NEW_SYS_TERMMAX_CNT":
                                        MessageCommon.MsgErrNewSysTermmaxCnt = settingtext;
                                        continue;
                                    // MSG_CONF_NEW_SYS_FIN_CLE
                                    case "MSG_CONF_NEW_SYS_FIN_CLE":
                                        MessageCommon.MsgConfNewSysFinCle = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_SYSTEM_ID_NO_GOOD
                                    case "MSG_ERR_NEW_SYS_SYSTEM_ID_NO_GOOD":
                                        MessageCommon.MsgErrNewSysSystemIDNoGood = settingtext;
                                        continue;
                                    // MSG_ERR_NEW_SYS_SYSTEM_PASS_NO_GOOD
                                    case "MSG_ERR_NEW_SYS_SYSTEM_PASS_NO_GOOD":
                                        MessageCommon.MsgErrNewSysSystemPassNoGood = settingtext;
                                        continue;

                                    // ErrSelectNotExists,system
                                    // MSG_ERR_SELECT_NOT_EXISTS
                                    case "MSG_ERR_SELECT_NOT_EXISTS":
                                        MessageCommon.MsgErrSelectNotExists = settingtext;
                                        continue;
                                    // MSG_EXEC_SELECT_SYSTEM_LOAD
                                    case "MSG_EXEC_SELECT_SYSTEM_LOAD":
                                        MessageCommon.MsgExecSelectSystemLoad = settingtext;
                                        continue;
                                    // MSG_ERR_SELECT_SYSTEM
                                    case "MSG_ERR_SELECT_SYSTEM":
                                        MessageCommon.MsgErrSelectSystem = settingtext;
                                        continue;
                                    // MSG_CONF_SYSTEM_DELETE
                                    case "MSG_CONF_SYSTEM_DELETE":
                                        MessageCommon.MsgConfSystemDelete = settingtext;
                                        continue;
                                    // MSG_EXEC_SYSTEM_DELETE
                                    case "MSG_EXEC_SYSTEM_DELETE":
                                        MessageCommon.MsgExecSystemDelete = settingtext;
                                        continue;
                                    // MSG_COMP_SYSTEM_DELETE
                                    case "MSG_COMP_SYSTEM_DELETE":
                                        MessageCommon.MsgCompSystemDelete = settingtext;
                                        continue;

                                    // UPLOAD
                                    // MSG_WAR_UPLOAD_NOT_SELECT
                                    case "MSG_WAR_UPLOAD_NOT_SELECT":
                                        MessageCommon.MsgWarUploadNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_UPLOAD
                                    case "MSG_CONF_UPLOAD":
                                        MessageCommon.MsgConfUpload = settingtext;
                                        continue;
                                    // MSG_COMP_UPLOAD
                                    case "MSG_COMP_UPLOAD":
                                        MessageCommon.MsgCompUpload = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_UPLOAD
                                    case "MSG_COMP_ERR_UPLOAD":
                                        MessageCommon.MsgCompErrUpload = settingtext;
                                        continue;
                                    // MSG_WAR_UPLOAD_ID_PASSWORD_VULNERABILITY
                                    case "MSG_WAR_UPLOAD_ID_PASSWORD_VULNERABILITY":
                                        MessageCommon.MsgWarUploadIdPasswordVulnerability = settingtext;
                                        continue;

                                    // FileLoad
                                    // MSG_WAR_FILE_LOAD_NOT_EXIST_TERM
                                    case "MSG_WAR_FILE_LOAD_NOT_EXIST_TERM":
                                        MessageCommon.MsgWarFileLoadNotExistTerm = settingtext;
                                        continue;
                                    // MSG_WAR_FILE_LOAD_NOT_EXIST_FILE
                                    case "MSG_WAR_FILE_LOAD_NOT_EXIST_FILE":
                                        MessageCommon.MsgWarFileLoadNotExistFile = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_ERR_FILE
                                    case "MSG_ERR_FILE_LOAD_ERR_FILE":
                                        MessageCommon.MsgErrFileLoadErrFile = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_NOT_CONSISTENCY
                                    case "MSG_ERR_FILE_LOAD_NOT_CONSISTENCY":
                                        MessageCommon.MsgErrFileLoadNotConsistency = settingtext;
                                        continue;
                                    // MSG_CONF_FILE_LOAD
                                    case "MSG_CONF_FILE_LOAD":
                                        MessageCommon.MsgConfFileLoad = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_FAILE
                                    case "MSG_ERR_FILE_LOAD_FAILE":
                                        MessageCommon.MsgErrFileLoadFaile = settingtext;
                                        continue;
                                    // MSG_WAR_FILE_LOAD_SAME
                                    case "MSG_WAR_FILE_LOAD_SAME":
                                        MessageCommon.MsgWarFileLoadSame = settingtext;
                                        continue;
                                    // MSG_ERR_FILE_LOAD_SYSTEM_EXTEND
                                    case "MSG_ERR_FILE_LOAD_SYSTEM_EXTEND":
                                        MessageCommon.MsgErrFileLoadSystemExtend = settingtext;
                                        continue;

                                    // AppSetting
                                    // MSG_WAR_APP_SETTING_NO_INPUT_ID
                                    case "MSG_WAR_APP_SETTING_NO_INPUT_ID":
                                        MessageCommon.MsgWarAppSettingNoInputID = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_NO_INPUT_PW
                                    case "MSG_WAR_APP_SETTING_NO_INPUT_PW":
                                        MessageCommon.MsgWarAppSettingNoInputPW = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_NO_INPUT_SYS_NAME
                                    case "MSG_WAR_APP_SETTING_NO_INPUT_SYS_NAME":
                                        MessageCommon.MsgWarAppSettingNoInputSysName = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_SYS_NAME
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_SYS_NAME":
                                        MessageCommon.MsgWarAppSettingLenOverSysName = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_COMP
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_COMP":
                                        MessageCommon.MsgWarAppSettingLenOverComp = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_DATA
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_DATA":
                                        MessageCommon.MsgWarAppSettingLenOverData = settingtext;
                                        continue;
                                    // MSG_WAR_APP_SETTING_LEN_OVER_CALL
                                    case "MSG_WAR_APP_SETTING_LEN_OVER_CALL":
                                        MessageCommon.MsgWarAppSettingLenOverCall = settingtext;
                                        continue;

                                    // INIZip
                                    // MSG_WAR_ASSOC_NO_SELECT_FILE
                                    case "MSG_WAR_ASSOC_NO_SELECT_FILE":
                                        // The key says NO_SELECT_FILE while the field says
                                        // NotSelectFile. The file must use the key as written
                                        // here.
                                        MessageCommon.MsgWarAssocNotSelectFile = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NO_INPUT_MAC
                                    case "MSG_WAR_ASSOC_NO_INPUT_MAC":
                                        MessageCommon.MsgWarAssocNoInputMAC = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SELECT_TERM_EXEC
                                    case "MSG_WAR_ASSOC_NOT_SELECT_TERM_EXEC":
                                        MessageCommon.MsgWarAssocNotSelectTermExec = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SELECT_TERM_CANCEL
                                    case "MSG_WAR_ASSOC_NOT_SELECT_TERM_CANCEL":
                                        MessageCommon.MsgWarAssocNotSelectTermCancel = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SELECT_TERM_RETRY
                                    case "MSG_WAR_ASSOC_NOT_SELECT_TERM_RETRY":
                                        MessageCommon.MsgWarAssocNotSelectTermRetry = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_RETRY_FAIL_ONLY
                                    case "MSG_WAR_ASSOC_RETRY_FAIL_ONLY":
                                        MessageCommon.MsgWarAssocRetryFailOnly = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_FOUND_TERM
                                    case "MSG_WAR_ASSOC_NOT_FOUND_TERM":
                                        MessageCommon.MsgWarAssocNotFoundTerm = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_OVERLAP_MAC
                                    case "MSG_WAR_ASSOC_OVERLAP_MAC":
                                        MessageCommon.MsgWarAssocOverlapMAC = settingtext;
                                        continue;
                                    // MSG_ERR_ASSOC_FAIL
                                    case "MSG_ERR_ASSOC_FAIL":
                                        MessageCommon.MsgErrAssocFail = settingtext;
                                        continue;
                                    // MSG_CONF_ASSOC_EXEC
                                    case "MSG_CONF_ASSOC_EXEC":
                                        MessageCommon.MsgConfAssocExec = settingtext;
                                        continue;
                                    // MSG_CONF_ASSOC_CANCEL
                                    case "MSG_CONF_ASSOC_CANCEL":
                                        MessageCommon.MsgConfAssocCancel = settingtext;
                                        continue;
                                    // MSG_COMP_ASSOC_CANCEL
                                    case "MSG_COMP_ASSOC_CANCEL":
                                        MessageCommon.MsgCompAssocCancel = settingtext;
                                        continue;
                                    // MSG_CONF_ASSOC_RETRY
                                    case "MSG_CONF_ASSOC_RETRY":
                                        MessageCommon.MsgConfAssocRetry = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_INPUT_MAC_ERR
                                    case "MSG_WAR_ASSOC_INPUT_MAC_ERR":
                                        MessageCommon.MsgWarAssocInputMacErr = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_DIFF_KIND
                                    case "MSG_WAR_ASSOC_DIFF_KIND":
                                        MessageCommon.MsgWarAssocDiffKind = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_CANT_MAC
                                    case "MSG_WAR_ASSOC_CANT_MAC":
                                        MessageCommon.MsgWarAssocCantMac = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_EXIST_TERM
                                    case "MSG_WAR_ASSOC_NOT_EXIST_TERM":
                                        MessageCommon.MsgWarAssocNotExistTerm = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_SAME_COUNT_OF_MODEL
                                    case "MSG_WAR_ASSOC_NOT_SAME_COUNT_OF_MODEL":
                                        // The key has the ASSOC_ prefix, but the field is
                                        // MsgWarNotSameCountOfModel, without Assoc.
                                        MessageCommon.MsgWarNotSameCountOfModel = settingtext;
                                        continue;
                                    // MSG_WAR_ASSOC_NOT_FINISHED
                                    case "MSG_WAR_ASSOC_NOT_FINISHED":
                                        MessageCommon.MsgWarAssocNotFinished = settingtext;
                                        continue;
                                    // MSG_WAR_EXCHANGE_NOT_SELECT_TERM
                                    case "MSG_WAR_EXCHANGE_NOT_SELECT_TERM":
                                        MessageCommon.MsgWarExchangeNotSelectTerm = settingtext;
                                        continue;
                                    // MSG_WAR_EXCHANGE_NOT_SELECT_FIND_TERM
                                    case "MSG_WAR_EXCHANGE_NOT_SELECT_FIND_TERM":
                                        MessageCommon.MsgWarExchangeNotSelectFindTerm = settingtext;
                                        continue;
                                    // MSG_ERR_EXCHANGE_FAIL
                                    case "MSG_ERR_EXCHANGE_FAIL":
                                        MessageCommon.MsgErrExchangeFail = settingtext;
                                        continue;
                                    // MSG_CONF_EXCHANGE
                                    case "MSG_CONF_EXCHANGE":
                                        MessageCommon.MsgConfExchange = settingtext;
                                        continue;
                                    // MSG_COMP_EXCHANGE
                                    case "MSG_COMP_EXCHANGE":
                                        MessageCommon.MsgCompExchange = settingtext;
                                        continue;
                                    // MSG_WAR_EXCHANGE_DIFF_KIND
                                    case "MSG_WAR_EXCHANGE_DIFF_KIND":
                                        MessageCommon.MsgWarExchangeDiffKind = settingtext;
                                        continue;

                                    // TerList,
                                    // MSG_WAR_LIST_UPDATE
                                    case "MSG_WAR_LIST_UPDATE":
                                        MessageCommon.MsgWarListUpdate = settingtext;
                                        continue;
                                    // MSG_WAR_LIST_UPDATE_RELATION
                                    case "MSG_WAR_LIST_UPDATE_RELATION":
                                        // The field name keeps the underscore before Relation,
                                        // which matches the key's own _RELATION suffix.
                                        MessageCommon.MsgWarListUpdate_Relation = settingtext;
                                        continue;
                                    //  TerRelation,
                                    // MSG_WAR_TERMINAL_NUMBER_REPLACE
                                    case "MSG_WAR_TERMINAL_NUMBER_REPLACE":
                                        MessageCommon.MsgWarTerminalNumberReplace = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_UPDATE
                                    case "MSG_WAR_TERM_UPDATE":
                                        MessageCommon.MsgWarTermUpdate = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_COPY_EXIST
                                    case "MSG_WAR_TERM_COPY_EXIST":
                                        MessageCommon.MsgWarTermCopyExist = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_SIF_UPLOAD_FILE_EXIST
                                    case "MSG_WAR_TERM_SIF_UPLOAD_FILE_EXIST":
                                        MessageCommon.MsgWarTermSIFUploadFileExist = settingtext;
                                        continue;
                                    // MSG_COMF_TERM_SIF_UPLOAD
                                    case "MSG_COMF_TERM_SIF_UPLOAD":
                                        // The key is spelled MSG_COMF_TERM_SIF_UPLOAD while the
                                        // field is MsgConfTermSIFUpload. A file that writes
                                        // MSG_CONF_TERM_SIF_UPLOAD does not reach this field and
                                        // goes to the default lookup.
                                        MessageCommon.MsgConfTermSIFUpload = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_SIF_UPLOAD
                                    case "MSG_COMP_TERM_SIF_UPLOAD":
                                        MessageCommon.MsgCompTermSIFUpload = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_SIF_UPLPAD_FAIL
                                    case "MSG_ERR_TERM_SIF_UPLPAD_FAIL":
                                        // The key is spelled with UPLPAD while the field is
                                        // MsgErrTermSIFUploadFail. Only the spelling shown here is
                                        // matched.
                                        MessageCommon.MsgErrTermSIFUploadFail = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_SIF_DOWNLOAD
                                    case "MSG_CONF_TERM_SIF_DOWNLOAD":
                                        MessageCommon.MsgConfTermSIFDownload = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_SIF_DOWNLOAD
                                    case "MSG_COMP_TERM_SIF_DOWNLOAD":
                                        MessageCommon.MsgCompTermSIFDownload = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_SIF_DOWNLOAD_FAIL
                                    case "MSG_ERR_TERM_SIF_DOWNLOAD_FAIL":
                                        MessageCommon.MsgErrTermSIFDownloadFail = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_FORMAT
                                    case "MSG_CONF_TERM_FORMAT":
                                        MessageCommon.MsgConfTermFormat = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_FORMAT
                                    case "MSG_COMP_TERM_FORMAT":
                                        MessageCommon.MsgCompTermFormat = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_DUPLICATION_ID
                                    case "MSG_ERR_TERM_DUPLICATION_ID":
                                        MessageCommon.MsgErrTermDuplicationID = settingtext;
                                        continue;
                                    // MSG_WAR_SETTING_DUPLICATE
                                    case "MSG_WAR_SETTING_DUPLICATE":
                                        MessageCommon.MsgWarSettingDuplicate = settingtext;
                                        continue;
                                    // MSG_COMP_COPY_PARAMETER
                                    case "MSG_COMP_COPY_PARAMETER":
                                        MessageCommon.MsgCompCopyParameter = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_SHORTBUTTON_OPTRELAY_NO_TERM
                                    case "MSG_WAR_TERM_SHORTBUTTON_OPTRELAY_NO_TERM":
                                        MessageCommon.MsgWarTermShortButtonOptRelayNoTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_EXIST_TERM
                                    case "MSG_WAR_TERM_NOT_EXIST_TERM":
                                        MessageCommon.MsgWarTermNotExistTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_SUPPORT_TYPE
                                    case "MSG_WAR_TERM_NOT_SUPPORT_TYPE":
                                        MessageCommon.MsgWarTermNotSupportType = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_OWN_TERM
                                    case "MSG_WAR_TERM_OWN_TERM":
                                        MessageCommon.MsgWarTermOwnTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_ENTRY_IP
                                    case "MSG_WAR_TERM_NOT_ENTRY_IP":
                                        MessageCommon.MsgWarTermNotEntryIP = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_DOORGROUP_NOT_SUPPORT_TYPE
                                    case "MSG_WAR_TERM_DOORGROUP_NOT_SUPPORT_TYPE":
                                        MessageCommon.MsgWarTermDoorGroupNotSupportType = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_DOORGROUP_OWN_TERM
                                    case "MSG_WAR_TERM_DOORGROUP_OWN_TERM":
                                        MessageCommon.MsgWarTermDoorGroupOwnTerm = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_DOORGROUP_NOT_ENTRY_IP
                                    case "MSG_WAR_TERM_DOORGROUP_NOT_ENTRY_IP":
                                        MessageCommon.MsgWarTermDoorGroupNotEntryIP = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_ASSOCIATION
                                    case "MSG_WAR_TERM_NOT_ASSOCIATION":
                                        MessageCommon.MsgWarTermNotAssociation = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_NOT_DATA_COMBINATION
                                    case "MSG_WAR_TERM_NOT_DATA_COMBINATION":
                                        MessageCommon.MsgWarTermNotDataCombination = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_CSR_CREATE
                                    case "MSG_CONF_TERM_CSR_CREATE":
                                        MessageCommon.MsgConfTermCsrCreate = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_CSR_CREATE
                                    case "MSG_COMP_TERM_CSR_CREATE":
                                        MessageCommon.MsgCompTermCsrCreate = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_CSR_CREATE
                                    case "MSG_ERR_TERM_CSR_CREATE":
                                        // The key has no _FAIL suffix, but the field does, as
                                        // MsgErrTermCsrCreateFail.
                                        MessageCommon.MsgErrTermCsrCreateFail = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_HTTPS_NO_INPUT_SERVER_CERTIFICATE
                                    case "MSG_WAR_TERM_HTTPS_NO_INPUT_SERVER_CERTIFICATE":
                                        MessageCommon.MsgWarTermHttpsNoInputServerCertificate = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_HTTPS_SERVER_CERTIFICATE_UPLOAD_FILE_EXIST
                                    case "MSG_WAR_TERM_HTTPS_SERVER_CERTIFICATE_UPLOAD_FILE_EXIST":
                                        MessageCommon.MsgWarTermHttpsServerCertificateUploadFileExist = settingtext;
                                        continue;
                                    // MSG_WAR_TERM_HTTPS_CA_CERTIFICATE_UPLOAD_FILE_EXIST
                                    case "MSG_WAR_TERM_HTTPS_CA_CERTIFICATE_UPLOAD_FILE_EXIST":
                                        MessageCommon.MsgWarTermHttpsCaCertificateUploadFileExist = settingtext;
                                        continue;
                                    // MSG_CONF_TERM_HTTPS_UPLOAD
                                    case "MSG_CONF_TERM_HTTPS_UPLOAD":
                                        MessageCommon.MsgConfTermHttpsUpload = settingtext;
                                        continue;
                                    // MSG_COMP_TERM_HTTPS_UPLOAD
                                    case "MSG_COMP_TERM_HTTPS_UPLOAD":
                                        MessageCommon.MsgCompTermHttpsUpload = settingtext;
                                        continue;
                                    // MSG_ERR_TERM_HTTPS_UPLOAD
                                    case "MSG_ERR_TERM_HTTPS_UPLOAD":
                                        // The key has no _FAIL suffix, but the field does, as
                                        // MsgErrTermHttpsUploadFail.
                                        MessageCommon.MsgErrTermHttpsUploadFail = settingtext;
                                        continue;

                                    // SystemSetting,
                                    // MSG_WAR_SYSTEM_SETTING1
                                    case "MSG_WAR_SYSTEM_SETTING1":
                                        MessageCommon.MsgWarSystemSetting1 = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_SETTING2
                                    case "MSG_WAR_SYSTEM_SETTING2":
                                        MessageCommon.MsgWarSystemSetting2 = settingtext;
                                        continue;

                                    // SystemSettingCompany
                                    // MSG_WAR_CONST_COMPANY
                                    case "MSG_WAR_CONST_COMPANY":
                                        MessageCommon.MsgWarConstCompany = settingtext;
                                        continue;
                                    // MSG_WAR_CREATE_COMPANY
                                    case "MSG_WAR_CREATE_COMPANY":
                                        MessageCommon.MsgWarCreateCompany = settingtext;
                                        continue;
                                    // MSG_WAR_CALL_COMPANY
                                    case "MSG_WAR_CALL_COMPANY":
                                        MessageCommon.MsgWarCallCompany = settingtext;
                                        continue;

                                    // SystemSettingSound,
                                    // MSG_USER_SOUND_01
                                    case "MSG_USER_SOUND_01":
                                        // The numbered key MSG_USER_SOUND_01 fills
                                        // MsgWarUserSoundSelect. The number in the key says
                                        // nothing about the field name, so this mapping is the
                                        // only link between them.
                                        MessageCommon.MsgWarUserSoundSelect = settingtext;
                                        continue;
                                    // MSG_USER_SOUND_02
                                    case "MSG_USER_SOUND_02":
                                        // The numbered key MSG_USER_SOUND_02 fills
                                        // MsgWarCanNotSizeSoundFile.
                                        MessageCommon.MsgWarCanNotSizeSoundFile = settingtext;
                                        continue;
                                    // MSG_EDIT_01
                                    case "MSG_EDIT_01":
                                        // The numbered key MSG_EDIT_01 fills MsgEdit.
                                        MessageCommon.MsgEdit = settingtext;
                                        continue;
                                    // MSG_EDIT_NOSAVE
                                    case "MSG_EDIT_NOSAVE":
                                        MessageCommon.MsgEditNoSave = settingtext;
                                        continue;

                                    // MSG_TRANS
                                    // MSG_TRANS
                                    case "MSG_TRANS":
                                        // The key MSG_TRANS is a prefix of every other MSG_TRANS_
                                        // key. Matching is on the whole string, so it only catches
                                        // the exact key MSG_TRANS.
                                        MessageCommon.MsgTrans = settingtext;
                                        continue;
                                    // MSG_TRANS_DATE_REFLEC
                                    case "MSG_TRANS_DATE_REFLEC":
                                        MessageCommon.MsgTransDateReflec = settingtext;
                                        continue;
                                    // MSG_TRANS_NETWORK_CAMERA_SEARCH
                                    case "MSG_TRANS_NETWORK_CAMERA_SEARCH":
                                        MessageCommon.MsgTransNetworkCameraSearch = settingtext;
                                        continue;
                                    // MSG_TRANS_NETWORK_CAMERA_EVENT
                                    case "MSG_TRANS_NETWORK_CAMERA_EVENT":
                                        MessageCommon.MsgTransNetworkCameraEvent = settingtext;
                                        continue;
                                    // MSG_TRANS_GET_VIDEO_TYPE
                                    case "MSG_TRANS_GET_VIDEO_TYPE":
                                        MessageCommon.MsgTransGetVideoType = settingtext;
                                        continue;
                                    // MSG_TRANS_FIRMWARE_VER_UP
                                    case "MSG_TRANS_FIRMWARE_VER_UP":
                                        MessageCommon.MsgTransFirmwareVerUp = settingtext;
                                        continue;
                                    // MSG_TRANS_SETTING_FILE_DOWNLOAD
                                    case "MSG_TRANS_SETTING_FILE_DOWNLOAD":
                                        MessageCommon.MsgTransSettingFileDownload = settingtext;
                                        continue;
                                    // MSG_TRANS_SETTING_FILE_UPLOAD
                                    case "MSG_TRANS_SETTING_FILE_UPLOAD":
                                        MessageCommon.MsgTransSettingFileUpload = settingtext;
                                        continue;
                                    // MSG_TRANS_TERMINAL_SEARCH
                                    case "MSG_TRANS_TERMINAL_SEARCH":
                                        MessageCommon.MsgTransTerminalSearch = settingtext;
                                        continue;
                                    // MSG_TRANS_ASSOCIATION_EXEC
                                    case "MSG_TRANS_ASSOCIATION_EXEC":
                                        MessageCommon.MsgTransAssociationExec = settingtext;
                                        continue;
                                    // MSG_TRANS_ASSOCIATION_RELEASE
                                    case "MSG_TRANS_ASSOCIATION_RELEASE":
                                        MessageCommon.MsgTransAssociationRelease = settingtext;
                                        continue;
                                    // MSG_TRANS_TERMINAL_FORMAT
                                    case "MSG_TRANS_TERMINAL_FORMAT":
                                        MessageCommon.MsgTransTerminalFormat = settingtext;
                                        continue;
                                    // MSG_TRANS_SIF_UPLOAD
                                    case "MSG_TRANS_SIF_UPLOAD":
                                        MessageCommon.MsgTransSIFUpload = settingtext;
                                        continue;
                                    // MSG_TRANS_SIF_DOWNLOAD
                                    case "MSG_TRANS_SIF_DOWNLOAD":
                                        MessageCommon.MsgTransSIFDownload = settingtext;
                                        continue;
                                    // MSG_TRANS_SECURITY_DELETE
                                    case "MSG_TRANS_SECURITY_DELETE":
                                        MessageCommon.MsgTransSecurityDelete = settingtext;
                                        continue;
                                    // MSG_TRANS_SECURITY_UPDATE
                                    case "MSG_TRANS_SECURITY_UPDATE":
                                        MessageCommon.MsgTransSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_TRANS_MAIL_SEND_TEST
                                    case "MSG_TRANS_MAIL_SEND_TEST":
                                        MessageCommon.MsgTransMailSendTest = settingtext;
                                        continue;
                                    // MSG_TRANS_CSR_CREATE
                                    case "MSG_TRANS_CSR_CREATE":
                                        MessageCommon.MsgTransCsrCreate = settingtext;
                                        continue;
                                    // MSG_TRANS_HTTPS_UPLOAD
                                    case "MSG_TRANS_HTTPS_UPLOAD":
                                        MessageCommon.MsgTransHttpsUpload = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_TERMINAL_SEARCH
                                    case "MSG_ERR_TRANS_RESULT_TERMINAL_SEARCH":
                                        MessageCommon.MsgErrTransResultTerminalSearch = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_TERMINAL_FORMAT
                                    case "MSG_ERR_TRANS_RESULT_TERMINAL_FORMAT":
                                        MessageCommon.MsgErrTransResultTerminalFormat = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_TIME_TIME_REFLECTION
                                    case "MSG_ERR_TRANS_RESULT_TIME_TIME_REFLECTION":
                                        MessageCommon.MsgErrTransResultTimeTimeReflection = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_NW_CAM_EVENT
                                    case "MSG_ERR_TRANS_RESULT_NW_CAM_EVENT":
                                        MessageCommon.MsgErrTransResultNWCamEvent = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_ASSOCIATION
                                    case "MSG_ERR_TRANS_RESULT_ASSOCIATION":
                                        MessageCommon.MsgErrTransResultAssociation = settingtext;
                                        continue;
                                    // MSG_ERR_IXSOFT_ADDRESS_MISMATCH
                                    case "MSG_ERR_IXSOFT_ADDRESS_MISMATCH":
                                        // Both IXSOFT keys are MSG_ERR_ messages stored next to
                                        // the TRANS_RESULT group. Each fills its own field.
                                        MessageCommon.MsgErrIxsoftAddressMismatch = settingtext;
                                        continue;
                                    // MSG_ERR_IXSOFT_SUBNET_MISMATCH
                                    case "MSG_ERR_IXSOFT_SUBNET_MISMATCH":
                                        MessageCommon.MsgErrIxsoftSubnetMismatch = settingtext;
                                        continue;
                                    // MSG_ERR_TRANS_RESULT_ZERO_MAIL_SEND_TEST
                                    case "MSG_ERR_TRANS_RESULT_ZERO_MAIL_SEND_TEST":
                                        MessageCommon.MsgErrTransResultZeroMailSendTest = settingtext;
                                        continue;

                                    // SystemRestore
                                    // MSG_COMP_SYSTEM_RESTORE
                                    case "MSG_COMP_SYSTEM_RESTORE":
                                        MessageCommon.MsgCompSystemRestore = settingtext;
                                        continue;
                                    // MSG_CONF_SYSTEM_RESTORE
                                    case "MSG_CONF_SYSTEM_RESTORE":
                                        MessageCommon.MsgConfSystemRestore = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_INCONSISTENCY
                                    case "MSG_WAR_SYSTEM_RESTORE_INCONSISTENCY":
                                        MessageCommon.MsgWarSystemRestoreInconsistency = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NO_SELECT
                                    case "MSG_WAR_SYSTEM_RESTORE_NO_SELECT":
                                        MessageCommon.MsgWarSystemRestoreNoSelect = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_CNT
                                    case "MSG_WAR_SYSTEM_RESTORE_CNT":
                                        MessageCommon.MsgWarSystemRestoreCnt = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NO_ID_PW
                                    case "MSG_WAR_SYSTEM_RESTORE_NO_ID_PW":
                                        MessageCommon.MsgWarSystemRestoreNoIDPW = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_ERR_ID_PW
                                    case "MSG_WAR_SYSTEM_RESTORE_ERR_ID_PW":
                                        MessageCommon.MsgWarSystemRestoreErrIDPW = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_OVERLAP_TERM_NUM
                                    case "MSG_WAR_SYSTEM_RESTORE_OVERLAP_TERM_NUM":
                                        MessageCommon.MsgWarSystemRestoreOverlapTermNum = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NULL_TERM_NUM
                                    case "MSG_WAR_SYSTEM_RESTORE_NULL_TERM_NUM":
                                        MessageCommon.MsgWarSystemRestoreNullTermNum = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_NOT_FOUND_EXTEND_TERM
                                    case "MSG_WAR_SYSTEM_RESTORE_NOT_FOUND_EXTEND_TERM":
                                        MessageCommon.MsgWarSystemRestoreNotFoundExtendTerm = settingtext;
                                        continue;
                                    // MSG_EXEC_SYSTEM_RESTORE
                                    case "MSG_EXEC_SYSTEM_RESTORE":
                                        MessageCommon.MsgExecSystemRestore = settingtext;
                                        continue;
                                    // MSG_EXEC_SYSTEM_RESTORE_CLE
                                    case "MSG_EXEC_SYSTEM_RESTORE_CLE":
                                        MessageCommon.MsgExecSystemRestoreCle = settingtext;
                                        continue;
                                    // MSG_WAR_SYSTEM_RESTORE_FAIL
                                    case "MSG_WAR_SYSTEM_RESTORE_FAIL":
                                        MessageCommon.MsgWarSystemRestoreFail = settingtext;
                                        continue;

                                    // SecurityDelete
                                    // MSG_WAR_SECURITY_DELETE_NOT_SELECT
                                    case "MSG_WAR_SECURITY_DELETE_NOT_SELECT":
                                        MessageCommon.MsgWarSecurityDeleteNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_SECURITY_DELETE
                                    case "MSG_CONF_SECURITY_DELETE":
                                        MessageCommon.MsgConfSecurityDelete = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_SECURITY_DELETE
                                    case "MSG_COMP_ERR_SECURITY_DELETE":
                                        MessageCommon.MsgCompErrSecurityDelete = settingtext;
                                        continue;
                                    // MSG_COMP_SECURITY_DELETE
                                    case "MSG_COMP_SECURITY_DELETE":
                                        MessageCommon.MsgCompSecurityDelete = settingtext;
                                        continue;

                                    // SecurityUpdate
                                    // MSG_WAR_SECURITY_UPDATE_NOT_SELECT
                                    case "MSG_WAR_SECURITY_UPDATE_NOT_SELECT":
                                        MessageCommon.MsgWarSecurityUpdateNotSelect = settingtext;
                                        continue;
                                    // MSG_CONF_SECURITY_UPDATE
                                    case "MSG_CONF_SECURITY_UPDATE":
                                        MessageCommon.MsgConfSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_COMP_ERR_SECURITY_UPDATE
                                    case "MSG_COMP_ERR_SECURITY_UPDATE":
                                        MessageCommon.MsgCompErrSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_COMP_SECURITY_UPDATE
                                    case "MSG_COMP_SECURITY_UPDATE":
                                        MessageCommon.MsgCompSecurityUpdate = settingtext;
                                        continue;
                                    // MSG_WAR_SECURITY_FILE_NOT_SELECT
                                    case "MSG_WAR_SECURITY_FILE_NOT_SELECT":
                                        MessageCommon.MsgWarSecurityFileNotSelect = settingtext;
                                        continue;

                                    // IndividualSchedule
                                    // MSG_EXEC_INDIVIDUALSCHEDULE
                                    case "MSG_EXEC_INDIVIDUALSCHEDULE":
                                        MessageCommon.MsgExecIndividualSchedule = settingtext;
                                        continue;

                                    // 共通言語切替
                                    // MSG_COM_DISP_CHANGE
                                    case "MSG_COM_DISP_CHANGE":
                                        MessageCommon.MsgComDispChange = settingtext;
                                        continue;
                                    // MSG_COM_LANG_CHANGE
                                    case "MSG_COM_LANG_CHANGE":
                                        MessageCommon.MsgComLangChange = settingtext;
                                        continue;

                                    // GridUpdate
                                    // MSG_IPTERM_ADDRENTRY_UPDATE
                                    case "MSG_IPTERM_ADDRENTRY_UPDATE":
                                        MessageCommon.MsgIpTermAddrEntryUpdate = settingtext;
                                        continue;

                                    // ExtSelect
                                    // MSG_ERR_EXTSYSTEM_TERM_CNT_OVER
                                    case "MSG_ERR_EXTSYSTEM_TERM_CNT_OVER":
                                        MessageCommon.MsgErrExtSystemTermCntOver = settingtext;
                                        continue;

                                    // ExtSelect
                                    // MSG_ERR_EXTSYSTEM_GRP_CNT_OVER
                                    case "MSG_ERR_EXTSYSTEM_GRP_CNT_OVER":
                                        MessageCommon.MsgErrExtSystemGrpCntOver = settingtext;
                                        continue;

                                    // MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_IX
                                    case "MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_IX":
                                        MessageCommon.MsgErrExtSystemNoLenOverOneTermIX = settingtext;
                                        continue;

                                    // MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_NEWIX
                                    case "MSG_ERR_EXTSYSTEM_NO_LEN_OVER_ONE_TERM_NEWIX":
                                        MessageCommon.MsgErrExtSystemNoLenOverOneTermNewIX = settingtext;
                                        continue;

                                    // MSG_WAR_INI_NOT_SELECT
                                    case "MSG_WAR_INI_NOT_SELECT":
                                        MessageCommon.MsgWarIniNotSelect = settingtext;
                                        continue;

                                    // MSG_WAR_NOT_ONLY_DEL_SERVER_CERTIFICATE
                                    case "MSG_WAR_NOT_ONLY_DEL_SERVER_CERTIFICATE":
                                        MessageCommon.MsgWarNotOnlyDelServerCertificate = settingtext;
                                        continue;

                                    // MSG_CONF_MSGBOX_LOCGROUP_TITLE
                                    case "MSG_CONF_MSGBOX_LOCGROUP_TITLE":
                                        MessageCommon.MsgConfMsgBoxLocGroupTitle = settingtext;
                                        continue;

                                    // MSG_CONF_MSGBOX_LOCGROUP
                                    case "MSG_CONF_MSGBOX_LOCGROUP":
                                        MessageCommon.MsgConfMsgBoxLocGroup = settingtext;
                                        continue;

                                    // MSG_ERR_INVALID_IMAGE
                                    case "MSG_ERR_INVALID_IMAGE":
                                        MessageCommon.MsgErrInvalidImage = settingtext;
                                        continue;

                                    // 上記以外
                                    default:
                                        // Every CONFIG key not listed above ends up here,
                                        // including the empty key that comes from a missing
                                        // KEYNAME. What happens when a key is added twice depends
                                        // on LanguageData.Add. The named cases above never reach
                                        // this line, so adding a new case takes that key out of
                                        // the general lookup.
                                        SSConstLanguage.LanguageData.Add(settingname, settingtext);
                                        continue;
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
                // Nothing is logged or wrapped here. The exception reaches the caller unchanged,
                // with the reader and the stream already disposed by the using blocks.
                throw;
            }
        }
    }
}
