/*
 * View model without EEM support, used by the factory for vendor 0x076b with product 0x5027.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;

using BaseClasses;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;

internal class OK5027KeyboardWedgeViewModel : CommonKeyboardWedgeViewModel
{
    public override string Type => "OK5027Kbw";

    public OK5027KeyboardWedgeViewModel(IDevice device)
        : base(device)
    {
    }
}
