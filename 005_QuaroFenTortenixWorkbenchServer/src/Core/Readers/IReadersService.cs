/*
 * Lookup of connected readers and keyboard wedges, either as whole collections or a single view
 * model by its id string.
 */
using System.Collections.Generic;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers;

public interface IReadersService
{
    IEnumerable<IReaderViewModel> Readers { get; }
    IReaderViewModel GetReaderViewModel(string id);
    IEnumerable<IKeyboardWedgeViewModel> KeyboardWedges { get; }
    IKeyboardWedgeViewModel GetKeyboardWedgeViewModel(string id);
}
