namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 親機種別を持つ機器種別 (非常ボタン等)
    /// </summary>
    public class DeviceSubTypeData : DeviceTypeData
    {
        /// <summary>対応するメイン機器種別の KeyName</summary>
        public string MainTermKeyName { get; set; } = string.Empty;
    }
}
