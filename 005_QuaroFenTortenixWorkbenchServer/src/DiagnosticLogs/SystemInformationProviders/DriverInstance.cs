namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders;

/// <summary>
/// An installed smart-card reader driver.
/// </summary>
public class DriverInstance
{
    public string Name { get; set; }
    public string Version { get; set; }
}
