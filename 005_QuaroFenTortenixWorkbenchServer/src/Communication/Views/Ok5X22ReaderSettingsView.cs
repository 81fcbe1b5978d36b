/*
 * Contact reader settings plus a single flag that turns the contact slot on or off.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class Ok5X22ReaderSettingsView : CommonAviatorContactReaderSettingsView
	{
		#region Public Properties

		public bool IsContactSlotEnabled { get; set; }

		#endregion
	}
}
