/*
 * Contactless Aviator reader view model adding sleep-mode card detection and EMD suppression
 * switches and a sleep-mode polling frequency.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface ICommonAviatorContactlessReaderViewModel : ICommonAviatorReaderViewModel, IReaderViewModel
{
    bool IsSleepModeCardDetectionEnable { get; set; }
    bool IsEmdSupressionEnable { get; set; }
    PollingFrequency SleepModePollingFrequency { get; set; }
}
