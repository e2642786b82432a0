namespace SupportTool.Commons
{
    /// <summary>
    /// 設定システム済みの定数定義を宣言するクラス
    /// </summary>
    public partial class SSConst
    {
        /// <summary>
        /// ダイアログ種別
        /// </summary>
        public enum DialogType {
            /// <summary>
            /// システム詳細設定
            /// </summary>
            SystemDetailSetting,
            /// <summary>
            /// 所属作成
            /// </summary>
            AddressCreatting,
            /// <summary>
            /// システム個別設定
            /// </summary>
            ElectricKeySetting
        }
        /// <summary>
        /// メインパネル
        /// </summary>
        public enum MainPanel {
            /// <summary>
            /// ベース情報
            /// </summary>
            Base,
            /// <summary>
            /// ID/Pass
            /// </summary>
            IdPass,
            /// <summary>
            /// SIP接続
            /// </summary>
            Sip,
            /// <summary>
            /// 動画一覧
            /// </summary>
            ListVideo,
            /// <summary>
            /// 音声一覧
            /// </summary>
            ListAudio,
            /// <summary>
            /// パケットコーデック
            /// </summary>
            Packet,
            /// <summary>
            /// Ntp
            /// </summary>
            Ntp,
            /// <summary>
            /// 基本設定
            /// </summary>
            BasicSetting,
            /// <summary>
            /// 自動再送信設定
            /// </summary>
            PagingSetting,
            /// <summary>
            /// 同報
            /// </summary>
            Paging,
            /// <summary>
            /// メール送信
            /// </summary>
            Mail,
            /// <summary>
            /// CGI
            /// </summary>
            Cgi,
            /// <summary>
            /// 更新情報
            /// </summary>
            LocationMsg,
            /// <summary>
            /// システム
            /// </summary>
            System,
            /// <summary>
            /// 画面
            /// </summary>
            Screen,
            /// <summary>
            /// 不在メッセージ
            /// </summary>
            Absence,
            /// <summary>
            /// 応対辞令メッセージ
            /// </summary>
            Dely,
            /// <summary>
            /// 応答可能時間帯
            /// </summary>
            Permission,
            /// <summary>
            /// Privacy
            /// </summary>
            Privacy,
            /// <summary>
            /// 音声
            /// </summary>
            ListSound,
            /// <summary>
            /// 発信
            /// </summary>
            CallSetting,
            /// <summary>
            /// インターコム
            /// </summary>
            Intercom,
            /// <summary>
            /// カメラ
            /// </summary>
            CameraSetting,
            /// <summary>
            /// 個別設定
            /// </summary>
            MonitorSetting,
            /// <summary>
            /// syslog
            /// </summary>
            Syslog,
            /// <summary>
            /// セキュリティ
            /// </summary>
            CertificateUpload,
            /// <summary>
            /// 時刻設定
            /// </summary>
            DateSetting,
            /// <summary>
            /// IP
            /// </summary>
            IP,
            /// <summary>
            /// マルチキャスト
            /// </summary>
            Multi,
            /// <summary>
            /// IP端末アドレス・生成
            /// </summary>
            IPTermAddressCreate,
            /// <summary>
            /// 個別設定カメラ
            /// </summary>
            Camera,
            /// <summary>
            /// カメラ映像登録
            /// </summary>
            RegistCamera,
            /// <summary>
            /// 呼び出しグループ
            /// </summary>
            CallGroup,
            /// <summary>
            /// https
            /// </summary>
            HTTPS,
            /// <summary>
            /// IEEE802.1x
            /// </summary>
            IEEE802,
            /// <summary>
            /// 基本動作
            /// </summary>
            CallBasic,
            /// <summary>
            /// 人感センサー
            /// </summary>
            TofSensor,
            /// <summary>
            /// カスタム音声
            /// </summary>
            ListUserSound,
            /// <summary>
            /// 外部接点(入力)
            /// </summary>
            ListContactInput,
            /// <summary>
            /// 外部接点(出力)
            /// </summary>
            ListContactOutput,
            /// <summary>
            /// ドアホン接点群
            /// </summary>
            ListDoorphoneContactGroup,
            /// <summary>
            /// 発信操作
            /// </summary>
            ListCallSend,
            /// <summary>
            /// 呼出音登録
            /// </summary>
            ListCallToneRegist,
            /// <summary>
            /// 同報呼出先リスト
            /// </summary>
            ListAllPaging,
            /// <summary>
            /// システム連携設定
            /// </summary>
            ListElectricKeySetting,
            /// <summary>
            /// カメライベント
            /// </summary>
            ListNwCameraEvent,
            /// <summary>
            /// SIF
            /// </summary>
            ListSIFSetting,
            /// <summary>
            /// 録音設定
            /// </summary>
            ListRecordingSetting,
            /// <summary>
            /// 遠隔連携
            /// </summary>
            ListMonitoring,
            /// <summary>
            /// 解錠設定
            /// </summary>
            ListUnlockSetting,
            /// <summary>
            /// トイレ通報
            /// </summary>
            ListToiletNotice,
            /// <summary>
            /// チャイム
            /// </summary>
            ListChimeSetting,
            /// <summary>
            /// トイレ呼び出し
            /// </summary>
            ListToiletConnected,
            /// <summary>
            /// QR解錠エリア
            /// </summary>
            ListQRUnlockArea,
            /// <summary>
            /// スケジュール転送
            /// </summary>
            ListScheduleTransfer,
            /// <summary>
            /// 個別連絡ボタン一覧
            /// </summary>
            ListSpeedDialBtn,
            /// <summary>
            /// モノ
            /// </summary>
            Thing,
            /// <summary>
            /// ドアホン一覧
            /// </summary>
            ListTou,
            /// <summary>
            /// 居室親機一覧
            /// </summary>
            ListRoom,
            /// <summary>
            /// ロビー親機一覧
            /// </summary>
            ListLca,
            /// <summary>
            /// ウェルカム一覧
            /// </summary>
            ListLcaWelcome,
            /// <summary>
            /// 共用部一覧
            /// </summary>
            ListLcaFloor,
            /// <summary>
            /// 外出一覧
            /// </summary>
            ListLcaOut,
            /// <summary>
            /// 内線表示設定
            /// </summary>
            ListDisp,
            /// <summary>
            /// ウェルカム壁紙
            /// </summary>
            ListWelcomeWallpaper,
            /// <summary>
            /// 夜間呼び
            /// </summary>
            ListFullkey,
            /// <summary>
            /// サムネイル機能
            /// </summary>
            ListThumbnail,
            /// <summary>
            /// その他
            /// </summary>
            ListMisc,
            /// <summary>
            /// 個別連絡ボタン
            /// </summary>
            ListQuickSelection,
            /// <summary>
            /// 呼び出し制限
            /// </summary>
            ListCallRestriction,
            /// <summary>
            /// ボタン解錠
            /// </summary>
            ListUnlock,
            /// <summary>
            /// 日中警備ボタン
            /// </summary>
            ListGuardBtnList,
            /// <summary>
            /// ゲートウェイ連携
            /// </summary>
            ListGatewayInfo,
            /// <summary>
            /// アダプター
            /// </summary>
            ListGatewayAdapter,
            /// <summary>
            /// テンキー解錠
            /// </summary>
            ListTenKeyUnlock,
            /// <summary>
            /// 居室親機削除
            /// </summary>
            ListRoomDelete,
            /// <summary>
            /// 応対要求の署名設定
            /// </summary>
            ListSignatureRequest,
            /// <summary>
            /// ログのダウンロード
            /// </summary>
            LogDownLoad,
            /// <summary>
            /// QRコードの出力
            /// </summary>
            ListOutputQRCode,
            /// <summary>
            /// QRコードの送信
            /// </summary>
            ListSendQRCode,
            /// <summary>
            /// 外出設定
            /// </summary>
            ListLeave,
            /// <summary>
            /// 外線発信
            /// </summary>
            ListMobileCall,
            /// <summary>
            /// 玄関子機への一斉同報詳細設定
            /// </summary>
            ListTouPaging,
            /// <summary>
            /// 管理機詳細設定
            /// </summary>
            ListMa,
            /// <summary>
            /// 外部接点出力自動実行設定
            /// </summary>
            ListAutomaticOpenContactOutput,
            /// <summary>
            /// GW-SIM通信設定
            /// </summary>
            ListGatewaySIMSetting,
            /// <summary>
            /// 親機電話転送設定
            /// </summary>
            ListReceptionCall,
            /// <summary>
            /// 着信モード切り替え通知設定
            /// </summary>
            ListReceptionModeNotification,
            /// <summary>
            /// アクセスコントロールのログ取得
            /// </summary>
            AccessControlLogDownload,
            /// <summary>
            /// 居住者マスター端末設定
            /// </summary>
            ListResidenceMasterTermSetting,
            /// <summary>
            /// 電話認証時情報一覧確認
            /// </summary>
            ListPhoneInfoConfirmation,
            /// <summary>
            /// 解錠カード設定
            /// </summary>
            ListUnlockCardSetting,
            /// <summary>
            /// 解錠カ―ド一括設定
            /// </summary>
            ListUnlockCardBulkSetting,
            /// <summary>
            /// カード解錠のスケジュール
            /// </summary>
            ListCardUnlockSchedule,
            /// <summary>
            /// SIMのPINコード変更
            /// </summary>
            ListSimPinCodeChange,
            /// <summary>
            /// アクセスコントローラ連携
            /// </summary>
            ListAccessControllerCooperation,
            /// <summary>
            /// パネルの表示をしない
            /// </summary>
            None,
        }

        /// <summary>
        /// スケジュール種別
        /// </summary>
        public enum ScheduleType
        {
            /// <summary>
            /// 曜日
            /// </summary>
            Weekly,
            /// <summary>
            /// 個別
            /// </summary>
            Individual
        }
        /// <summary>
        /// アップデート画面表示
        /// </summary>
        public enum UpdateInvoke
        {
            /// <summary>
            /// ファイル読み込み
            /// </summary>
            FileLoad,
            /// <summary>
            /// ファイルダウンロード
            /// </summary>
            FileDownload,
            /// <summary>
            /// システム復元
            /// </summary>
            SystemRestore,
            /// <summary>
            /// 更新
            /// </summary>
            OnlyUpdate,
        }
    }
}
