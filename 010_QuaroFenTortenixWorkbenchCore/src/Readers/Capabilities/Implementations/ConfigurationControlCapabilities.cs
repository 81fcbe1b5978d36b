/*
 * Issues control commands to a reader: apply settings, reboot and restore factory defaults. Each
 * command is a parameterless SetFeature call on a non-generic feature provider. The reboot and
 * restore providers are built once in the constructor. The apply-settings provider is built fresh
 * on every ApplySettings call, which is why the factory and reader API are kept as fields.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ConfigurationControlCapabilities : IConfigurationControlCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvidersFactory _featureProvidersFactory;
        private readonly IFeatureProvider _restoreFactoryDefaultsFeatureProvider;
        private readonly IFeatureProvider _rebootDeviceFeatureProvider;

        public ConfigurationControlCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));

            _readerApi = readerApi;
            _featureProvidersFactory = featureProvidersFactory;
            _restoreFactoryDefaultsFeatureProvider = featureProvidersFactory.CreateRestoreFactoryDefaultsFeatureProvider(_readerApi);
            _rebootDeviceFeatureProvider = featureProvidersFactory.CreateRebootDeviceFeatureProvider(_readerApi);
        }

        #region IConfigurationControlCapabilities 

        /// <summary>
        /// reboot defaults to true, so a bare ApplySettings() uses the plain apply-settings
        /// provider, and passing false picks the no-reboot variant. Either way, a new provider is
        /// created for this call and is not kept afterwards.
        /// </summary>
        public void ApplySettings(bool reboot = true)
        {
            if (reboot)
            {
                var applySettingsFeatureProvider = _featureProvidersFactory.CreateApplySettingsFeatureProvider(_readerApi);
                applySettingsFeatureProvider.SetFeature();
            }
            else
            {
                var applySettingsFeatureProvider = _featureProvidersFactory.CreateApplySettingsNoRebootFeatureProvider(_readerApi);
                applySettingsFeatureProvider.SetFeature();
            }
        }

        public void RebootDevice() => _rebootDeviceFeatureProvider.SetFeature();

        public void RestoreFactoryDefaults() => _restoreFactoryDefaultsFeatureProvider.SetFeature();

        #endregion
    }
}
