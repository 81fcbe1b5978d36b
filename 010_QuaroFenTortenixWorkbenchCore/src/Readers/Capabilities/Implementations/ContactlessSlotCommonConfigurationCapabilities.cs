/*
 * Groups three contactless slot settings: the sleep mode polling frequency, whether card detection
 * runs in sleep mode, and the EMD suppression flag. The constructor has the factory build one
 * provider per setting, all from the same reader API. Each get/set pair forwards only to its own
 * provider, so a call for one setting never reaches the others. Values pass through unchanged,
 * with no checks, conversion or caching in this class.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.Implementations
{
    internal class ContactlessSlotCommonConfigurationCapabilities : IContactlessSlotCommonConfigurationCapabilities, IReaderCapabilities
    {
        private readonly IReaderApi _readerApi;
        private readonly IFeatureProvider<PollingFrequency> _sleepModePollingFrequencyFeatureProvider;
        /// <summary>
        /// Two fields share the type IFeatureProvider&lt;bool&gt;, so the compiler would not catch
        /// a getter or setter wired to the wrong one. Each method pair must name its own field.
        /// </summary>
        private readonly IFeatureProvider<bool> _sleepModeCardDetectionEnableFeatureProvider;
        private readonly IFeatureProvider<bool> _emdSupressionEnableFeatureProvider;

        public ContactlessSlotCommonConfigurationCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            // The guard checks come before all three factory calls and every field assignment.
            Guard.ThrowIf.ArgumentIsNull(featureProvidersFactory, nameof(featureProvidersFactory));
            Guard.ThrowIf.ArgumentIsNull(readerApi, nameof(readerApi));
            _readerApi = readerApi;
            _sleepModePollingFrequencyFeatureProvider = featureProvidersFactory.CreateSleepModePollingFrequencyFeatureProvider(readerApi);
            _sleepModeCardDetectionEnableFeatureProvider = featureProvidersFactory.CreateSleepModeCardDetectionEnableFeatureProvider(readerApi);
            _emdSupressionEnableFeatureProvider = featureProvidersFactory.CreateEmdSupressionEnableFeatureProvider(readerApi);
        }

        public PollingFrequency GetSleepModePollingFrequency()
        {
            return _sleepModePollingFrequencyFeatureProvider.GetFeature();
        }

        public void SetSleepModePollingFrequency(PollingFrequency value)
        {
            _sleepModePollingFrequencyFeatureProvider.SetFeature(value);
        }

        public bool GetSleepModeCardDetectionEnable()
        {
            return _sleepModeCardDetectionEnableFeatureProvider.GetFeature();
        }

        public void SetSleepModeCardDetectionEnable(bool value)
        {
            _sleepModeCardDetectionEnableFeatureProvider.SetFeature(value);
        }

        public bool GetEmdSupressionEnable()
        {
            return _emdSupressionEnableFeatureProvider.GetFeature();
        }

        public void SetEmdSupressionEnable(bool value)
        {
            _emdSupressionEnableFeatureProvider.SetFeature(value);
        }
    }
}
