/*
 * Chooses the tracking strategy for the running operating system. Linux gets
 * LinuxHidTrackingStrategy and any other recognised system gets the default TrackingStrategy, both
 * built with the same device factory. An unknown system throws PlatformNotSupportedException that
 * quotes the environment description.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using HidSharp;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    internal class TrackingStrategyFactory : IFactory<ITrackingStrategy>
    {
        private readonly IAppEnvironmentInformationProvider _appEnvironmentInformationProvider;
        private readonly IParametrizedFactory<HidDevice, IDevice> _deviceFactory;

        public TrackingStrategyFactory(IAppEnvironmentInformationProvider appEnvironmentInformationProvider,
                                       IParametrizedFactory<HidDevice, IDevice> deviceFactory)
        {
            _appEnvironmentInformationProvider = appEnvironmentInformationProvider ?? throw new ArgumentNullException(nameof(appEnvironmentInformationProvider));
            _deviceFactory = deviceFactory ?? throw new ArgumentNullException(nameof(deviceFactory));
        }

        public ITrackingStrategy Create()
        {
            // Linux is tested first, so it is chosen before the general recognised-system check is
            // reached.
            if (_appEnvironmentInformationProvider.IsLinux())
            {
                return new LinuxHidTrackingStrategy(_deviceFactory);
            }

            if (_appEnvironmentInformationProvider.IsNotUnknown())
            {
                return new TrackingStrategy(_deviceFactory);
            }

            throw new PlatformNotSupportedException("Unknown operating system: " + _appEnvironmentInformationProvider.Description);
        }
    }
}
