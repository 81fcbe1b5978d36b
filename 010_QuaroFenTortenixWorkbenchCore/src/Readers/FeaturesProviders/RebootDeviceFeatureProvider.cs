/*
 * Sends a reboot request to the reader. A PcScException with error code 31 during the exchange is
 * treated as completion rather than failure.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    class RebootDeviceFeatureProvider : BaseFeatureProvider
    {
        public RebootDeviceFeatureProvider(IReaderApi readerApi) :base(readerApi) {}

        public override void SetFeature()
        {
            IRequest request = ReaderApi.RequestsFactory.CreateRebootReaderRequest();
            // Both the send and the reply check sit inside the try. Only error code 31 is ignored;
            // any other PcScException, or any other exception type, still reaches the caller.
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
