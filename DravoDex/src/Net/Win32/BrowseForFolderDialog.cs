/*
 * Wraps the shell folder picker, SHBrowseForFolderW, for WPF windows. ShowDialog fills a
 * BROWSEINFOW struct with the owner handle, root item, description, flags and callback, then shows
 * the picker and converts the returned item ID list into a file-system path in SelectedFolder.
 * While the picker is open, _BrowseEventHandler receives its notifications. On initialization it
 * records the picker's window handle, which the protected _SendMessage helpers need, and applies
 * the initial folder, OK text and title. On each selection change it updates SelectedFolder and
 * calls the virtual _OnSelChanged, so a subclass can react, for example through _SetEnableOk or
 * _SetStatusText.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using static DravoDex.Net.Win32.Win32;

namespace DravoDex.Net.Win32
{
    public class BrowseForFolderDialog
    {
        public string Title { get; set; }
        public string Description { get; set; }

        public Environment.SpecialFolder RootSpecialFolder { get; set; }

        public string RootFolder { get; set; }
        
        /// <summary>
        /// The flags live directly in the struct passed to the picker, so setting them before
        /// ShowDialog changes how the picker behaves.
        /// </summary>
        public BrowseInfoFlags BrowseInfoFlags {
            get { return _browseInfo.ulFlags; }
            set { _browseInfo.ulFlags = value; }
        }

        public string InitialFolder { get; set; }
        
        public string InitialExpandedFolder { get; set; }

        public string OKButtonText { get; set; }

        public string SelectedFolder { get; protected set; }

        private BROWSEINFOW _browseInfo = new BROWSEINFOW();
        private IntPtr _hWnd = IntPtr.Zero;

        public BrowseForFolderDialog()
        {
            this.Title = null;
            this.Description = null;
            this.RootSpecialFolder = Environment.SpecialFolder.Desktop;
            this.RootFolder = null;
        }

        public bool? ShowDialog()
        {
            return _PInvokeSHBrowseForFolder(null);
        }

        public bool? ShowDialog(Window owner)
        {
            return _PInvokeSHBrowseForFolder(owner);
        }

        /// <summary>
        /// Returns true only when the picker returned an item that has a file-system path.
        /// Cancelling, or choosing an item with no such path, returns false; null is never
        /// returned.
        /// </summary>
        private bool? _PInvokeSHBrowseForFolder(Window owner)
        {
            if (null != owner)
            {
                WindowInteropHelper helper = new WindowInteropHelper(owner);
                this._browseInfo.hwndOwner = helper.Handle;
            }

            // Without RootFolder, the root is the chosen special folder, which is Desktop by
            // default; otherwise the RootFolder path is parsed into an item ID list.
            if (null == RootFolder)
                Shell.SHGetFolderLocation(this._hWnd, (int)RootSpecialFolder, IntPtr.Zero, 0x00000000 /* 0→normal; 0x8000→create */, out this._browseInfo.pidlRoot);
            else
            {
                uint pchEaten;
                Shell.SHParseDisplayName(RootFolder, IntPtr.Zero, out this._browseInfo.pidlRoot, 0, out pchEaten);
            }
            // lpszTitle is the text shown above the tree inside the picker, so it takes
            // Description, while Title becomes the window caption in the callback.
            this._browseInfo.lpszTitle = this.Description;
            this._browseInfo.lpfn = new SHBrowseForFolderCallbackDelegate(this._BrowseEventHandler);

            // Invoke the Dialog
            IntPtr pidlReturn = Shell.SHBrowseForFolderW(this._browseInfo);

            if (IntPtr.Zero != pidlReturn)
            {
                StringBuilder folderName = new StringBuilder(260 /* MAX_PATH */);
                if (Shell.SHGetPathFromIDList(pidlReturn, folderName))
                {
                    this.SelectedFolder = folderName.ToString();
                    Marshal.FreeCoTaskMem(pidlReturn);
                    return true;
                }
            }

            return false;
        }

        private int _BrowseEventHandler(IntPtr hwnd, BffmFromBrowser uMsg, IntPtr lParam, IntPtr lpData)
        {
            switch (uMsg)
            {
                case Win32.BffmFromBrowser.BFFM_INITIALIZED:
                    {
                        // The handle is stored first because every _SendMessage call targets
                        // _hWnd. InitialExpandedFolder takes precedence: when it is set,
                        // InitialFolder is not applied.
                        _hWnd = hwnd;
                        if (!String.IsNullOrEmpty(this.InitialExpandedFolder))
                        {
                            this._SendMessage(
                                Win32.BffmToBrowser.BFFM_SETEXPANDED,
                                1 /*wparam;unicode*/,
                                this.InitialExpandedFolder);
                        }
                        else if (!String.IsNullOrEmpty(this.InitialFolder))
                            this._SendMessage(
                                Win32.BffmToBrowser.BFFM_SETSELECTIONW,
                                1 /*wparam; unicode*/,
                                this.InitialFolder);



                        if (!String.IsNullOrEmpty(this.OKButtonText))
                            this._SendMessage(
                                Win32.BffmToBrowser.BFFM_SETOKTEXT,
                                1 /*wparam; unicode*/,
                                this.OKButtonText);


                        if (!String.IsNullOrEmpty(this.Title))
                            User.SetWindowTextW(hwnd, this.Title);
                        break;
                    }
                case Win32.BffmFromBrowser.BFFM_SELCHANGED:
                    {
                        StringBuilder folderName = new StringBuilder(260 /* MAX_PATH */);

                        // A selection with no file-system path leaves SelectedFolder unchanged and
                        // passes an empty string to _OnSelChanged.
                        string projectedPath = "";
                        if (Shell.SHGetPathFromIDList(lParam, folderName))
                        {
                            this.SelectedFolder = folderName.ToString();
                            projectedPath = SelectedFolder;
                        }
                        
                        this._OnSelChanged(hwnd, lParam, projectedPath);
                        break;
                    }
                case Win32.BffmFromBrowser.BFFM_VALIDATEFAILEDA:
                    {
                        break;
                    }
                case Win32.BffmFromBrowser.BFFM_VALIDATEFAILEDW:
                    {
                        break;
                    }
                case Win32.BffmFromBrowser.BFFM_IUNKNOWN:
                    {
                        break;
                    }
            }

            return 0;
        }

        /// <summary>
        /// Hook for subclasses that runs on every selection change; it does nothing by default.
        /// </summary>
        protected virtual void _OnSelChanged(IntPtr hwnd, IntPtr lParam, string path)
        {
        }


        /// <summary>
        /// An lParam of 1 enables the picker's OK button and 0 disables it, which lets
        /// _OnSelChanged reject a selection.
        /// </summary>
        protected IntPtr _SetEnableOk(bool enabled)
        {
            return this._SendMessage(Win32.BffmToBrowser.BFFM_ENABLEOK, 0, enabled ? 1 : 0);
        }

        protected IntPtr _SetStatusText(string status)
        {
            return this._SendMessage(Win32.BffmToBrowser.BFFM_SETSTATUSTEXTW, 0, status);
        }

        /// <summary>
        /// Both overloads send to the handle captured at BFFM_INITIALIZED, so they only reach the
        /// picker from its callback while it is open.
        /// </summary>
        protected IntPtr _SendMessage(Win32.BffmToBrowser message, int wParam, int lParam)
        {
            return User.SendMessageW(this._hWnd, (UInt32)message, new IntPtr(wParam), new IntPtr(lParam));
        }

        protected IntPtr _SendMessage(Win32.BffmToBrowser message, int wParam, String lParam)
        {
            return User.SendMessageW(this._hWnd, (UInt32)message, new IntPtr(wParam), lParam);
        }
    }
}
