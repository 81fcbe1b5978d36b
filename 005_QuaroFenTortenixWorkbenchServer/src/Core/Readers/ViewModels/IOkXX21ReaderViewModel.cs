/*
 * Contact reader view model adding ExchangeLevel, written by OkXX21ReaderController.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface IOkXX21ReaderViewModel : ICommonAviatorContactReaderViewModel
{
    ExchangeLevel ExchangeLevel { get; set; }
}
