using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Readers.CardTechDetection;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update;
using Ninject;
using Ninject.Extensions.Conventions;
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
        public static IReadersService ReadersService => Kernel.Get<IReadersService>();

        /// <summary>
        /// Provides service for reader update actions
        /// </summary>
        public static IReaderUpdateService ReaderUpdateService => Kernel.Get<IReaderUpdateService>();

        /// <summary>
        /// Provides access to diagnostic logging related features
        /// </summary>
        public static ILogService LogService => Kernel.Get<ILogService>();

        /// <summary>
        /// Provides access to human interface device related features
        /// </summary>
        public static IHumanInterfaceDeviceService HumanInterfaceDeviceService => Kernel.Get<IHumanInterfaceDeviceService>();

        /// <summary>
        /// Provides API to detect card technology type of known readers
        /// </summary>
        public static ICardTechnologyDetectionService CardTechnologyDetectionService => Kernel.Get<ICardTechnologyDetectionService>();

        /// <summary>
        /// Provides API for secure password management
        /// </summary>
        public static ISecretsStore SecretsStore => Kernel.Get<ISecretsStore>();

        /// <summary>
        /// A single kernel is shared by every service property, so all singleton bindings are
        /// process-wide.
        /// </summary>
        private static readonly IKernel Kernel;

        static Services()
        {
            // The static constructor runs once before first use, so the kernel and its bindings
            // exist before any property is read.
            Kernel = new StandardKernel(new BindAllInterfacesModule());
        }

        /// <summary>
        /// Module used to DI to resolve
        /// </summary>
        private class BindAllInterfacesModule : Ninject.Modules.NinjectModule
        {
            public override void Load()
            {
                // Every class in this assembly, including internal ones, is bound to all its
                // interfaces. Only the classes listed below are singletons; anything else resolved
                // through Services gets a new instance on each access, so for example two reads of
                // Services.SecretsStore share passwords only because of its singleton entry.
                Kernel.Bind(r => r
                    .FromThisAssembly()
                    .IncludingNonPublicTypes()
                    .SelectAllClasses()
                    .BindAllInterfaces()
                    .ConfigureFor<Readers.ReaderServiceImplementation>(x => x.InSingletonScope())
                    .ConfigureFor<Readers.Update.ReaderUpdateService>(x => x.InSingletonScope())
                    .ConfigureFor<DiagnosticLogs.LogServiceImplementation>(x => x.InSingletonScope())
                    .ConfigureFor<Utilities.Interop.AppEnvironmentInformationProvider>(x => x.InSingletonScope())
                    .ConfigureFor<PhysicalAccess.Connectors.HumanInterfaceDevice.Tracker>(x => x.InSingletonScope())
                    .ConfigureFor<Readers.CardTechDetection.CardTechnologyDetectionService>(x => x.InSingletonScope())
                    .ConfigureFor<WorkbenchCore.Utilities.SecretsStore>(x => x.InSingletonScope())
                );
            }
        }
    }
}
