/*
 * Defines the file kinds that the transfer calls accept and write into their error logs.
 */
namespace SupportTool.Transmissions
{
    /// <summary>
    /// 端末とのファイル転送
    /// </summary>
    public static class IXFileTransfer
    {
        /// <summary>転送するファイルの種類</summary>
        public enum FileKind
        {
            None,
            SoundFileList,
            SucheduleFile,
            CSRFile,
        }
    }
}
