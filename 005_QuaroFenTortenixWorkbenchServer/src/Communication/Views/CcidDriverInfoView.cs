/*
 * Name and version string of the CCID driver, plus inherited error state.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CcidDriverInfoView : BaseView
	{
		#region Public Properties

		public string Version { get; set; }

		public string Name { get; set; }

		#endregion
	}
}
