/*
 * COM collection of applications authorized through the firewall profile: it is enumerable, Add
 * registers an application, and Remove drops one by image file name.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NetFwTypeLib
{
    [Guid("644EFD52-CCF9-486C-97A2-39F352570B30")]
    [ComImport]
    [TypeIdentifier]
    public interface INetFwAuthorizedApplications : IEnumerable
    {
        /// <summary>
        /// Reserves a vtable slot so that Add and Remove keep their COM slot positions.
        /// </summary>
        void _VtblGap1_1();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] INetFwAuthorizedApplication app);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] [MarshalAs(UnmanagedType.BStr)] string imageFileName);
    }
}
