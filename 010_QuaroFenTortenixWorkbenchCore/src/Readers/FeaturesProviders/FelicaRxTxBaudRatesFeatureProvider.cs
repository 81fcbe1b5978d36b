/*
 * Reads and writes the Felica receive and transmit baud rates as one byte, cast to and from
 * FelicaBaudRates.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class FelicaRxTxBaudRatesFeatureProvider : BaseFeatureProvider<FelicaBaudRates>
	{
		public FelicaRxTxBaudRatesFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override FelicaBaudRates GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateFelicaRxTxBaudRatesGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			// Only the first reply byte is used. The enum cast does not validate, so a byte with
			// no named member passes through unchanged. An empty reply makes First throw.
			return (FelicaBaudRates)response.GetValue().First();
		}

		public override void SetFeature(FelicaBaudRates baudRates)
		{
			// BaudRates' conversion packs the Tx flags into the low nibble and the Rx flags into the
			// high one.
			var request = ReaderApi.RequestsFactory.CreateFelicaRxTxBaudRatesSetRequest(new[] { (byte)baudRates });

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();
		}
	}
}
