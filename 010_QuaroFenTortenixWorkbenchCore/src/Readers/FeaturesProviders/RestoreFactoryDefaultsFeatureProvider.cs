/*
 * Sends a restore-factory-defaults request to the reader. Like the reboot provider, it treats a
 * PcScException with error code 31 during the exchange as completion.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class RestoreFactoryDefaultsFeatureProvider : BaseFeatureProvider
    {
        public RestoreFactoryDefaultsFeatureProvider(IReaderApi readerApi) :base(readerApi){}

        public override void SetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateRestoreFactoryDefaultsRequest();
            // Both the send and the reply check are guarded. The filter lets every PcScException
            // whose code is not 31, and every other exception type, propagate.
            try
            {
                ReaderApi.SendRequest(request);
                request.CheckAndDecodeResponse();
            }
            catch (PcScException pcScExc) when (pcScExc.ErrorCode == 31)
            {
                // Exception expected - device restarts before issuing a reply
            }
        }
    }
}
