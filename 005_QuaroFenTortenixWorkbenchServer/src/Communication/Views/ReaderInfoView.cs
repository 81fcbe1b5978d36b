/*
 * Identifies one reader by id, serial number, type and name, all held as strings; ReadersListView
 * collects these.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class ReaderInfoView : BaseView
	{
		#region Public Properties

		public string Id { get; set; }

		public string SerialNumber { get; set; }

		public string Type { get; set; }

		public string Name { get; set; }

		#endregion
	}
}
