/*
 * Struct of driver settings in which every member can be null, so a caller can fill in only some
 * of them.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Communication.Views
{
	public struct CcidDriverSettings
	{
		public OperatingMode? OperatingMode { get; set; }

		public ExchangeLevel? ExchangeLevel { get; set; }

		public VoltageSequenceView VoltageSequence { get; set; }

		public int? StopTrackingTime { get; set; }
	}
}
