/*
 * Fetches card data with one request and returns the decoded reply unchanged; setting is not
 * overridden, so SetFeature throws NotSupportedException from the base class.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    ///   Feature provider for reading a card's UID.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{System.Byte[]}" />
    internal class CardDataFeatureProvider : BaseFeatureProvider<byte[]>
    {
        public CardDataFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override byte[] GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateGetCardDataRequest();
            ReaderApi.SendRequest(request);
            // No length or content check is made here, so callers get exactly the bytes the
            // decoded response holds.
            return request.CheckAndDecodeResponse().GetValue();
        }
    }
}
