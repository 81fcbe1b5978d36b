/*
 * Contact Aviator reader view model adding read-write OperatingMode and VoltageSequence settings.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface ICommonAviatorContactReaderViewModel : ICommonAviatorReaderViewModel, IReaderViewModel
{
    OperatingMode OperatingMode { get; set; }
    VoltageSequence VoltageSequence { get; set; }
}
