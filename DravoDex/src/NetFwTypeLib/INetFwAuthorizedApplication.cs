/*
 * Declares the firewall's authorized-application COM interface so managed code can read and set an
 * application's name, image path, IP version, scope and enabled state. The runtime routes each
 * accessor to the COM object, and calls map to vtable slots in declaration order, so the members
 * and the gap must keep this order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    /// <summary>
    /// Firewall COM interface, embedded by type identifier. DispIds must match the type library; 5
    /// is left out here.
    /// </summary>
    [Guid("B5E64FFA-C2C5-444E-A301-FB5E00018050")]
    [ComImport]
    [TypeIdentifier]
    public interface INetFwAuthorizedApplication
    {
        [DispId(1)]
        string Name
        {
            // Strings cross the boundary as BSTRs both ways, so the getter's return and the
            // setter's parameter both carry this marshaling.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string ProcessImageFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes a NET_FW_IP_VERSION_ value.
        /// </summary>
        [DispId(3)]
        NET_FW_IP_VERSION_ IpVersion
        {
            // The enum crosses the boundary as its underlying integer, so no MarshalAs is needed
            // here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        NET_FW_SCOPE_ Scope
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// Reserves two vtable slots for the getter and setter of the skipped member, so that
        /// Enabled's accessors reach their real slots; removing it would shift every later call.
        /// </summary>
        void _VtblGap1_2();

        /// <summary>
        /// DispId 6 is right even though 5 is skipped.
        /// </summary>
        [DispId(6)]
        bool Enabled
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            set;
        }
    }
}
