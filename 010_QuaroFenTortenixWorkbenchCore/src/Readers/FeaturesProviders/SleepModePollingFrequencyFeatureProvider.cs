/*
 * Reads and writes the sleep-mode polling frequency as a one-byte PollingFrequency value. The
 * getter passes the raw byte through ThrowIf.EnumIsNotDefined before it casts and returns it.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class SleepModePollingFrequencyFeatureProvider : BaseFeatureProvider<PollingFrequency>
    {
        public SleepModePollingFrequencyFeatureProvider(IReaderApi readerApi) : base(readerApi){}

        public override PollingFrequency GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateSleepModePollingFrequencyGetRequest();
            ReaderApi.SendRequest(request);
            byte pollingFrequencyRaw = request.CheckAndDecodeResponse().GetValue().First();
            // The check is reported under the name "pollingFreq". An empty reply has already
            // thrown InvalidOperationException from First before this line.
            ThrowIf.EnumIsNotDefined((PollingFrequency)pollingFrequencyRaw, "pollingFreq");
            return (PollingFrequency)pollingFrequencyRaw;
        }

        public override void SetFeature(PollingFrequency value)
        {
            // Unlike the getter, the setter casts and sends the value without the ThrowIf check.
            // Only the enum's low byte is transmitted.
            var request = ReaderApi.RequestsFactory.CreateSleepModePollingFrequencySetRequest(new[] { (byte)value });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
