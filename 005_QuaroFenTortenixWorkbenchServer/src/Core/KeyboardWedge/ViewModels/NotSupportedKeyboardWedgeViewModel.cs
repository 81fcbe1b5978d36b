/*
 * View model for devices the factory does not recognise, identified by the type name "UnknownKbw".
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;

using BaseClasses;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;

internal class NotSupportedKeyboardWedgeViewModel : CommonKeyboardWedgeViewModel
{
    public override string Type => "UnknownKbw";

    public NotSupportedKeyboardWedgeViewModel(IDevice device)
        : base(device)
    {
    }
}
