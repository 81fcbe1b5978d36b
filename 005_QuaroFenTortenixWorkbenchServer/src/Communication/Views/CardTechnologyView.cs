/*
 * Describes a detected card by description, ATR, CSN and raw PACS text, with a flag for whether
 * PACS data is present.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class CardTechnologyView : BaseView
	{
		#region Public Properties

		public string Description { get; set; }

		public string Atr { get; set; }

		public string Csn { get; set; }

		public string RawPacs { get; set; }

		public bool IsPacsAvailable { get; set; }

		#endregion
	}
}
