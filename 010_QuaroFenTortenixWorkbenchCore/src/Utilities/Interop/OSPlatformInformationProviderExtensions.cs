using System;

namespace QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;

/// <summary>
/// Extensions for platform information
/// </summary>
public static class OSPlatformInformationProviderExtensions
{
    /// <summary>
    /// Is unix based OS
    /// </summary>
    /// <param name="provider">Object on which is this extension being invoked</param>
    /// <returns>True on unix based platform (Linux + MacOS)</returns>
    public static bool IsUnix(this IAppEnvironmentInformationProvider provider)
    {
        // Only OSX and Linux count as Unix here, so an Unknown platform returns false even when it
        // is Unix-like.
        return provider.IsOSX() || provider.IsLinux();
    }

    /// <summary>
    /// Is based on Windows OS platform
    /// </summary>
    /// <param name="provider">Object on which is this extension being invoked</param>
    /// <returns>True when Windows platform</returns>
    public static bool IsWindows(this IAppEnvironmentInformationProvider provider)
    {
        return provider.Platform == OSPlatform.Windows;
    }

    /// <summary>
    /// Is based on MacOS X platform
    /// </summary>
    /// <param name="provider">Object on which is this extension being invoked</param>
    /// <returns>True when MacOS X</returns>
    public static bool IsOSX(this IAppEnvironmentInformationProvider provider)
    {
        return provider.Platform == OSPlatform.OSX;
    }

    /// <summary>
    /// Is based on linux OS platform
    /// </summary>
    /// <param name="provider">Object on which is this extension being invoked</param>
    /// <returns>True when Linux platform</returns>
    public static bool IsLinux(this IAppEnvironmentInformationProvider provider)
    {
        return provider.Platform == OSPlatform.Linux;
    }

    /// <summary>
    /// Is platform known?
    /// </summary>
    /// <param name="provider">Object on which is this extension being invoked</param>
    /// <returns>True when platform was detected by framework</returns>
    public static bool IsNotUnknown(this IAppEnvironmentInformationProvider provider)
    {
        // Unknown is the constructor's fallback when none of the three platform checks matched.
        return provider.Platform != OSPlatform.Unknown;
    }
}
