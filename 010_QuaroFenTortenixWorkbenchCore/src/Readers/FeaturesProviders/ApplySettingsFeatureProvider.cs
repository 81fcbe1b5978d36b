using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for applying settings on Apollo2 reader with reboot.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider" />
    internal class ApplySettingsFeatureProvider : BaseFeatureProvider
    {
        public ApplySettingsFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        /// <summary>
        /// Sends the apply request and ends once the reader accepts it or the reset error comes
        /// back.
        /// </summary>
        public override void SetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateApplySettingsRequest();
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
