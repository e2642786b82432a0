/*
 * Declares shell32 and user32 imports, the IMalloc COM interface and BROWSEINFOW for the shell
 * folder-picker dialog. A caller fills BROWSEINFOW and passes it to SHBrowseForFolderW, optionally
 * talks to the dialog from the callback through SendMessageW with BffmToBrowser messages, and
 * turns the returned item ID list into a path with SHGetPathFromIDList. ID lists are freed with
 * the IMalloc obtained from SHGetMalloc.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace DravoDex.Net.Win32
{
    public static class Win32
    {
        /// <summary>
        /// Length in characters of shell path buffers, also used for BROWSEINFOW's display-name
        /// buffer.
        /// </summary>
        public const int PATH_MAX = 260;

        /// <summary>
        /// lpData receives BROWSEINFOW.lParam. The delegate stored in lpfn must stay referenced
        /// until SHBrowseForFolderW returns, or the garbage collector may free the thunk the shell
        /// calls.
        /// </summary>
        public delegate int SHBrowseForFolderCallbackDelegate(IntPtr hwnd, BffmFromBrowser uMsg, IntPtr lParam, IntPtr lpData);

        public static class Shell
        {
            [DllImport("shell32.dll", EntryPoint = "SHGetMalloc")]
            public static extern int SHGetMalloc(out IntPtr hObject);

            [DllImport("shell32.dll", EntryPoint = "SHBrowseForFolderW")]
            internal static extern IntPtr SHBrowseForFolderW([In, Out, MarshalAs(UnmanagedType.LPStruct)] BROWSEINFOW bi);

            /// <summary>
            /// With the default Ansi CharSet the path comes back as ANSI text. The StringBuilder
            /// needs a capacity of at least PATH_MAX, and a false result means the item has no
            /// file-system path.
            /// </summary>
            [DllImport("shell32.dll", EntryPoint = "SHGetPathFromIDList")]
            internal static extern bool SHGetPathFromIDList(IntPtr pidl, StringBuilder path);

            /// <summary>
            /// Returns an HRESULT; the ID list written to ppidl belongs to the caller and is freed
            /// through IMalloc.Free.
            /// </summary>
            [DllImport("shell32.dll", EntryPoint = "SHParseDisplayName")]
            public static extern int SHParseDisplayName(
                [MarshalAs(UnmanagedType.LPWStr)] string pszName,
                IntPtr pbc,
                out IntPtr ppidl,
                uint sfgaoIn,
                out uint psfgaoOut);

            /// <summary>
            /// nFolder takes a CSIDL value, and dwReserved must be 0.
            /// </summary>
            [DllImport("shell32.dll")]
            public static extern int SHGetFolderLocation(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwReserved, out IntPtr ppidl);
        }

        [Guid("00000002-0000-0000-C000-000000000046")]
        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IMalloc
        {
            /// <summary>
            /// PreserveSig on each method returns the native value as is, without turning it into
            /// an exception.
            /// </summary>
            [MethodImpl(MethodImplOptions.PreserveSig)]
            IntPtr Alloc(uint cb);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            IntPtr Realloc(IntPtr pv, uint cb);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            void Free(IntPtr pv);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            uint GetSize(IntPtr pv);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            short DidAlloc(IntPtr pv);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            void HeapMinimize();
        }

        public static class User
        {
            [DllImport("user32.dll", EntryPoint = "SendMessageW")]
            public static extern IntPtr SendMessageW(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// Marshals str as a pointer to a UTF-16 string in lParam, for example
            /// BFFM_SETSELECTIONW with a nonzero wParam to select a folder by path.
            /// </summary>
            [DllImport("user32.dll", EntryPoint = "SendMessageW")]
            public static extern IntPtr SendMessageW(IntPtr hWnd, uint msg, IntPtr wParam, [In, MarshalAs(UnmanagedType.LPWStr)] string str);

            /// <summary>
            /// SetLastError lets Marshal.GetLastWin32Error explain a false result.
            /// </summary>
            [DllImport("user32.dll", ExactSpelling = false, EntryPoint = "SetWindowTextW", SetLastError = true)]
            public static extern bool SetWindowTextW([In] IntPtr hwnd, [In, MarshalAs(UnmanagedType.LPWStr)] string lpString);
        }

        /// <summary>
        /// [SHBrowseForFolder] のコールバック
        /// </summary>
        public enum BffmFromBrowser : uint
        {
            /// <summary>
            /// The later members count up from 1, so BFFM_SELCHANGED is 2 and BFFM_IUNKNOWN is 5.
            /// </summary>
            BFFM_INITIALIZED = 1,
            BFFM_SELCHANGED,
            BFFM_VALIDATEFAILEDA,
            BFFM_VALIDATEFAILEDW,
            BFFM_IUNKNOWN
        }

        /// <summary>
        /// [SHBrowseForFolder] のコールバック
        /// </summary>
        public enum BffmToBrowser : uint
        {
            WM_USER = 0x0400,
            BFFM_SETSTATUSTEXTA = 0x0400 + 100,
            BFFM_ENABLEOK = 0x0400 + 101,
            BFFM_SETSELECTIONA = 0x0400 + 102,
            BFFM_SETSELECTIONW = 0x0400 + 103,
            BFFM_SETSTATUSTEXTW = 0x0400 + 104,
            BFFM_SETOKTEXT = 0x0400 + 105,
            /// <summary>
            /// 0x0400 + 106, which is 0x46A.
            /// </summary>
            BFFM_SETEXPANDED = BFFM_SETOKTEXT + 1
        }

        [Flags]
        public enum BrowseInfoFlags : uint // about typing, see BIF_*... in ShlObj.h
        {
            BIF_NONE = 0x0000,
            BIF_RETURNONLYFSDIRS = 0x0001,
            BIF_DONTGOBELOWDOMAIN = 0x0002,
            BIF_STATUSTEXT = 0x0004,
            BIF_RETURNFSANCESTORS = 0x0008,
            BIF_EDITBOX = 0x0010,
            BIF_VALIDATE = 0x0020,
            BIF_NEWDIALOGSTYLE = 0x0040,
            /// <summary>
            /// 0x0010 | 0x0040 = 0x0050.
            /// </summary>
            BIF_USENEWUI = BIF_EDITBOX | BIF_NEWDIALOGSTYLE,
            BIF_BROWSEINCLUDEURLS = 0x0080,
            BIF_UAHINT = 0x0100,
            BIF_NONEWFOLDERBUTTON = 0x0200,
            BIF_NOTRANSLATETARGETS = 0x0400,
            BIF_BROWSEFORCOMPUTER = 0x1000,
            BIF_BROWSEFORPRINTER = 0x2000,
            BIF_BROWSEINCLUDEFILES = 0x4000,
            BIF_SHAREABLE = 0x8000
        }

        /// <summary>
        /// The sequential Unicode layout must match the native field order, so these fields must
        /// not be reordered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class BROWSEINFOW
        {
            public IntPtr hwndOwner;
            public IntPtr pidlRoot;
            public string pszDisplayName; // Return display name of item selected.

            // https://referencesource.microsoft.com/#System/compmod/microsoft/win32/safenativemethods.cs,f59917fe51399506
            public string lpszTitle; // text to go in the banner over the tree.
            public BrowseInfoFlags ulFlags;
            public SHBrowseForFolderCallbackDelegate lpfn;
            public IntPtr lParam;
            public int iImage;
            public BROWSEINFOW()
            {
                this.hwndOwner = IntPtr.Zero;
                this.pidlRoot = IntPtr.Zero;
                // PATH_MAX spaces give the native side a display-name buffer of that length to
                // write into.
                this.pszDisplayName = new string(' ', PATH_MAX);
                this.lpszTitle = "ﾌｫﾙﾀﾞを選択してください:";
                // Combined value 0x0060.
                this.ulFlags = BrowseInfoFlags.BIF_VALIDATE | BrowseInfoFlags.BIF_NEWDIALOGSTYLE;
                this.lpfn = null;
                this.lParam = IntPtr.Zero;
                // Starts at -1; the shell writes the selected item's image index here.
                this.iImage = -1;
            }
        }
    }
}
