using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DravoDex.Net.System.Data.Common;

namespace QuaviLin.Entities.Setting
{
    /// <summary>短縮ダイヤルボタン</summary>
    [Table("T_SPEEDDIAL_BTN")]
    public class T_SPEEDDIAL_BTN : INorveviaDbEntityLight
    {
        /// <summary>端末ID(端子の主キー)</summary>
        [Key]
        [Column("TERM_ID")]
        public long TERM_ID { get; set; }

        /// <summary>短縮ダイヤルボタン番号</summary>
        [Key]
        [Column("SPEEDDIAL_BTN_NO")]
        public int SPEEDDIAL_BTN_NO { get; set; }

        /// <summary>呼出先端子</summary>
        [Column("CALL_ROOM_PRIORITY")]
        public string CALL_ROOM_PRIORITY { get; set; } = "";

        /// <summary>呼出先端子ID</summary>
        [Column("CALL_ROOM_ID")]
        public long CALL_ROOM_ID { get; set; }

        /// <summary>一斉放送設定</summary>
        [Column("ALL_PAGING_KBN")]
        public int ALL_PAGING_KBN { get; set; } = 1;

        /// <summary>TOUグループ一斉放送(TEL発信)</summary>
        [Column("TOU_PAGING_PRIORITY")]
        public string TOU_PAGING_PRIORITY { get; set; } = "";

        /// <summary>TOU指定先</summary>
        [Column("TOU_PAGING_TOU_ID")]
        public long TOU_PAGING_TOU_ID { get; set; }

        /// <summary>TOUグループ一斉放送(通話ボタンのTEL発信)</summary>
        [Column("TOU_PAGING_KBN")]
        public int TOU_PAGING_KBN { get; set; } = 1;

        /// <summary>TOUグループ一斉放送(メッセージ発信)</summary>
        [Column("TOU_MESSAGE_PAGING_PRIORITY")]
        public string TOU_MESSAGE_PAGING_PRIORITY { get; set; } = "";

        /// <summary>TOU指定先(メッセージ発信)</summary>
        [Column("TOU_MESSAGE_PAGING_TOU_ID")]
        public long TOU_MESSAGE_PAGING_TOU_ID { get; set; }

        /// <summary>通知音選択(SO、イメージック)(メッセージ発信)</summary>
        [Column("TOU_MESSAGE_PAGING_SOUND_NO")]
        public string TOU_MESSAGE_PAGING_SOUND_NO { get; set; } = "";

        /// <summary>通知音選択(カスタム)(メッセージ発信)</summary>
        [Column("TOU_MESSAGE_PAGING_CUSTOM_NO")]
        public string TOU_MESSAGE_PAGING_CUSTOM_NO { get; set; } = "";

        /// <summary>呼出回数設定(プライオリティ)(メッセージ発信)</summary>
        [Column("TOU_MESSAGE_PAGING_RING_COUNT")]
        public string TOU_MESSAGE_PAGING_RING_COUNT { get; set; } = "";

        /// <summary>主キーのプロパティ名</summary>
        public string[] PrimaryKeyPropertyNames { get; } = { "TERM_ID", "SPEEDDIAL_BTN_NO" };
    }
}
