/*
 * Reads and writes the ICLASS15693 enable flag as one byte. The factory uses this provider for
 * both of its methods for this feature.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class ICLASS15693EnableFeatureProvider : BaseFeatureProvider<bool>
	{
		public ICLASS15693EnableFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override bool GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateiClass15693EnableGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			// Any nonzero first byte is true, matching the 1 or 0 written by SetFeature. An empty
			// reply makes First throw.
			return response.GetValue().First() > 0;
		}

		public override void SetFeature(bool enable)
		{
			var request = ReaderApi.RequestsFactory.CreateiClass15693EnableSetRequest(new[] { (byte)(enable ? 1 : 0) });

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();
		}
	}
}
