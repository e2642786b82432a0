using Newtonsoft.Json;

namespace SupportTool.Ixg.Dialogs
{


    /// <summary>
    /// Json CreateManagerAccount postデータ
    /// </summary>
    [JsonObject]
    public class CreateManagerAccountParam
    {
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty]
        public int PropertyID { get; set; }
        /// <summary>
        /// リクエスト名
        /// </summary>
        [JsonProperty]
        public string Func { get; set; }
        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty]
        public CreateManagerAccountParamDetail Data { get; set; } = new CreateManagerAccountParamDetail();
    }

    /// <summary>
    /// Json CreateManagerAccount postデータ Detail
    /// </summary>
    [JsonObject]
    public class CreateManagerAccountParamDetail
    {
        /// <summary>
        /// ユーザーID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// メール
        /// </summary>
        public string MailAddress { get; set; }
        /// <summary>
        /// 言語
        /// </summary>
        public int Language { get; set; }
        /// <summary>
        /// 確認
        /// </summary>
        public bool Confirm { get; set; }
    }
}
