/*
 * View model with EEM toggling, used by the factory for vendor 0x076b with product 0x5128, passing
 * in the HID service.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels;

using BaseClasses;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;

internal class OK5127KeyboardWedgeViewModel : CommonApolloKeyboardWedgeViewModel
{
    public override string Type => "OK5127Kbw";

    public OK5127KeyboardWedgeViewModel(IDevice device, IHumanInterfaceDeviceService hidDeviceService)
        : base(device, hidDeviceService)
    {
    }
}
