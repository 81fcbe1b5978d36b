/*
 * Contact reader settings plus an exchange level, which is not nullable here, unlike in
 * CcidDriverSettings.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class OkXX21ReaderSettingsView : CommonAviatorContactReaderSettingsView
	{
		#region Public Properties

		public ExchangeLevel ExchangeLevel { get; set; }

		#endregion
	}
}
