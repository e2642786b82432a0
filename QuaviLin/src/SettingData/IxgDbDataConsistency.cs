/*
 * Repairs two kinds of device-specific settings for one term. IxgDataConsistency runs the IVR
 * language fix first and the PIN cipher fix second. Each returns early unless the term's device
 * kind calls for it, and each reads a single row with First, which throws if the term has no such
 * row.
 */
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using System;
using System.Data.SQLite;
using System.Linq;

namespace QuaviLin.SettingData
{
    public static class IxgDbDataConsistency
    {
        /// <summary>
        /// 装置データの整合性を修正する
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="term"></param>
        public static void IxgDataConsistency(SQLiteConnection sqlConn, M_TERM term)
        {
            _GwaConsistency(sqlConn, term);
            SgConsistency(sqlConn, term);
        }

        /// <summary>
        /// Runs only for device kinds where CanIVRSetting holds. The M_GWA row shares its key with
        /// TERM_ID, and it is written back even when nothing changed.
        /// </summary>
        private static void _GwaConsistency(SQLiteConnection sqlConn, M_TERM term)
        {
            if (!Commons.Device.CanIVRSetting((IxgConsts.EDeviceKbn)term.TERM_KBN))
            {
                return;
            }
            
            var gwa = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn, $"{M_GWA.PK}={term.TERM_ID}").First();

            NorveviaDbEntityLight.Update(UpdateIVRLanguageKbn(gwa), sqlConn);
        }

        /// <summary>
        /// IVR言語初期値と、IVR対応言語のチェックが合致しない場合、初期値に合わせて対応言語を選択状態する
        /// *****設定表示で言語を変更したときと同じ処理を行う*****
        /// </summary>
        /// <param name="gwa">拠点</param>
        /// <returns>拠点（M_GWA）</returns>
        public static M_GWA UpdateIVRLanguageKbn(M_GWA gwa)
        {
            // Value written into the flag of the initial language; the other language flags are
            // left as they are.
            var ivrLanguageKbn = 2;
            // With IVR_INITIAL_LANGUAGE_KBN equal to English, IVR_LANGUAGE_ENG_KBN becomes 2 and
            // IVR_LANGUAGE_JPN_KBN keeps its value. The same instance is changed and returned, so
            // the caller's object already holds the result.
            switch (gwa.IVR_INITIAL_LANGUAGE_KBN)
            {
                case (int)IxgConsts.ELanguageKbn.Japanese:
                    // 日本語初期値の場合は日本語対応チェックON
                    gwa.IVR_LANGUAGE_JPN_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.English:
                    // 英語初期値の場合は英語対応チェックON
                    gwa.IVR_LANGUAGE_ENG_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.French:
                    // フランス語初期値の場合はフランス語対応チェックON
                    gwa.IVR_LANGUAGE_FRE_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.Spanish:
                    // スペイン語初期値の場合はスペイン語対応チェックON
                    gwa.IVR_LANGUAGE_SPA_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.Dutch:
                    // オランダ語初期値の場合はオランダ語対応チェックON
                    gwa.IVR_LANGUAGE_DUT_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.German:
                    // ドイツ語初期値の場合はドイツ語対応チェックON
                    gwa.IVR_LANGUAGE_GER_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.Italian:
                    // イタリア語初期値の場合はイタリア語対応チェックON
                    gwa.IVR_LANGUAGE_ITA_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.Norwegian:
                    // ノルウェー語初期値の場合はノルウェー語対応チェックON
                    gwa.IVR_LANGUAGE_NOR_KBN = ivrLanguageKbn;
                    break;
                case (int)IxgConsts.ELanguageKbn.Finnish:
                    // フィンランド語初期値の場合はフィンランド語対応チェックON
                    gwa.IVR_LANGUAGE_FIN_KBN = ivrLanguageKbn;
                    break;
                // An initial language outside these nine values throws before the caller's update
                // is reached.
                default:
                    throw new ArgumentOutOfRangeException($"{nameof(gwa.IVR_INITIAL_LANGUAGE_KBN)}[{gwa.IVR_INITIAL_LANGUAGE_KBN}]");
            }
            return gwa;
        }

        private static void SgConsistency(SQLiteConnection sqlConn, M_TERM term)
        {
            // Only SiGenkaiKirikae terms have an M_SG row to fix.
            if (term.TERM_KBN != (int)IxgConsts.EDeviceKbn.SiGenkaiKirikae)
            {
                return;
            }

            var sg = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn, $"TERM_ID={term.TERM_ID}").First();

            // The cipher text is filled from the plain PIN only while it is empty. Once it is
            // written, later runs leave the row alone and issue no update.
            if (string.IsNullOrEmpty(sg.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT))
            {
                sg.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(sg.PIN_26BIT_WIEGAND_CD);

                NorveviaDbEntityLight.Update(sg, sqlConn);
            }
        }
    }
}
