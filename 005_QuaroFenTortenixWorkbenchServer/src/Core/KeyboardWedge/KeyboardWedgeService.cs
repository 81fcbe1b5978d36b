/*
 * Keeps one view model per HID device in a dictionary. The dictionary is filled from the initial
 * device list in the constructor and then kept current from the HID service's connect and
 * disconnect events. Every read and write takes a lock on the dictionary. Added and removed events
 * are raised only after the lock is released, and only when the dictionary actually changed.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;

using ViewModels;

using Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using Workbench.Core.Utilities.Guard;

internal class KeyboardWedgeService : IKeyboardWedgeService
{
    private readonly IHumanInterfaceDeviceService _hidService;
    private readonly IKeyboardWedgesFactory _keyboardWedgesFactory;
    /// <summary>
    /// Keyed by the IDevice instance, so IDevice equality decides what counts as the same device.
    /// </summary>
    private readonly Dictionary<IDevice, IKeyboardWedgeViewModel> _keyboardWedgesDictionary;
    private readonly ILogger _logger;

    public IEnumerable<IKeyboardWedgeViewModel> GetKeyboardWedges()
    {
        lock (_keyboardWedgesDictionary)
        {
            // Returns a copied array, so callers can enumerate it while events keep changing the
            // dictionary.
            return _keyboardWedgesDictionary.Values.ToArray();
        }
    }

    public event EventHandler<IKeyboardWedgeViewModel>? KeyboardWedgeAdded;
    public event EventHandler<IKeyboardWedgeViewModel>? KeyboardWedgeRemoved;

    public KeyboardWedgeService(IHumanInterfaceDeviceService hidService, IKeyboardWedgesFactory keyboardWedgesFactory, ILogger<KeyboardWedgeService> logger)
    {
        _hidService = ThrowIf.ArgumentIsNull(hidService, nameof(hidService));
        _keyboardWedgesFactory = ThrowIf.ArgumentIsNull(keyboardWedgesFactory, nameof(keyboardWedgesFactory));
        _logger = ThrowIf.ArgumentIsNull(logger, nameof(logger));
        _keyboardWedgesDictionary = new();
        // Devices that are present at construction raise KeyboardWedgeAdded before any outside
        // code could subscribe, so listeners should read GetKeyboardWedges for the initial set.
        InitializeHidService();
    }

    private void InitializeHidService()
    {
        var initialDevices = _hidService.GetDevices().ToArray();
        foreach (var device in initialDevices)
        {
            AddKeyboardWedge(device);
        }

        _hidService.DeviceStateChange += OnHumanInterfaceDeviceStateChanged;
    }

    /// <summary>
    /// Null arguments and any state other than Connected or Disconnected are ignored.
    /// </summary>
    private void OnHumanInterfaceDeviceStateChanged(object? _, DeviceStateChangeEventArgs? eventArgs)
    {
        if (eventArgs != null)
        {
            if (eventArgs.State == DeviceState.Connected)
            {
                _logger.LogInformation($"New KBW device connected: {eventArgs.Device}");
                AddKeyboardWedge(eventArgs.Device);
            }
            else if (eventArgs.State == DeviceState.Disconnected)
            {
                _logger.LogInformation($"KBW device disconnected: {eventArgs.Device}");
                RemoveKeyboardWedge(eventArgs.Device);
            }
        }
    }

    private void AddKeyboardWedge(IDevice device)
    {
        bool result;
        IKeyboardWedgeViewModel kbw;

        lock (_keyboardWedgesDictionary)
        {
            // The factory runs under the lock. If the device is already present, TryAdd returns
            // false, the new model is dropped and no event is raised.
            kbw = _keyboardWedgesFactory.CreateKeyboardWedgeViewModel(device);
            result = _keyboardWedgesDictionary.TryAdd(device, kbw);
        }

        if (result)
        {
            _logger.LogInformation($"New KBW model created: {kbw}");
            KeyboardWedgeAdded?.Invoke(this, kbw);
        }
    }

    private void RemoveKeyboardWedge(IDevice device)
    {
        bool successfullyFoundByDevice;
        bool successfullyRemoved;
        IKeyboardWedgeViewModel? kbw;

        lock (_keyboardWedgesDictionary)
        {
            successfullyFoundByDevice = _keyboardWedgesDictionary.TryGetValue(device, out kbw);
            successfullyRemoved = _keyboardWedgesDictionary.Remove(device);
        }

        // A device that was never added, or was already removed, raises nothing.
        if (successfullyFoundByDevice && successfullyRemoved)
        {
            _logger.LogInformation($"KBW model removed: {kbw}");
            KeyboardWedgeRemoved?.Invoke(this, kbw!);
        }
    }
}
