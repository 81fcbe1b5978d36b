/*
 * Reads and writes the exchange level as a single byte, guarding it with ThrowIf.EnumIsNotDefined
 * on both paths: after reading and before returning, and on a set before any request is built.
 */
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
    /// <summary>
    /// Feature provider for setting and reading exchange level.
    /// </summary>
    /// <seealso cref="QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders.BaseFeatureProvider{QuaroFen.Tortenix.Workbench.Core.Readers.Data.ExchangeLevel}" />
    internal class ExchangeLevelFeatureProvider : BaseFeatureProvider<ExchangeLevel>
    {
        public ExchangeLevelFeatureProvider(IReaderApi readerApi)
            : base(readerApi)
        {
        }

        public override ExchangeLevel GetFeature()
        {
            var request = ReaderApi.RequestsFactory.CreateExchangeLevelGetRequest();
            ReaderApi.SendRequest(request);
            var data = request.CheckAndDecodeResponse().GetValue();

            // Only the first reply byte is used; an empty reply makes First() throw
            // InvalidOperationException.
            var exchangeLevelValue = data.First();
            // The guard sees the cast value before it is returned, so a reply byte the guard
            // rejects never leaves this method as an ExchangeLevel.
            ThrowIf.EnumIsNotDefined((ExchangeLevel) exchangeLevelValue, "exchangeLevelValue");
            return (ExchangeLevel) exchangeLevelValue;
        }

        public override void SetFeature(ExchangeLevel value)
        {
            // Runs before the request is created, so a value the guard rejects sends nothing to
            // the reader.
            ThrowIf.EnumIsNotDefined(value, "value");
            // The enum is cast to a byte and sent as a one-byte payload, mirroring how GetFeature
            // reads it back from the first reply byte.
            var request = ReaderApi.RequestsFactory.CreateExchangeLevelSetRequest(new[] { (byte)value });
            ReaderApi.SendRequest(request);
            request.CheckAndDecodeResponse();
        }
    }
}
