/*
 * Pairs a user and a default card description string with the inherited error code and message.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CardDescriptionView : BaseView
	{
		#region Public Properties

		public string UserCardDescription { get; set; }

		public string DefaultCardDescription { get; set; }

		#endregion
	}
}
