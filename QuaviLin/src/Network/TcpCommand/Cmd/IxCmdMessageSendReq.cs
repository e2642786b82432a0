/*
 * Carries a message-send request whose variable-length payload is a list of typed parts. The parts
 * are kept as objects in DataList and converted to and from one byte block through the Data
 * property. Reading Data flattens DataList, and assigning Data rebuilds DataList, so whichever was
 * set last decides the content. Each part is a 6-byte header (kind, language, and a 4-byte length
 * written and read by CmdEncoder) followed by its bytes, and IxCmdMessageSendReqDataBase.Create
 * builds the part objects.
 */
using DravoDex.Net.System.Net.Cmd;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ送信要求コマンドデータクラス
    /// </summary>
    [Description("メッセージ送信要求")]
    public class IxCmdMessageSendReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 48;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_MESSAGE_SEND";

        /// <summary>
        /// メッセージID
        /// </summary>
        [CmdParamInt(4)]
        [Description("メッセージID")]
        public int MessageId { get; set; }

        /// <summary>
        /// 送信データ(件名・本文・添付ファイル)
        /// </summary>
        public List<IxCmdMessageSendReqDataBase> DataList { get; set; } = new List<IxCmdMessageSendReqDataBase>();

        /// <summary>
        /// 送信データのバイナリ(種別1byte・言語1byte・長さ4byte・データ の繰り返し)
        /// </summary>
        [CmdParamBytes(4)]
        [Description("送信データ")]
        public byte[] Data
        {
            // Parts are written in list order, so a subject "Hi" (2 UTF-8 bytes) becomes 1 kind
            // byte + 1 language byte + 4 length bytes + 2 data bytes = 8 bytes. An empty DataList
            // yields an empty array.
            get => DataList.SelectMany(x => new[] { (byte)x.Kind, (byte)x.Language }.Concat(CmdEncoder.ToBinaryInt(x.Bytes.Length, 4)).Concat(x.Bytes)).ToArray();
            set
            {
                // DataList is replaced before parsing so that parts from an earlier value never
                // mix with the new ones.
                DataList = new List<IxCmdMessageSendReqDataBase>();
                // The loop runs only while a full 6-byte header remains. Fewer leftover bytes at
                // the end are ignored, and an empty array leaves DataList empty.
                for (var i = 0; i + 6 <= value.Length;)
                {
                    // The length field starts two bytes into the header, after the kind byte and
                    // the language byte.
                    var length = (int)CmdEncoder.FromBinaryInt(value, i + 2, 4);
                    // The first header byte picks the part type. Take stops at the end of the
                    // array, so a declared length larger than what remains gives a shorter part
                    // rather than an exception.
                    var data = IxCmdMessageSendReqDataBase.Create(value[i], value.Skip(i + 6).Take(length).ToArray());
                    // Create does not receive the language, so it is set afterwards from the
                    // second header byte.
                    data.Language = (IxgConsts.ELanguage)value[i + 1];
                    DataList.Add(data);
                    // Advancing by the header plus the declared length lands on the next part:
                    // with lengths 2 and 5, the parts start at 0 and 8, and the loop ends at 19.
                    i += 6 + length;
                }
            }
        }
    }
}
