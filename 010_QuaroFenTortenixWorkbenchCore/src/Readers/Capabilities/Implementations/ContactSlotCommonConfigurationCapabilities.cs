/*
 * Exposes two reader settings, operating mode and voltage sequence, as get/set pairs on one
 * capability object. The constructor asks the factory for one feature provider per setting, each
 * bound to the same reader API. Every later call is forwarded unchanged to its provider, with no
 * validation or caching in this class. The providers are built once and kept for the object's
 * lifetime, so the getter and setter of a setting always share one provider.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ContactSlotCommonConfigurationCapabilities : IContactSlotCommonConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<OperatingMode> _operatingModeFeatureProvider;
        private readonly IFeatureProvider<VoltageSequence> _voltageSequenceFeatureProvider;

        public ContactSlotCommonConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            // The guard checks run before the factory is touched and before any field is assigned.
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            _operatingModeFeatureProvider = featureProvidersFactory.CreateOperatingModeFeatureProvider(_readerApi);
            _voltageSequenceFeatureProvider = featureProvidersFactory.CreateVoltageSequenceFeatureProvider(_readerApi);
        }

        public OperatingMode GetOperatingMode()
        {
            return _operatingModeFeatureProvider.GetFeature();
        }

        public void SetOperatingMode(OperatingMode mode)
        {
            _operatingModeFeatureProvider.SetFeature(mode);
        }
        public VoltageSequence GetVoltageSequence()
        {
            return _voltageSequenceFeatureProvider.GetFeature();
        }

        public void SetVoltageSequence(VoltageSequence sequence)
        {
            _voltageSequenceFeatureProvider.SetFeature(sequence);
        }
    }
}
