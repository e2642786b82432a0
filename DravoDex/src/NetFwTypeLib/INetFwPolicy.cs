/*
 * Link between INetFwMgr.LocalPolicy and a profile: CurrentProfile returns the INetFwProfile that
 * is currently in effect.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [Guid("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
    [ComImport]
    [TypeIdentifier]
    public interface INetFwPolicy
    {
        [DispId(1)]
        INetFwProfile CurrentProfile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
