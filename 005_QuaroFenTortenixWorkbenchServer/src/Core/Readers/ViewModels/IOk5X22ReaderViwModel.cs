/*
 * Contact reader view model adding a read-write contact slot flag.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface IOk5X22ReaderViwModel : ICommonAviatorContactReaderViewModel
{
    bool IsContactSlotEnabled { get; set; }
}
