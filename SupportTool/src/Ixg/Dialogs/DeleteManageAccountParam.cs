using Newtonsoft.Json;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// Json DeleteManagerAccount postデータ
    /// </summary>
    [JsonObject]
    public class DeleteManageAccountParam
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
        public DeleteManageAccountParamDetail Data { get; set; } = new DeleteManageAccountParamDetail();

    }

    /// <summary>
    /// Json DeleteManagerAccount postデータ Detail
    /// </summary>
    [JsonObject]
    public class DeleteManageAccountParamDetail
    {
        /// <summary>
        /// ユーザーID
        /// </summary>
        [JsonProperty]
        public string UserID { get; set; }
    }
}
