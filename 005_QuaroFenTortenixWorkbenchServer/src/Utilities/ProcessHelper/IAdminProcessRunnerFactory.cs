using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using WorkbenchCore.Utilities;

namespace QuaroFen.Tortenix.Workbench.Server.Utilities.ProcessHelper
{
    /// <summary>
    /// Allows to create an IAdminProcessRunner to run a process with admin rights
    /// </summary>
    interface IAdminProcessRunnerFactory
    {
        /// <summary>
        /// Creates an instance of IAdminProcessRunner. Since it is an interface you need to use a factory approach for a cumbersome dependency injection.
        /// </summary>
        /// <returns>An instance of IAdminProcessRunner or an OS specific implementation</returns>
        IAdminProcessRunner CreateAdminProcessRunner();
    }

    /// <summary>
    /// Picks a runner from the reported platform; all runners share this factory's logger, so their
    /// entries appear under the factory's category.
    /// </summary>
    class AdminProcessRunnerFactory : IAdminProcessRunnerFactory
    {
        private readonly IAppEnvironmentInformationProvider _appEnvironmentInformationProvider;
        private readonly ILogger _logger;

        public AdminProcessRunnerFactory(IAppEnvironmentInformationProvider appEnvironmentInformationProvider, ILogger<AdminProcessRunnerFactory> logger)
        {
            _appEnvironmentInformationProvider = appEnvironmentInformationProvider ?? throw new System.ArgumentNullException(nameof(appEnvironmentInformationProvider));
            _logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc />
        public IAdminProcessRunner CreateAdminProcessRunner()
        {
            // Any other platform value throws PlatformNotSupportedException rather than returning
            // null.
            switch (_appEnvironmentInformationProvider.Platform)
            {
                case QuaroFen.Tortenix.Workbench.Core.Utilities.Interop.OSPlatform.Windows:
                    return new WindowsAdminProcessRunner(_logger);
                case QuaroFen.Tortenix.Workbench.Core.Utilities.Interop.OSPlatform.Linux:
                    return new LinuxAdminProcessRunner(_logger);
                case QuaroFen.Tortenix.Workbench.Core.Utilities.Interop.OSPlatform.MacOs:
                     // The macOS runner is created, but its ExecuteProcess always throws
                     // PlatformNotSupportedException.
                     return new MacOsAdminProcessRunner(_logger);
                default:
                    throw new System.PlatformNotSupportedException();
            };
        }
    }
}
