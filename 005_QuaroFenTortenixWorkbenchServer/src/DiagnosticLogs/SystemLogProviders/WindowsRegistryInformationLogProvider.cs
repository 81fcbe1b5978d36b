namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders
{
    using SystemLogWriters;

    /// <summary>
    /// Writes the registry key that holds the reader driver settings (registered on Windows only).
    /// </summary>
    internal class WindowsRegistryInformationLogProvider : BaseSystemLogProvider
    {
        private const string DriverSettingsKeyPath = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\TORTENIX";

        public override string Name => "REGISTRY INFORMATION";

        public override void Write(ISystemLogWriter systemLogWritter)
        {
            base.Write(systemLogWritter);
            systemLogWritter.WriteRegistryKey(DriverSettingsKeyPath);
        }
    }
}
