using System;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using QuaviLin.Network.TcpCommand.Cmd;

#nullable disable
namespace QuaviLin.Network.TermSearch
{
    public abstract class TermSearchWaitInfo<TTermInfo>
    {
        /// <summary>端末探査情報。</summary>
#if !NETSTANDARD2_0
        [XmlIgnore]
#endif
        public TTermInfo TermInfo { get; }

        /// <summary>待ち受けするコマンド型。</summary>
        public Type WaitCmdType { get; }

        /// <summary>受信したコマンド。</summary>
        public IxCmdTermSearchResBase ReceivedCmd { get; internal set; } = null;

        protected TermSearchWaitInfo(TTermInfo termInfo, Type waitCmdType = null)
        {
            TermInfo = termInfo;
            WaitCmdType = waitCmdType ?? typeof(IxCmdTermSearchResBase);
        }

        /// <summary>指定されたコマンドが、情報に一致しているかを判定する。</summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public abstract bool IsMatchCmdResponse(IxCmdTermSearchResBase cmd);
    }

    public class TermSearchWaitInfoPhysicalAddress : TermSearchWaitInfo<PhysicalAddress>
    {
        public TermSearchWaitInfoPhysicalAddress(PhysicalAddress termInfo, Type waitCmdType = null)
            : base(termInfo, waitCmdType)
        {
        }

        public override bool IsMatchCmdResponse(IxCmdTermSearchResBase cmd)
            => cmd.MacAddress.Equals(TermInfo);
    }
}
