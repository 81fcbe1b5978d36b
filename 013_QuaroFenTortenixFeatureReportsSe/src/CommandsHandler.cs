/*
 * Applies parsed arguments to one HID device. When both settings are LeaveUntouched it returns
 * before any device lookup. Otherwise it finds the device by serial number, applies the EEM change
 * first, and then switches the device to CCID only when SwitchToCcid is asked for.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;

namespace QuaroFen.Tortenix.FeatureReportsSender
{
    internal interface ICommandsHandler
    {
        void HandleCommands(ParsedArguments parsedArguments);
    }

    internal class CommandsHandler : ICommandsHandler
    {
        private readonly IHidConnector _hidConnector;

        public CommandsHandler(IHidConnector hidConnector)
        {
            _hidConnector = hidConnector ?? throw new System.ArgumentNullException(nameof(hidConnector));
        }

        public void HandleCommands(ParsedArguments parsedArguments)
        {
            if (parsedArguments.EemState == EemState.LeaveUntouched
                && parsedArguments.OperatingMode == OperatingMode.LeaveUntouched)
            {
                return;
            }

            IDevice device = GetDevice(parsedArguments.SerialNumber);

            if (parsedArguments.EemState == EemState.Enable)
            {
                _hidConnector.EnableEem(device);
            }
            else if (parsedArguments.EemState == EemState.Disable)
            {
                _hidConnector.DisableEem(device);
            }

            if (parsedArguments.OperatingMode != OperatingMode.SwitchToCcid)
            {
                return;
            }

            // After an EEM change the device is looked up again by serial number, so the CCID
            // switch uses a lookup made after that change instead of the earlier one.
            if (parsedArguments.EemState != EemState.LeaveUntouched)
            {
                device = GetDevice(parsedArguments.SerialNumber);
            }

            _hidConnector.SwitchToCcid(device);
        }

        private IDevice GetDevice(string serialNumber)
        {
            // Blocks on the lookup; GetResult rethrows a DeviceNotFoundException without wrapping
            // it.
            return _hidConnector.GetDevice(serialNumber).GetAwaiter().GetResult();
        }
    }
}
