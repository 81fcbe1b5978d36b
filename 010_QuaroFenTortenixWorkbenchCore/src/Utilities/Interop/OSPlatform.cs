namespace QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;

/// <summary>
/// Host operating system as detected by <see cref="AppEnvironmentInformationProvider"/>.
/// </summary>
public enum OSPlatform
{
    Unknown = 0,
    Windows = 1,
    Linux = 2,
    OSX = 3,
    MacOs = OSX
}
