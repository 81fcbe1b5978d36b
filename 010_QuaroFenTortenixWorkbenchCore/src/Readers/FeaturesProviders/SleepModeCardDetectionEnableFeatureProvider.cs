/*
 * Reads and writes whether card detection is enabled in sleep mode. The value is a bool carried as
 * one byte, and every exchange is checked with CheckAndDecodeResponse.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SleepModeCardDetectionEnableFeatureProvider : BaseFeatureProvider<bool>
    {
        public SleepModeCardDetectionEnableFeatureProvider(IReaderApi readerApi) : base(readerApi) { }

        public override bool GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateSleepModeCardDetectionEnableGetRequest();
            ReaderApi.SendRequest(request);
            // Any nonzero first byte means enabled. An empty reply throws
            // InvalidOperationException from First.
            return request.CheckAndDecodeResponse().GetValue().First() > 0;
        }

        public override void SetFeature(bool value)
        {
            // True is sent as 1 and false as 0, the same encoding the Mifare switches use.
            var featureValue = value ? (byte)01 : (byte)00;
            var request = ReaderApi.RequestsFactory.CreateSleepModeCardDetectionEnableSetRequest(new[] { featureValue });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
