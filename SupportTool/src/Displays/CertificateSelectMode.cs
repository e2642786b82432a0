/*
 * Certificate choice bits; CertificateUpload combines both, value 3.
 */
namespace SupportTool.Displays
{
    /// <summary>
    /// 証明書画面で選べる証明書（ビット値）
    /// </summary>
    public enum CertificateSelectMode
    {
        HTTPS = 1,
        IEEE802 = 2,
        CertificateUpload = HTTPS | IEEE802,
    }
}
