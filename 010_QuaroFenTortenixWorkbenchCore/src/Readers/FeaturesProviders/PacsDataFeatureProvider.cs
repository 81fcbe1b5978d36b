/*
 * Fetches PACS data from the reader and returns the decoded reply bytes as they are, with no
 * parsing or trimming. This class does not override SetFeature.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class PacsDataFeatureProvider : BaseFeatureProvider<byte[]>
	{
		public PacsDataFeatureProvider(IReaderApi readerApi) : base(readerApi)
		{
		}

		public override byte[] GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateGetPacsDataRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			return response.GetValue();
		}
	}
}
