/*
 * Fetches the hardware version and formats it according to the concrete reader API type. Any other
 * type throws NotSupportedException, but only after the request has already been sent.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class HardwareVersionFeatureProvider : BaseFeatureProvider<string>
	{
		public HardwareVersionFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override string GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateHardwareVersionGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			var data = response.GetValue();

			return GetFormatedData(data);
		}

		private string GetFormatedData(IEnumerable<byte> data)
		{
			if (ReaderApi is ApolloReaderApi)
			{
				// The Apollo format uses only the first byte, as two hex digits; for example, 0x0A
				// gives "0A". An empty reply gives an empty string.
				return BitConverter.ToString(data.Take(1).ToArray());
			}
			else if (ReaderApi is AviatorReaderApi)
			{
				return Encoding.ASCII.GetString(data.ToArray()).RemoveEofChars();
			}
			else
			{
				throw new NotSupportedException("Hardware version request not supported.");
			}
		}
	}
}
