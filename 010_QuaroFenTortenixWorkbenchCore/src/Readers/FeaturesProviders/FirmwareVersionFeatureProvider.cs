/*
 * Fetches the firmware version and formats its first four bytes as dotted uppercase hex. The
 * layout depends on the concrete reader API type.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders
{
	internal class FirmwareVersionFeatureProvider : BaseFeatureProvider<string>
	{
		public FirmwareVersionFeatureProvider(IReaderApi readerApi)
			: base(readerApi)
		{
		}

		public override string GetFeature()
		{
			var request = ReaderApi.RequestsFactory.CreateFirmwareVersionGetRequest();

			ReaderApi.SendRequest(request);

			var response = request.CheckAndDecodeResponse();

			var data = response.GetValue();

			return GetFormatedData(data);
		}

		private string GetFormatedData(IEnumerable<byte> data)
		{
			// The Apollo format joins the last two bytes. For example, {01,02,03,04} becomes
			// "01-02-03-04". Removing the final hyphen and turning the rest into dots gives
			// "01.02.0304". With fewer than two bytes there is no hyphen, and Remove throws.
			if (ReaderApi is ApolloReaderApi)
			{
				var firmware = BitConverter.ToString(data.Take(4).ToArray());
				var lastHyphenPosition = firmware.LastIndexOf('-');
				return firmware.Remove(lastHyphenPosition, 1).Replace('-', '.');
			}
			else if (ReaderApi is AviatorReaderApi)
			{
				return BitConverter.ToString(data.Take(4).ToArray()).Replace('-', '.');
			}
			else
			{
				throw new NotSupportedException("Firware version request not supported.");
			}
		}
	}
}
