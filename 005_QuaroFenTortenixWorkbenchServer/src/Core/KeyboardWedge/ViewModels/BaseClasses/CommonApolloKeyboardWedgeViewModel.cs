/*
 * Adds an EEM interface query and an on/off switch to a wedge view model. Both forward the wrapped
 * Device to the HID service.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge.ViewModels.BaseClasses;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using Workbench.Core.Utilities.Guard;

internal abstract class CommonApolloKeyboardWedgeViewModel : CommonKeyboardWedgeViewModel, IApolloKeyboardWedgeViewModel
{
    private readonly IHumanInterfaceDeviceService _hidDeviceService;

    protected CommonApolloKeyboardWedgeViewModel(IDevice device, IHumanInterfaceDeviceService hidDeviceService)
        : base(device)
    {
        _hidDeviceService = ThrowIf.ArgumentIsNull(hidDeviceService, nameof(hidDeviceService));
    }

    public bool IsEemInterfaceEnabled() => _hidDeviceService.IsEemInterfaceEnabled(Device);

    /// <summary>
    /// Calls the service and does not re-read the state afterwards, so callers should use
    /// IsEemInterfaceEnabled to confirm the change.
    /// </summary>
    public void SwitchEemInterface(bool enabled)
    {
        if (enabled)
        {
            _hidDeviceService.EnableEemInterface(Device);
        }
        else
        {
            _hidDeviceService.DisableEemInterface(Device);
        }
    }
}
