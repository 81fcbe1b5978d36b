using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Mono.Unix.Native;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;

/// <summary>
/// Provides detailed information about host OS platform
/// </summary>
public class AppEnvironmentInformationProvider : IAppEnvironmentInformationProvider
{
    /// <summary>
    /// Default constructor
    /// </summary>
    public AppEnvironmentInformationProvider(){
            // The checks run in a fixed order and the first match wins. Any OS not listed falls
            // through to Unknown.
            if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Windows)){
                Platform = OSPlatform.Windows;

                return;
            }

            if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux)){
                Platform = OSPlatform.Linux;

                return;
            }

            if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX)){
                Platform = OSPlatform.OSX;

                return;
            }

        Platform = OSPlatform.Unknown;
    }

    /// <summary>
    /// Platform information implementation
    /// </summary>
    public OSPlatform Platform { get; }

    /// <summary>
    /// Description of current platform
    /// </summary>
    public string Description => RuntimeInformation.OSDescription;

    /// <summary>
    /// Does current app is running with admin privileges
    /// </summary>
    /// <returns>True when running with admin privileges</returns>
    public bool HasAdminPrivileges(){
            // Every platform that is not Windows, including Unknown, is checked with the Unix
            // effective user id.
            if (Platform != OSPlatform.Windows){
                return IsUnixAdmin();
            }

            return IsWindowsAdmin();
    }

    /// <summary>
    /// Simple method to return current executable folder path
    /// </summary>
    /// <returns>path (no trailing '\' on windows)</returns>
    public string GetCurrentDirectoryPath()
    {
        // CodeBase gives a URI, so it is converted to a local path before taking the directory
        // name.
        var uri = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase);
        return Path.GetDirectoryName(uri.LocalPath);
    }

    private static bool IsWindowsAdmin(){
        using var identity = WindowsIdentity.GetCurrent();
        var principal = new WindowsPrincipal(identity);
        return principal.IsInRole(WindowsBuiltInRole.Administrator);
    }

    private static bool IsUnixAdmin(){
        // An effective uid of 0 means root, so sudo counts as admin.
        return Syscall.geteuid() == 0;
    }
}
