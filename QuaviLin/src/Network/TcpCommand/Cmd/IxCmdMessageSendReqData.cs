/*
 * Models the parts of a message-send payload: a subject, a body and an attachment. Each part
 * exposes its kind number and its content as bytes, so the request can serialize all of them the
 * same way. Text parts convert between their string and UTF-8 bytes on every access, while the
 * attachment stores its bytes directly. Create is the decoding entry point: it picks the part type
 * from the kind byte and fills it through the Bytes setter.
 */
using System.Text;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ送信要求の送信データ
    /// </summary>
    public abstract class IxCmdMessageSendReqDataBase
    {
        /// <summary>データ種別(1:件名 2:本文 3:添付ファイル)</summary>
        public abstract int Kind { get; }

        /// <summary>言語</summary>
        public IxgConsts.ELanguage Language { get; set; }

        /// <summary>データのバイト列</summary>
        public abstract byte[] Bytes { get; set; }

        /// <summary>種別からデータを復元する</summary>
        public static IxCmdMessageSendReqDataBase Create(int kind, byte[] bytes)
        {
            // Kind 1 gives a subject and kind 2 a body. Any other value, such as 0 or 4, gives an
            // attachment, whose Kind then reports 3 when it is encoded again.
            IxCmdMessageSendReqDataBase data = kind == 1 ? new IxCmdMessageSendReqDataSubject()
                : kind == 2 ? (IxCmdMessageSendReqDataBase)new IxCmdMessageSendReqDataMessageBody() : new IxCmdMessageSendReqDataAttachmentFile();
            // Assigning through Bytes lets each subclass decode the content in its own way.
            data.Bytes = bytes;
            return data;
        }
    }

    /// <summary>件名</summary>
    public class IxCmdMessageSendReqDataSubject : IxCmdMessageSendReqDataBase
    {
        /// <summary>
        /// This value is written as the part's first header byte.
        /// </summary>
        public override int Kind => 1;
        public string Subject { get; set; } = string.Empty;
        /// <summary>
        /// The getter encodes on each read and treats a null Subject as empty, so it yields zero
        /// bytes. The setter decodes UTF-8, so "件名" round-trips as 6 bytes.
        /// </summary>
        public override byte[] Bytes { get => Encoding.UTF8.GetBytes(Subject ?? string.Empty); set => Subject = Encoding.UTF8.GetString(value); }
    }

    /// <summary>本文</summary>
    public class IxCmdMessageSendReqDataMessageBody : IxCmdMessageSendReqDataBase
    {
        /// <summary>
        /// Header kind byte for a body part.
        /// </summary>
        public override int Kind => 2;
        public string MessageBody { get; set; } = string.Empty;
        /// <summary>
        /// Same conversion as the subject: encoded fresh on each read, with null read as empty, and
        /// invalid UTF-8 in decoded input comes back as replacement characters.
        /// </summary>
        public override byte[] Bytes { get => Encoding.UTF8.GetBytes(MessageBody ?? string.Empty); set => MessageBody = Encoding.UTF8.GetString(value); }
    }

    /// <summary>添付ファイル</summary>
    public class IxCmdMessageSendReqDataAttachmentFile : IxCmdMessageSendReqDataBase
    {
        /// <summary>
        /// Header kind byte for an attachment, and the type Create falls back to for unknown kinds.
        /// </summary>
        public override int Kind => 3;
        /// <summary>
        /// Starts as an empty array, so an attachment created directly is encoded with a zero
        /// length field.
        /// </summary>
        public byte[] AttachmentFileBytes { get; set; } = new byte[0];
        /// <summary>
        /// The getter returns the stored array itself, not a copy, and substitutes an empty array
        /// for null. The setter keeps the given array as it is.
        /// </summary>
        public override byte[] Bytes { get => AttachmentFileBytes ?? new byte[0]; set => AttachmentFileBytes = value; }
    }
}
