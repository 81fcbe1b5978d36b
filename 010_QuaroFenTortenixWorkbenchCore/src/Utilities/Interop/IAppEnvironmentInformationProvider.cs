namespace QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;

/// <summary>
/// Provides detailed information about host OS platform
/// </summary>
public interface IAppEnvironmentInformationProvider
{
    OSPlatform Platform { get; }

    string Description { get; }

    bool HasAdminPrivileges();

    string GetCurrentDirectoryPath();
}
