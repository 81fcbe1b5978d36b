/*
 * Contactless reader settings for sleep mode, namely polling frequency and card detection, plus an
 * EMD suppression switch and the inherited error state.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CommonAviatorContactlessReaderSettingsView : BaseView
	{
		#region Public Properties

		public PollingFrequency SleepModePollingFrequency { get; set; }

		public bool SleepModeCardDetectionEnable { get; set; }

		public bool EmdSupressionEnable { get; set; }

		#endregion
	}
}
