/*
 * Extends the common Apollo reader view model with a Bluetooth LE version string. The string is
 * read through the reader model's BLE capability on first access and then kept.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;


namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
	public abstract class CommonApolloBleReaderVewModel : CommonApolloReaderVewModel, ICommonApolloBleReaderVewModel
	{
		#region ICommonApolloBleReaderVewModel

		private string _bleVersion;
		/// <summary>
		/// A null result is not stored, so each later read queries the reader again. That happens
		/// when the capability is missing or the version comes back null.
		/// </summary>
		public string BLEVersion => _bleVersion ?? (_bleVersion = GetBLEVersion());

		#endregion

		#region c-tor

		protected CommonApolloBleReaderVewModel(IReaderModel readerModel) : base(readerModel)
		{
		}

		#endregion

		#region Private

		private string GetBLEVersion()
		{
			return ReaderModel.GetCapabilities<IBleCapabilities>()?.GetBleVersion();
		}

		#endregion
	}
}
