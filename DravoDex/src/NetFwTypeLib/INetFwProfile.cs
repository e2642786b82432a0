/*
 * Firewall profile COM interface with a read-write FirewallEnabled flag and the
 * AuthorizedApplications collection, reached through INetFwMgr.LocalPolicy.CurrentProfile.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [Guid("174A0DDA-E9F9-449D-993B-21AB667CA456")]
    [ComImport]
    [TypeIdentifier]
    public interface INetFwProfile
    {
        void _VtblGap1_1();

        [DispId(2)]
        bool FirewallEnabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// Gap placeholders reserve vtable slots so that AuthorizedApplications keeps its COM slot,
        /// while DISPIDs 2 and 10 fix the dispatch identities of both properties.
        /// </summary>
        void _VtblGap2_10();

        [DispId(10)]
        INetFwAuthorizedApplications AuthorizedApplications
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
