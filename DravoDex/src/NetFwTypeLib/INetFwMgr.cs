/*
 * Firewall manager COM interface; its one member, LocalPolicy (DISPID 1), leads to INetFwPolicy
 * and from there to a profile.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [Guid("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
    [ComImport]
    [TypeIdentifier]
    public interface INetFwMgr
    {
        [DispId(1)]
        INetFwPolicy LocalPolicy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
