/*
 * Writes a log section that lists installed drivers with their versions. The drivers come from the
 * system information provider that the factory hands out at construction. Write prints the base
 * banner first, then one collection with one element per driver.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders
{
    using System;
    using System.Linq;
    using SystemLogWriters;
    using SystemInformationProviders;

    internal class DriverInformationLogProvider : BaseSystemLogProvider
    {
        private readonly ISystemInformationProvider _systemInformationProvider;

        public DriverInformationLogProvider(ISystemInformationProvidersFactory systemInformationProvidersFactory)
        {
            if (systemInformationProvidersFactory == null)
            {
                throw new ArgumentNullException(nameof(systemInformationProvidersFactory));
            }
            // The provider is fetched once here and reused on every Write.
            _systemInformationProvider = systemInformationProvidersFactory.GetSystemInformationProvider();
        }

        public override string Name => "DRIVERS INFORMATION";

        public override void Write(ISystemLogWriter systemLogWritter)
        {
            base.Write(systemLogWritter);
            // Select is lazy, so GetInstalledDrivers runs only when the writer enumerates
            // Elements. The text writer prints 'Data not applicable.' when the sequence is empty.
            systemLogWritter.WriteCollection(new SystemLogCollection
            {
                Name = "Installed CCID drivers",
                Elements = _systemInformationProvider.GetInstalledDrivers().Select(driver =>
                    new SystemLogElement
                    {
                        Name = driver.Name,
                        Properties = new[]
                        {
                            new SystemLogNamedValue {Name = "Version", Value = driver.Version}
                        }
                    })
            });
        }
    }
}
