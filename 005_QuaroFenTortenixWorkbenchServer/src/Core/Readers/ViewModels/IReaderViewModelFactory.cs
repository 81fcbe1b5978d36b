/*
 * Creates the reader view model that wraps a given reader model.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface IReaderViewModelFactory
{
    IReaderViewModel CreateReaderViewModel(IReaderModel readerModel);
}
