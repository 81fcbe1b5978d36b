/*
 * Error code and message that derived views carry alongside their own data.
 */
using System.Text.Json;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public class BaseView
	{
		public ErrorCode ErrorCode { get; set; }

		public string ErrorMessage { get; set; }
	}
}
