/*
 * Lets the user pick a folder and stores the chosen path in Folder. ShowDialog uses the shell's
 * COM file dialog in folder-pick mode when the OS major version is 6 or higher, and otherwise a
 * SaveFileDialog whose chosen file name is reduced to its directory. InitialFolder is applied on
 * both paths and DefaultFolder only on the COM path. OpenFolderDialogWrapper turns a raw window
 * handle into the IWin32Window owner that ShowDialog expects.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MeltaLor.Properties;

namespace MeltaLor
{
    public class OpenFolderDialog : IDisposable
    {
        public string InitialFolder { get; set; }
        public string DefaultFolder { get; set; }
        /// <summary>
        /// Written only when a dialog returns OK; after Cancel it keeps its earlier value.
        /// </summary>
        public string Folder { get; private set; }
        /// <summary>
        /// Shows the folder picker.
        /// </summary>
        /// <param name="owner">The Owner of the dialog</param>
        public DialogResult ShowDialog(IWin32Window owner)
        {

            if (Environment.OSVersion.Version.Major >= 6)
            {
                return ShowVistaDialog(owner);
            }
            else
            {
                return ShowLegacyDialog(owner);
            }
        }

        private DialogResult ShowVistaDialog(IWin32Window owner)
        {
            var frm = (NativeMethods.IFileDialog)new NativeMethods.FileOpenDialogRCW();
            uint options;

            // The current options are read first and extended with OR, so the flags the dialog
            // already has are kept.
            frm.GetOptions(out options);

            // FOS_PICKFOLDERS makes the dialog return folders, and FOS_FORCEFILESYSTEM limits the
            // choice to file-system items, which the SIGDN_FILESYSPATH request below relies on.
            options |= (uint)(NativeMethods.FOS.FOS_PICKFOLDERS
                            | NativeMethods.FOS.FOS_FORCEFILESYSTEM
                            | NativeMethods.FOS.FOS_NOVALIDATE
                            | NativeMethods.FOS.FOS_NOTESTFILECREATE
                            | NativeMethods.FOS.FOS_DONTADDTORECENT);

            frm.SetOptions(options);

            if (this.InitialFolder != null)
            {
                NativeMethods.IShellItem initialFolder;
                // The GUID is the interface ID requested from SHCreateItemFromParsingName. A
                // nonzero HRESULT, for example for a path that cannot be parsed or does not exist,
                // simply leaves the starting folder unset.
                Guid temGUID = new Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE");
                if (NativeMethods.SHCreateItemFromParsingName(this.InitialFolder, IntPtr.Zero, ref temGUID, out initialFolder) == 0)
                    frm.SetFolder(initialFolder);
            }

            if (this.DefaultFolder != null)
            {
                NativeMethods.IShellItem defaultFolder;
                Guid temGUID = new Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE");
                // SetDefaultFolder applies only when the dialog has no recently used folder, while
                // SetFolder above always sets the folder shown.
                if (NativeMethods.SHCreateItemFromParsingName(this.DefaultFolder, IntPtr.Zero, ref temGUID, out defaultFolder) == 0)
                    frm.SetDefaultFolder(defaultFolder);
            }

            NativeMethods.IShellItem file;
                // Show returns a nonzero HRESULT when the user cancels, so a selection counts only
                // when both Show and GetResult return 0.
                if (frm.Show(owner.Handle) == 0 && frm.GetResult(out file) == 0)
                {
                    IntPtr path;
                    // Asking for the file-system path fails for items that have none, and that
                    // case falls through to Cancel.
                    if (file.GetDisplayName(NativeMethods.SIGDN.SIGDN_FILESYSPATH, out path) == 0)
                    {
                        if (path != IntPtr.Zero)
                        {
                            // The path string is allocated by the COM task allocator, so it is
                            // copied into a managed string and freed in finally even if the copy
                            // throws.
                            try
                            {
                                this.Folder = Marshal.PtrToStringAuto(path);
                                return DialogResult.OK;
                            }
                            finally
                            {
                                Marshal.FreeCoTaskMem(path);
                            }
                        }
                        else
                        {
                            return DialogResult.Cancel;
                        }
                    }
                }
            return DialogResult.Cancel;
            
        }

        /// <summary>
        /// A SaveFileDialog cannot select folders, so existence checks and prompts are turned off,
        /// a placeholder name is preset, and only the directory part of the returned path is kept.
        /// </summary>
        private DialogResult ShowLegacyDialog(IWin32Window owner)
        {
            using (var frm = new SaveFileDialog())
            {
                frm.CheckFileExists = false;
                frm.CheckPathExists = true;
                frm.CreatePrompt = false;
                frm.Filter = "|" + Guid.Empty;
                frm.FileName = "any";
                if (this.InitialFolder != null)
                {
                    frm.InitialDirectory = this.InitialFolder;
                }
                frm.OverwritePrompt = false;
                frm.Title = MeltaLorRes.SelectFolder;
                frm.ValidateNames = false;

                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    this.Folder = System.IO.Path.GetDirectoryName(frm.FileName);
                    return DialogResult.OK;
                }
                else
                {
                    return DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {

        }
    }

    /// <summary>
    /// Handle is implemented explicitly, so it is reachable only through an IWin32Window reference,
    /// which is how ShowDialog receives it.
    /// </summary>
    public class OpenFolderDialogWrapper : IWin32Window
    {
        public OpenFolderDialogWrapper(IntPtr handle)
        {
            _Handle = handle;
        }

        private IntPtr _Handle;
        IntPtr IWin32Window.Handle
        {
            get { return this._Handle; }
        }
    }
}
