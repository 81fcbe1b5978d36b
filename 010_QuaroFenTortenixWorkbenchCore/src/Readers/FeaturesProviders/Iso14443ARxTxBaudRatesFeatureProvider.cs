/*
 * Reads and writes the ISO 14443 A receive and transmit baud rates as one byte, cast to and from
 * Iso14443BaudRates, the same type the B variant uses.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class Iso14443ARxTxBaudRatesFeatureProvider : BaseFeatureProvider<Iso14443BaudRates>
	{
		public Iso14443ARxTxBaudRatesFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override Iso14443BaudRates GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateIso14443ARxTxBaudRatesGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			// Only the first reply byte counts. The enum cast accepts any value without checking
			// it, and an empty reply makes First throw.
			return (Iso14443BaudRates)response.GetValue().First();
		}

		public override void SetFeature(Iso14443BaudRates baudRates)
		{
			// BaudRates' conversion packs the Tx flags into the low nibble and the Rx flags into the
			// high one.
			var request = ReaderApi.RequestsFactory.CreateIso14443ARxTxBaudRatesSetRequest(new[] { (byte)baudRates });

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();
		}
	}
}
