using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.DependencyInjection;
using WorkbenchCore.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core
{
    /// <summary>
    /// Entry point implemented in DI-like patter to obtain an object for each service
    /// </summary>
    public static class Services
    {
        /// <summary>
        /// Provides service for reader discovery
        /// </summary>
        public static IReadersService ReadersService => Kernel.GetRequiredService<IReadersService>();

        /// <summary>
        /// Provides service for reader update actions
        /// </summary>
        public static IReaderUpdateService ReaderUpdateService => Kernel.GetRequiredService<IReaderUpdateService>();

        /// <summary>
        /// Provides access to diagnostic logging related features
        /// </summary>
        public static ILogService LogService => Kernel.GetRequiredService<ILogService>();

        /// <summary>
        /// Provides access to human interface device related features
        /// </summary>
        public static IHumanInterfaceDeviceService HumanInterfaceDeviceService => Kernel.GetRequiredService<IHumanInterfaceDeviceService>();

        /// <summary>
        /// Provides API to detect card technology type of known readers
        /// </summary>
        public static ICardTechnologyDetectionService CardTechnologyDetectionService => Kernel.GetRequiredService<ICardTechnologyDetectionService>();

        /// <summary>
        /// Provides API for secure password management
        /// </summary>
        public static ISecretsStore SecretsStore => Kernel.GetRequiredService<ISecretsStore>();

        /// <summary>
        /// A single kernel is shared by every service property, so all singleton bindings are
        /// process-wide.
        /// </summary>
        private static readonly IServiceProvider Kernel;

        static Services()
        {
            // The static constructor runs once before first use, so the kernel and its bindings
            // exist before any property is read.
            Kernel = BindAllInterfacesModule.Load();
        }

        /// <summary>
        /// Module used to DI to resolve
        /// </summary>
        private static class BindAllInterfacesModule
        {
            public static IServiceProvider Load()
            {
                // Every class in this assembly, including internal ones, is bound to all its
                // interfaces. Only the classes listed below are singletons; anything else resolved
                // through Services gets a new instance on each access, so for example two reads of
                // Services.SecretsStore share passwords only because of its singleton entry.
                Type[] singletons =
                {
                    typeof(Readers.ReaderServiceImplementation),
                    typeof(Readers.Update.ReaderUpdateService),
                    typeof(DiagnosticLogs.LogServiceImplementation),
                    typeof(Utilities.Interop.AppEnvironmentInformationProvider),
                    typeof(PhysicalAccess.Connectors.HumanInterfaceDevice.Tracker),
                    typeof(Readers.CardTechDetection.CardTechnologyDetectionService),
                    typeof(WorkbenchCore.Utilities.SecretsStore)
                };
                IServiceCollection services = new ServiceCollection();
                foreach (var type in typeof(Services).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && !t.IsDefined(typeof(CompilerGeneratedAttribute), false)))
                {
                    var lifetime = singletons.Contains(type) ? ServiceLifetime.Singleton : ServiceLifetime.Transient;
                    services.Add(new ServiceDescriptor(type, type, lifetime));
                    foreach (var contract in type.GetInterfaces())
                    {
                        services.Add(new ServiceDescriptor(contract, provider => provider.GetRequiredService(type), lifetime));
                    }
                }
                return services.BuildServiceProvider();
            }
        }
    }
}
