namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders
{
    using System;
    using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;

    /// <summary>
    /// Linux and macOS get the provider that reads the PC/SC driver bundles of their driver folder.
    /// </summary>
    public class SystemInformationProvidersFactory : ISystemInformationProvidersFactory
    {
        /// <summary>
        /// Each folder is passed to the provider, which treats every subfolder as a driver bundle.
        /// </summary>
        private const string LinuxDriversDirectory = "/usr/lib/pcsc/drivers";
        private const string MacOsDriversDirectory = "/usr/local/libexec/SmartCardServices/drivers";

        private readonly IAppEnvironmentInformationProvider _appEnvironment;

        public SystemInformationProvidersFactory(IAppEnvironmentInformationProvider appEnvironment)
        {
            _appEnvironment = appEnvironment ?? throw new ArgumentNullException(nameof(appEnvironment));
        }

        public ISystemInformationProvider GetSystemInformationProvider()
        {
            // Only Linux and macOS are handled; Windows and every other platform throw.
            switch (_appEnvironment.Platform)
            {
                case OSPlatform.Linux:
                    return new UnixSystemInformationProvider(_appEnvironment, LinuxDriversDirectory);
                case OSPlatform.OSX:
                    return new UnixSystemInformationProvider(_appEnvironment, MacOsDriversDirectory);
                default:
                    throw new PlatformNotSupportedException();
            }
        }
    }
}
