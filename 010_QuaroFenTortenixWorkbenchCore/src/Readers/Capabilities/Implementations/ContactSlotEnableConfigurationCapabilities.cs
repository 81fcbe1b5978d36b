/*
 * Wraps one boolean reader setting, the contact slot enable flag, behind a getter and setter. The
 * constructor gets one provider for it from the factory using the given reader API. Both methods
 * forward straight to that provider and return or pass the value unchanged.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ContactSlotEnableConfigurationCapabilities : IContactSlotEnableConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<bool> _contactSlotEnableFeatureProvider;

        public ContactSlotEnableConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            // Created once here, so every get and set on this instance goes through the same
            // provider.
            _contactSlotEnableFeatureProvider = featureProvidersFactory.CreateContactSlotEnableFeatureProvider(readerApi);
        }

        public bool GetContactSlotEnable()
        {
            return _contactSlotEnableFeatureProvider.GetFeature();
        }

        public void SetContactSlotEnable(bool value)
        {
            _contactSlotEnableFeatureProvider.SetFeature(value);
        }
    }
}
