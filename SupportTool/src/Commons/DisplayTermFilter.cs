/*
 * Decides whether a device type's row takes part in a settings screen by looking up a predicate on
 * the device type name. One table is keyed by setting key name and another by screen Type. Two
 * static instances of one generic helper class hold these tables. Each public overload forwards to
 * the instance that matches its first argument's type. A key with no entry falls back to
 * Device.IsDefaultTargetRow. TargetRowsGet applies the chosen predicate to every row from
 * SystemDataList.TouRoomInfoGet, and DeviceTypeBulkSelectList applies the screen table to the
 * device type combo box items.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;
using SupportTool.Dialogs;
using SupportTool.Displays;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Commons {
    /// <summary>
    /// Holds no state of its own beyond the two readonly tables, which are built once during static
    /// initialization and only read afterwards.
    /// </summary>
    public static class DisplayTermFilter {

        /// <summary>
        /// Receives a device type name, the same form produced from DeviceTypes[...].KeyName and
        /// Device.EnumToTypeName, and returns true when that device's row is kept.
        /// </summary>
        private delegate bool _RowFilterDelegate(string deviceTypeName);

        /// <summary>
        /// Each entry maps one setting key to the predicate that decides which device types show
        /// it. "BI_NODE_NO" keeps every row through x=&gt;true, and "DS_SPEEDDIAL_BTN_1_MODE" keeps
        /// a device only when SpeedDialNum returns 1 or more. Because this is a collection
        /// initializer, adding a key that is already present throws while the class is being
        /// initialized, which makes every member of DisplayTermFilter unusable.
        /// </summary>
        private static readonly _DisplayTermFilterInternal<string> _filterByKeyName = new _DisplayTermFilterInternal<string>(
            new Dictionary<string, _RowFilterDelegate> {

                // 個別にフィルター定義（要素の特定条件抽出）を行うキー
                // 全行が同一のキー（デフォルト行が可変しない）場合は定義〇
                // 上記に登録していないキーは共通データ行を出力するキー
                {"BI_NODE_NO"                                         , x=>true                                 }, //画面種類
                {"NE_SIP_SIGNALING_PORT"                              , Device.CanSip                           }, //通信種類：SIP
                {"NE_AUDIO_ENCODER"                                   , Device.CanAudio                         }, //通信種類：SIP
                {"DS_HS_SND_SOUND_VOLUME"                             , Device.CanSound                         }, //音声関連
                {"DS_MAX_CALL_TIME"                                   , Device.CanTalk                          }, //通話設定
                {"SI_USR_SOUND_SET_NO"                                , Device.CanCustomSound                   }, //オリジナル音
                {"CA_RING_CONF_TONE"                                  , Device.CanCallSend                      }, //要求相手先設定
                {"FU_SECURITY_IEEE802.1X"                             , Device.CanIEEE                          }, //IEEE802.1X
                {"ME_IPV4_SYSLOG_ADDR"                                , Device.CanSysLog                        }, //Syslog
                {"BI_SYSTEM_EXTEND_MODE"                              , Device.CanExpandedSystem                }, //拡張システム
                {"CA_AUTO_ANSWER"                                     , Device.CanEditIncomingCall              }, //着信設定
                {"DS_MAX_MONITOR_TIME"                                , Device.CanMonitoring                    }, //モニタリング
                {"NE_MCAST_IPV4_ADDR_1"                               , Device.CanMulticastAddress              }, //多重宛先アドレス
                {"NE_PICTURE_DELIVERY_USE"                            , Device.CanVideo                         }, //映像
                {"PA_CONTACT_INPUT1_DST_TARGET"                       , Device.CanContactInputPaging            }, //一斉呼出
                {"FU_SCREEN_MODE"                                     , Device.CanScreenMode                    }, //画面モード
                {"TS_PERMISSION_LOCK"                                 , Device.CanTransferSettingLock           }, //転送設定ボタンロック
                {"DS_AUTO_LINE_SUPERVISION_INTERVAL"                  , Device.CanSurveillanceSetting           }, //回線監視
                {"FU_CHIME_WEEKLY_SCHED_SUN"                          , Device.CanChime                         }, //チャイム
                {"PA_PAGING_MAX"                                      , Device.CanPagingBaseSetting             }, //一斉呼出
                {"TS_ABSENCE_TRANSFER"                                , Device.CanAbsentTransfer                }, //外出転送
                {"TS_DELAY_TRANSFER"                                  , Device.CanDelayTransfer                 }, //遅延転送
                {"DS_LCD_BRIGHTNESS"                                  , Device.HasInterphoneScreen              }, //玄関子機/コモン親機利用可能ボタンと連動、非該当であればキーを出力しない
                {"DS_PRIVACY_SETTING"                                 , Device.CanPrivacy                       }, //プライバシー保護
                {"FU_NW_CAMERA_REPORT_TONE_COUNT"                     , Device.CanNetworkCameraIntegration      }, //ネットワークカメラ連携
                {"TS_CALL_REPORT_TRANSFER"                            , Device.CanScheduledTransferToDisplay    }, //定時転送
                {"FU_UNLOCK_SOUND"                                    , Device.CanElectrickSetting              }, //電気錠設定
                {"DS_SPEEDDIAL_BTN_1_MODE"                            , x=>Device.SpeedDialNum(x) >= 1          }, //短縮発信キー
                {"PA_ALL_PAGING_DST"                                  , Device.CanAllPaging                     }, //全館一斉Pg
                {"SI_ADDRESS_BOOK"                                    , Device.CanAddressBook                   }, //アドレス
                {"SI_OTHER_PRODUCT_BOOK"                              , Device.IsMasterStation                  }, //他社製品アドレス帳
                {"SI_CALL_GROUP_INFO"                                 , Device.CanGroupList                     }, //グループリスト
                {"FU_TOILET_NOTICE_1_NAME"                            , Device.CanBathroomIndicator             }, //トイレ／浴室状態表示
                {"CA_CALLBTN_FUNC"                                    , Device.HasCallButton                    }, //呼出ボタン
                {"CA_TOF_SENSOR_FUNC"                                 , Device.HasTofSensor                     }, //TOFセンサー
                {"FU_LOCATION_MESSAGE_TALK_NO"                        , Device.CanLocationMessage               }, //所番地情報
                {"FU_TOILET_CONNECTED_CHANNEL"                        , Device.CanUseToilet                     }, //トイレ・浴室インジケーター用のチャンネル
                {"DS_BACKLIGHT_COMPENSATION"                          , Device.IsVideoDoorStationOrEntrance     }, //逆光補正
                {"FU_PAGING_MAX"                                      , Device.CanPagingSetTarget               }, //Pg
                {"CA_DP_CONTACT_GROUP01_VER3"                         , Device.CanCallSettingNotInterPhoneDevice}, //呼出相手先関連
                {"FU_REC_MODE"                                        , Device.CanRecording                     }, //録画関連
                {"DS_UNLOCK_OPERATION_GROUP1"                         , Device.HasUnlockButton                  }, //解錠操作
                {"FU_SMTP_SERVER_NAME"                                , Device.CanMailSetTarget                 }, //メール関連
                {"FU_USE_CGI"                                         , Device.CanCgi                           }, //ＣＧＩ
                {"FU_USE_SIF"                                         , Device.CanSif                           }, //センサ通話
                {"FU_HTTPS_SERVER_CERTIFICATE_NAME"                   , Device.UseSslCertificate                }, //SSL証明書設定
                {"CU_CONTACT_INPUT_1_NAME"                            , Device.CanContactInputToDisplay         }, //接点入力
                {"CU_CONTACT_OUTPUT_1_NAME"                           , x => Device.ContactOutputNum(x)>=1      }, //接点出力信号（データをフィルターするがオリジナル音は出力する）
                {"FU_CSR_COUNTRY"                                     , Device.UseSslCertificate                }, //CSR情報設定

                // デフォルト行固定機種専用行
                {"BI_ADMIN_ID"                                        , Device.IsDefaultTargetRow               }, // ID
                {"BI_TIMEZONE_VER2"                                   , Device.IsDefaultTargetRowWithoutIxSoft  }, // タイムゾーン
                {"NE_ADDRESS_SET_METHOD"                              , Device.IsDefaultTargetRow               }, // IPアドレス取得方法
                {"NE_NTP_USE_FLAG"                                    , Device.IsDefaultTargetRowWithoutIxSoft  }, // 時刻取得
                {"NE_AUDIO_TOS_VALUE"                                 , Device.IsDefaultTargetRowWithoutIxSoft  },
            }
        );

        // 一覧画面ごとの定義（対象行取得が必要な場合は全キーの可否を定義すること）

        private static readonly _DisplayTermFilterInternal<Type> _filterByType = new _DisplayTermFilterInternal<Type>(
            new Dictionary<Type, _RowFilterDelegate> {
                { typeof(ScheduleFileUpload)                        , Device.CanScheduledTransferToDisplay      },
                { typeof(ListFirmwareVersionUp)                     , Device.CanFirmwareUpdate                  },
            }
        );

        /// <summary>
        /// 内部データ管理クラス
        /// </summary>
        private class _DisplayTermFilterInternal<T> {

            /// <summary>
            /// 行スキップボックス
            /// </summary>
            private readonly Dictionary<T, _RowFilterDelegate> _rowFilterDic;

            /// <summary>
            /// Stores the given dictionary reference as the lookup table; the instance adds no
            /// entries of its own.
            /// </summary>
            public _DisplayTermFilterInternal(Dictionary<T, _RowFilterDelegate> rowFilterDic) {
                // The field is readonly, so the table object cannot be swapped later, although the
                // dictionary itself is not wrapped as read-only.
                _rowFilterDic = rowFilterDic;
            }

            /// <summary>
            /// スキップの可否判定（対象行か？）
            /// </summary>
            /// <param name="deviceTypeName"></param>
            /// <returns>T:対象行, F:スキップ行</returns>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public bool IsTargetRow(T screen, string deviceTypeName) {

                // デフォルト扱い（対象行）
                if (!_rowFilterDic.ContainsKey(screen)) {
                    // A key with no entry is not treated as "all rows": it gets whatever
                    // Device.IsDefaultTargetRow returns for this device type. A null key throws
                    // from ContainsKey, since Dictionary rejects null keys.
                    return Device.IsDefaultTargetRow(deviceTypeName);
                }

                // 判定
                return _rowFilterDic[screen].Invoke(deviceTypeName);
            }

            /// <summary>
            /// スキップの可否判定（対象行か？）
            /// </summary>
            /// <param name="displayKeyName"></param>
            /// <param name="termTouRoom"></param>
            /// <returns>T:対象行, F:スキップ行</returns>
            public bool IsTargetRow(T displayKeyName, SystemDataList.TermTouRoom termTouRoom) {
                // Turns the row's TERM_KBN into a string so it can index DeviceTypes. That lookup
                // yields the device type name that the predicates expect.
                string newKbn = termTouRoom.Term.TERM_KBN.ToString();
                // Delegates to the string overload, so a row is judged by exactly the same rule as
                // its device type name.
                return IsTargetRow(displayKeyName, ConfigFiles.MainDataList.DeviceTypes[newKbn].KeyName);
            }

            /// <summary>
            /// SQL結果から対象行を取得（対象行のみを含んだ配列が返却される）
            /// </summary>
            /// <param name="sqlConn"></param>
            /// <param name="displayKeyName"></param>
            /// <returns></returns>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public SystemDataList.TermTouRoom[] TargetRowsGet(SQLiteConnection sqlConn, T displayKeyName) {
                // ToArray runs the query and the filter within this call and returns a new array.
                // The array keeps the rows in their original order and is empty when no row passes
                // the predicate.
                return SystemDataList.TouRoomInfoGet(sqlConn).Where(x => IsTargetRow(displayKeyName, x)).ToArray();
            }

            /// <summary>
            /// 対象行取得が必要か？（個別にフィルター定義を行っているキーの場合T、共通行であればF）
            /// </summary>
            /// <param name="displayKeyName"></param>
            /// <returns></returns>
            public bool IsRequireTargetRows(T displayKeyName) {
                // Returns true only when the key has its own predicate, including "BI_NODE_NO",
                // whose predicate accepts everything. In the Type table, only ScheduleFileUpload
                // and ListFirmwareVersionUp return true.
                return _rowFilterDic.ContainsKey(displayKeyName);
            }
        }

        /// <summary>
        /// スキップの可否判定（対象行か？）
        /// </summary>
        /// <param name="displayKeyName"></param>
        /// <param name="deviceTypeName"></param>
        /// <returns>T:対象行, F:スキップ行</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsTargetRow(string displayKeyName, string deviceTypeName) {
            // Judges one device type against the per-key table. An unlisted key such as a common
            // setting falls back to the default-row rule.
            return _filterByKeyName.IsTargetRow(displayKeyName, deviceTypeName);
        }

        /// <summary>
        /// スキップの可否判定（対象行か？）
        /// </summary>
        /// <param name="displayKeyName"></param>
        /// <param name="termTouRoom"></param>
        /// <returns>T:対象行, F:スキップ行</returns>
        public static bool IsTargetRow(string displayKeyName, SystemDataList.TermTouRoom termTouRoom) {
            // Same per-key decision as the string overload, but takes a row from the room
            // information query and derives its device type name first.
            return _filterByKeyName.IsTargetRow(displayKeyName, termTouRoom);
        }

        /// <summary>
        /// SQL結果から対象行を取得（対象行のみを含んだ配列が返却される）
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="displayKeyName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SystemDataList.TermTouRoom[] TargetRowsGet(SQLiteConnection sqlConn, string displayKeyName) {
            // Returns only the rows whose device type passes the key's predicate. For an unlisted
            // key, the result contains the rows that Device.IsDefaultTargetRow accepts.
            return _filterByKeyName.TargetRowsGet(sqlConn, displayKeyName);
        }

        /// <summary>
        /// 対象行取得が必要か？（個別にフィルター定義を行っているキーの場合T、共通行であればF）
        /// </summary>
        /// <param name="displayKeyName"></param>
        /// <returns></returns>
        public static bool IsRequireTargetRows(string displayKeyName) {
            // Callers can use this to decide whether a per-device filtered row set is needed for
            // the key or whether the common rows are enough.
            return _filterByKeyName.IsRequireTargetRows(displayKeyName);
        }



        /// <summary>
        /// スキップの可否判定（対象行か？）
        /// </summary>
        /// <param name="displayType"></param>
        /// <param name="deviceTypeName"></param>
        /// <returns>T:対象行, F:スキップ行</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsTargetRow(Type displayType, string deviceTypeName) {
            // Uses the screen table. For example, ListFirmwareVersionUp keeps a device type only
            // when CanFirmwareUpdate is true for it, while any other screen type falls back to
            // IsDefaultTargetRow.
            return _filterByType.IsTargetRow(displayType, deviceTypeName);
        }

        /// <summary>
        /// スキップの可否判定（対象行か？）
        /// </summary>
        /// <param name="displayType"></param>
        /// <param name="termTouRoom"></param>
        /// <returns>T:対象行, F:スキップ行</returns>
        public static bool IsTargetRow(Type displayType, SystemDataList.TermTouRoom termTouRoom) {
            // Row-based form of the screen check; the device type name is resolved from the row's
            // TERM_KBN in the same way as for the key table.
            return _filterByType.IsTargetRow(displayType, termTouRoom);
        }

        /// <summary>
        /// SQL結果から対象行を取得（対象行のみを含んだ配列が返却される）
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="displayType"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static SystemDataList.TermTouRoom[] TargetRowsGet(SQLiteConnection sqlConn, Type displayType) {
            // Filters every room information row through the screen's predicate, for example
            // CanScheduledTransferToDisplay for ScheduleFileUpload.
            return _filterByType.TargetRowsGet(sqlConn, displayType);
        }

        /// <summary>
        /// 対象行取得が必要か？（個別にフィルター定義を行っているキーの場合T、共通行であればF）
        /// </summary>
        /// <param name="displayType"></param>
        /// <returns></returns>
        public static bool IsRequireTargetRows(Type displayType) {
            // True only for the two screen types listed in the Type table.
            return _filterByType.IsRequireTargetRows(displayType);
        }


        /// <summary>
        /// 一斉設定編集-機種フィルター用リスト
        /// </summary>
        /// <param name="displayType"></param>
        /// <returns></returns>
        public static IReadOnlyDictionary<string, string> DeviceTypeBulkSelectList(Type displayType) {
            // Since && binds tighter than ||, an item is kept when its value is the "all devices"
            // label, or when its key parses as EDeviceKbn and the resulting type name passes the
            // screen check. The "all devices" entry therefore stays even if its key is not a
            // device kind. A key that fails to parse drops the item unless it is that label.
            return ConfigFiles.ComboBoxItems.DeviceTypes
                .Where(x => x.Value == SSConstLanguage.LanguageData.CmnAllDevice ||
                            Enum.TryParse(x.Key, out EDeviceKbn kbn) && IsTargetRow(displayType, Device.EnumToTypeName(kbn))
                )
                .ToDictionary(k => k.Key, v => v.Value);
        }
    }
}
