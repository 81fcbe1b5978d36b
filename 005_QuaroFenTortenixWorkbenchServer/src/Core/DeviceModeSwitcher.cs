/*
 * Switches a reader, chosen by serial number, between CCID and KBW modes. A CCID request first
 * tries the HID feature route and then the EEM connector, and throws only if both fail. A KBW
 * request finds the reader among the PC/SC readers, requires the Standard platform, connects,
 * sends a transition request and checks the reply. The reader is disconnected afterwards whatever
 * the outcome.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core;

using System;
using System.Linq;
using Microsoft.Extensions.Logging;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using Workbench.Core.Readers;
using Workbench.Core.Readers.Models;
using Workbench.Core.Utilities;
using Workbench.Core.Utilities.Guard;
using Workbench.Core.Utilities.Interop;
using Workbench.Server.Core.EEM;

public class DeviceModeSwitcher : IDeviceModeSwitcher
{
    /// <summary>
    /// Compared against PcScException.ErrorCode in the catch filter, so failures with this code are
    /// logged as a warning instead of propagating.
    /// </summary>
    private const int ErrorGeneralFailure = 31;

    /// <summary>
    /// Sent on the CCID route when the target is CCID; it differs from the KBW request only in its
    /// last byte.
    /// </summary>
    private static readonly byte[] AllInOneCcidTransitionRequest = { 0xFF, 0x68, 0x00, 0x02, 0x01, 0x01 };
    private static readonly byte[] AllInOneKbwTransitionRequest = { 0xFF, 0x68, 0x00, 0x02, 0x01, 0x02 };
    /// <summary>
    /// The whole reply must equal these two bytes; SequenceEqual makes a longer or shorter reply
    /// count as a failure.
    /// </summary>
    private static readonly byte[] SuccessResponse = { 0x90, 0x00 };

    private readonly IApolloEemConnector _eemConnector;
    private readonly IHumanInterfaceDeviceService _hidConnector;
    private readonly IReadersService _pcscConnector;
    private readonly IAppEnvironmentInformationProvider _appEnvironmentInformationProvider;
    private readonly ILogger<IDeviceModeSwitcher> _logger;

    public DeviceModeSwitcher(IReadersService pcscConnector, IHumanInterfaceDeviceService hidConnector, IApolloEemConnector eemConnector, IAppEnvironmentInformationProvider appEnvironmentInfoProvider, ILogger<IDeviceModeSwitcher> logger)
    {
        _hidConnector = ThrowIf.ArgumentIsNull(hidConnector, nameof(hidConnector));
        _eemConnector = ThrowIf.ArgumentIsNull(eemConnector, nameof(eemConnector));
        _pcscConnector = ThrowIf.ArgumentIsNull(pcscConnector, nameof(pcscConnector));
        _appEnvironmentInformationProvider = ThrowIf.ArgumentIsNull(appEnvironmentInfoProvider, nameof(appEnvironmentInfoProvider));
        _logger = ThrowIf.ArgumentIsNull(logger, nameof(logger));
    }

    /// <summary>
    /// Undefined enum values throw in the guard before the switch, so the default branch sends
    /// every other defined mode to the KBW route.
    /// </summary>
    public void SwitchDeviceMode(string serialNumber, DeviceMode mode)
    {
        ThrowIf.EnumIsNotDefined(mode, nameof(mode));

        switch (mode)
        {
            case DeviceMode.Ccid:
                SwitchToCcid(serialNumber);
                break;
            default:
                SwitchToKbw(serialNumber);
                break;
        }
    }

    private void SwitchToKbw(string serialNumber)
    {
        var ccidDevice = GetMatchedCcidDevice(serialNumber);
        // Readers on any other platform are rejected here, before any connection is opened.
        if (ccidDevice.Platform != ReaderPlatform.Standard)
        {
            throw new NotSupportedException(
                $"Requested device {serialNumber} is of {ccidDevice.Platform.GetDescription()} platform which does not support KBW mode.");
        }

        SetDeviceModeViaCcidRoute(ccidDevice, DeviceMode.Kbw);
    }

    /// <summary>
    /// Takes the first PC/SC reader whose serial matches with an ordinal, case-insensitive
    /// comparison, and throws OperationFailedException if none does. A null serial number matches
    /// only a reader whose serial is also null.
    /// </summary>
    private IReaderModel GetMatchedCcidDevice(string serialNumber)
        => _pcscConnector.Readers.FirstOrDefault(x => string.Equals(x.SerialNumber, serialNumber, StringComparison.OrdinalIgnoreCase))
            ?? throw new OperationFailedException($"Unable to switch device mode, device with requested serial number {serialNumber} could not be found.");

    private void SetDeviceModeViaCcidRoute(IReaderModel device, DeviceMode mode)
    {
        byte[] Send(IReaderModel reader, byte[] data)
        {
            //  Smart card readers are set to shared communication mode by default. But AIO reports
            //  error for sharing violation and PC/SC is not able to switch it back. In this case
            //  we're talking to the CCID reader via its direct channel.
            if (reader.SmartCard == null)
            {
                // The control code depends only on the host OS, and Control is used only for
                // readers without a smart card, which Connect opened in Direct mode.
                var winIoCtl = (uint)(_appEnvironmentInformationProvider.IsWindows() ? 0x3136B0 : 0x42000001);
                return reader.Control(winIoCtl, data);
            }
            else
            {
                return reader.Transmit(data);
            }
        }
        
        // Connect is inside the try, so the finally block disconnects even if connecting throws.
        try
        {
            Connect(device);
            var request = mode == DeviceMode.Ccid ? AllInOneCcidTransitionRequest : AllInOneKbwTransitionRequest;

            var response = Send(device, request);
            // An error reply throws OperationFailedException, which the PcScException filter below
            // does not catch, so it reaches the caller after the disconnect.
            if (!response.SequenceEqual(SuccessResponse))
            {
                throw new OperationFailedException("Device response reported error during mode switching.");
            }
        }
        catch (PcScException e) when (e.ErrorCode == ErrorGeneralFailure || e.PcScError == PcScError.NotTransacted)
        {
            //  In specific case the AIO internal smart card expired and hang up. In this case
            //  Circle tries to restore it by resetting the connection. In that time command
            //  cannot be send and the communication may fail. Here we log a warning (regarding
            //  an expected situation) and ignore the exception.
            _logger.LogWarning("Apollo device failed to respond with request status. It is expected problem during CCID -> KBW transition.");
        }
        finally
        {
            // LeaveCard is used after success, after an error reply, and after a swallowed PC/SC
            // failure.
            device.Disconnect(CardAction.LeaveCard);
        }
    }

    private void SwitchToCcid(string serialNumber)
    {
        // The EEM route is tried only when the set-feature route throws, and its own failure is
        // also only logged.
        if (TrySetDeviceModeViaSetFeatureRoute(serialNumber, DeviceMode.Ccid))
        {
            return;
        }

        if (TrySetDeviceModeViaEemRoute(serialNumber, DeviceMode.Ccid))
        {
            return;
        }

        throw new OperationFailedException($"Unable to switch {serialNumber} to CCID mode.");
    }

    private bool TrySetDeviceModeViaSetFeatureRoute(string serialNumber, DeviceMode mode)
    {
        try
        {
            // Any exception, including the device lookup failing, is logged and turned into false.
            SetDeviceModeViaSetFeatureRoute(serialNumber, mode);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogWarning(e.ToString());
            return false;
        }
    }

    private void SetDeviceModeViaSetFeatureRoute(string serialNumber, DeviceMode mode)
    {
        var device = GetMatchedKbwDevice(serialNumber);

        if (mode == DeviceMode.Ccid)
        {
            // Wait blocks until the HID call finishes; a fault surfaces as an AggregateException,
            // which the Try wrapper catches.
            _hidConnector.EnableCcid(device).Wait();
        }
        else
        {
            _hidConnector.DisableCcid(device).Wait();
        }
    }

    /// <summary>
    /// Unlike the PC/SC lookup, this compares serials with the invariant culture, ignoring case.
    /// </summary>
    private IDevice GetMatchedKbwDevice(string serialNumber)
        => _hidConnector.GetDevices().FirstOrDefault(x => string.Equals(x.GetSerialNumber(), serialNumber, StringComparison.InvariantCultureIgnoreCase))
            ?? throw new OperationFailedException($"Unable to switch device mode, device with requested serial number {serialNumber} could not be found.");

    private bool TrySetDeviceModeViaEemRoute(string serialNumber, DeviceMode mode)
    {
        try
        {
            SetDeviceModeViaEemRoute(serialNumber, mode);
            return true;
        }
        catch (Exception e)
        {
            _logger.LogWarning(e.ToString());
            return false;
        }
    }

    private void SetDeviceModeViaEemRoute(string serialNumber, DeviceMode mode)
    {
        // The limit applies only to the unique-id request; IsAvailable and SetDeviceMode block
        // through Result with no time limit.
        var timeout = TimeSpan.FromSeconds(5);

        if (!_eemConnector.IsAvailable().Result)
        {
            throw new OperationFailedException("EEM interface not available.");
        }

        var getDeviceUniqueIdTask = _eemConnector.GetDeviceUniqueId();
        if (!getDeviceUniqueIdTask.Wait(timeout))
        {
            throw new OperationFailedException("EEM interface get serial number request timed out.");
        }

        // A mode change is sent only when the device behind the EEM connector reports the
        // requested serial, so another connected device is never switched by mistake.
        if (!string.Equals(getDeviceUniqueIdTask.Result, serialNumber, StringComparison.InvariantCultureIgnoreCase))
        {
            throw new OperationFailedException($"Specified device {serialNumber} is not reachable via EEM interface.");
        }

        if (!_eemConnector.SetDeviceMode(mode).Result)
        {
            throw new OperationFailedException("EEM response reported error during mode switching.");
        }
    }

    /// <summary>
    /// A reader with a smart card is shared with protocol T0, T1 or Raw; one without a card is
    /// opened in Direct mode with no protocol, which the Control path in SetDeviceModeViaCcidRoute
    /// relies on.
    /// </summary>
    internal static void Connect(IReaderModel reader)
    {
        if (reader.SmartCard == null)
        {
            reader.Connect(AccessMode.Direct, ProtocolId.Undefined);
        }
        else
        {
            reader.Connect(AccessMode.Shared, ProtocolId.T0 | ProtocolId.T1 | ProtocolId.Raw);
        }
    }
}
