/*
 * Keyboard wedge view model that can also report and toggle whether its EEM interface is enabled.
 */
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;

public interface IApolloKeyboardWedgeViewModel : IKeyboardWedgeViewModel
{
    bool IsEemInterfaceEnabled();

    void SwitchEemInterface(bool enabled);
}
