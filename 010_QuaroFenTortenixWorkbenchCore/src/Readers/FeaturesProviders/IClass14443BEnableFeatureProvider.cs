/*
 * Writes and reads the IClass14443B enable flag as one byte.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class IClass14443BEnableFeatureProvider : BaseFeatureProvider<bool>
	{
		public IClass14443BEnableFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override void SetFeature(bool value)
		{
			// True is sent as 0xFF, not 1. The getter below accepts any nonzero byte, so the value
			// reads back as written.
			var request = ReaderApi.RequestsFactory.CreateiClass14443BEnableSetRequest(new byte[] { value ? (byte)0xFF : (byte)0x00 });

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();
		}

		public override bool GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateiClass14443BEnableGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			// This reads byte 0 directly by index, so an empty reply throws.
			return response.GetValue()[0] > 0;
		}
	}
}
