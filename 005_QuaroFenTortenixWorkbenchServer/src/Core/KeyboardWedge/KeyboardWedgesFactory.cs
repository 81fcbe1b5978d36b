/*
 * Picks the view model class for a HID device from its vendor and product IDs. Only the classes
 * that can toggle EEM receive the HID service.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;

using ViewModels;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using Workbench.Core.Utilities.Guard;

internal class KeyboardWedgesFactory : IKeyboardWedgesFactory
{
    private readonly IHumanInterfaceDeviceService _hidDeviceService;

    public KeyboardWedgesFactory(IHumanInterfaceDeviceService hidDeviceService)
        => _hidDeviceService = ThrowIf.ArgumentIsNull(hidDeviceService, nameof(hidDeviceService));

    public IKeyboardWedgeViewModel CreateKeyboardWedgeViewModel(IDevice device)
    {
        ThrowIf.ArgumentIsNull(device, nameof(device));

        //  HID interface V2
        const int hidV2VendorId = 0x076b;
        const int hidV2MiwaProductId = 0x5027;
        const int hidV2RazielProductId = 0x5128;
        const int hidV2ApolloProductId = 0x5428;
        // Example: vendor 0x076b with product 0x5428 gives OK5427KeyboardWedgeViewModel. Another
        // vendor, or a product not listed, falls through to NotSupportedKeyboardWedgeViewModel.
        if (device.VendorID == hidV2VendorId)
        {
            switch (device.ProductID)
            {
                case hidV2ApolloProductId: return new OK5427KeyboardWedgeViewModel(device, _hidDeviceService);
                case hidV2MiwaProductId: return new OK5027KeyboardWedgeViewModel(device);
                case hidV2RazielProductId: return new OK5127KeyboardWedgeViewModel(device, _hidDeviceService);
            }
        }

        return new NotSupportedKeyboardWedgeViewModel(device);
    }
}
