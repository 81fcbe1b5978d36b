/*
 * Lists current keyboard wedge view models and raises an event, carrying the affected view model,
 * when one is added or removed.
 */
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using System;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;

public interface IKeyboardWedgeService
{
    IEnumerable<IKeyboardWedgeViewModel> GetKeyboardWedges();
    event EventHandler<IKeyboardWedgeViewModel> KeyboardWedgeAdded;
    event EventHandler<IKeyboardWedgeViewModel> KeyboardWedgeRemoved;
}
