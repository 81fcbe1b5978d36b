/*
 * Contact reader settings: an operating mode and a nested voltage sequence view, on top of the
 * inherited error state.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CommonAviatorContactReaderSettingsView : BaseView
	{
		#region Public Properties

		public OperatingMode OperatingMode { get; set; }

		public VoltageSequenceView VoltageSequenceView { get; set; }

		#endregion

	}
}
