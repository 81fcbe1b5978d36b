using System;
using System.Runtime.InteropServices;

namespace MeltaLor
{
    /// <summary>
    /// The Windows shell file dialog (IFileDialog) declarations OpenFolderDialog uses to pick a
    /// folder.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// PreserveSig keeps the HRESULT as the return value instead of an exception. riid must be
        /// the IID of IShellItem so that ppv can be marshalled as one.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode, PreserveSig = true)]
        internal static extern int SHCreateItemFromParsingName([MarshalAs(UnmanagedType.LPWStr)] string pszPath, IntPtr pbc, ref Guid riid, out IShellItem ppv);

        /// <summary>
        /// A ComImport class with no members: `new` on it makes COM create the object of this class
        /// id, which is then cast to IFileDialog.
        /// </summary>
        [ComImport, Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7")]
        internal class FileOpenDialogRCW
        {
        }

        /// <summary>
        /// Bit values of the Windows FILEOPENDIALOGOPTIONS. They are ORed together and passed as a
        /// uint to SetOptions.
        /// </summary>
        [Flags]
        internal enum FOS : uint
        {
            FOS_NOCHANGEDIR = 0x00000008,
            FOS_PICKFOLDERS = 0x00000020,
            FOS_FORCEFILESYSTEM = 0x00000040,
            FOS_NOVALIDATE = 0x00000100,
            FOS_PATHMUSTEXIST = 0x00000800,
            FOS_NOTESTFILECREATE = 0x00010000,
            FOS_DONTADDTORECENT = 0x02000000,
        }

        internal enum SIGDN : uint
        {
            SIGDN_FILESYSPATH = 0x80058000,
        }

        /// <summary>
        /// COM calls go by vtable slot, not name. Show, which comes from IModalWindow, must stay
        /// first, and no member may be removed or reordered, even one that is never called.
        /// </summary>
        [ComImport, Guid("42f85136-db7e-439c-85f1-e4075d135fc8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IFileDialog
        {
            /// <summary>
            /// PreserveSig: a cancelled dialog comes back as its HRESULT instead of throwing.
            /// </summary>
            [PreserveSig] uint Show([In] IntPtr parent);
            void SetFileTypes();
            void SetFileTypeIndex([In] uint iFileType);
            void GetFileTypeIndex(out uint piFileType);
            void Advise();
            void Unadvise();
            void SetOptions([In] uint fos);
            void GetOptions(out uint fos);
            void SetDefaultFolder([In, MarshalAs(UnmanagedType.Interface)] IShellItem psi);
            void SetFolder([In, MarshalAs(UnmanagedType.Interface)] IShellItem psi);
            void GetFolder([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);
            void GetCurrentSelection([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);
            void SetFileName([In, MarshalAs(UnmanagedType.LPWStr)] string pszName);
            void GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string pszName);
            void SetTitle([In, MarshalAs(UnmanagedType.LPWStr)] string pszTitle);
            void SetOkButtonLabel([In, MarshalAs(UnmanagedType.LPWStr)] string pszText);
            void SetFileNameLabel([In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
            /// <summary>
            /// PreserveSig: the HRESULT is returned, so a failure must be checked by the caller.
            /// </summary>
            [PreserveSig] uint GetResult([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);
            void AddPlace([In, MarshalAs(UnmanagedType.Interface)] IShellItem psi, uint fdap);
            void SetDefaultExtension([In, MarshalAs(UnmanagedType.LPWStr)] string pszDefaultExtension);
            void Close([MarshalAs(UnmanagedType.Error)] int hr);
            void SetClientGuid([In] ref Guid guid);
            void ClearClientData();
            void SetFilter(IntPtr pFilter);
        }

        /// <summary>
        /// Declared in vtable order, so the members must keep this order.
        /// </summary>
        [ComImport, Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        internal interface IShellItem
        {
            void BindToHandler([In] IntPtr pbc, [In] ref Guid bhid, [In] ref Guid riid, out IntPtr ppv);
            void GetParent([MarshalAs(UnmanagedType.Interface)] out IShellItem ppsi);
            /// <summary>
            /// ppszName is allocated with CoTaskMemAlloc, so the caller frees it with
            /// Marshal.FreeCoTaskMem. The HRESULT is returned rather than thrown.
            /// </summary>
            [PreserveSig] uint GetDisplayName([In] SIGDN sigdnName, out IntPtr ppszName);
            void GetAttributes([In] uint sfgaoMask, out uint psfgaoAttribs);
            void Compare([In, MarshalAs(UnmanagedType.Interface)] IShellItem psi, [In] uint hint, out int piOrder);
        }
    }
}
