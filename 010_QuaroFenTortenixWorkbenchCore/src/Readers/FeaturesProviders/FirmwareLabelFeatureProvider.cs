/*
 * Fetches the firmware label from the reader and returns it as text.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class FirmwareLabelFeatureProvider : BaseFeatureProvider<string>
	{
		public FirmwareLabelFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override string GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateFirmwareLabelGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			// The whole reply is decoded as UTF-8, and the result is then passed through
			// RemoveEofChars before it is returned.
			return Encoding.UTF8.GetString(response.GetValue()).RemoveEofChars();
		}
	}
}
