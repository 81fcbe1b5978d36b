using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for applying settings on Apollo2 reader without reboot.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider" />
    internal class ApplySettingsNoRebootFeatureProvider : BaseFeatureProvider
    {
        public ApplySettingsNoRebootFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        /// <summary>
        /// Sends the apply-without-reset request; error code 31 is still ignored, so both apply
        /// paths behave the same when the connection drops.
        /// </summary>
        public override void SetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateApplySettingsWithoutResetRequest();
            try
            {
                ReaderApi.SendRequest(request);
                request.CheckAndDecodeResponse();
            }
            catch (PcScException exception) when (exception.ErrorCode == 31)
            {
                // ignored, the card is reset so this exception is expected
            }
        }
    }
}
