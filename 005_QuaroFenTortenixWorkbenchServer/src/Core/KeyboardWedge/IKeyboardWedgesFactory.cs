/*
 * Internal factory that wraps a human interface device object into a keyboard wedge view model for
 * the rest of the server.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;

internal interface IKeyboardWedgesFactory
{
    IKeyboardWedgeViewModel CreateKeyboardWedgeViewModel(IDevice device);
}
