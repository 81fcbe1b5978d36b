/*
 * Tracks the QuaroFen HID readers and switches their CCID and EEM interfaces. The constructor
 * creates the platform tracking strategy and starts a long-running loop. The loop asks the
 * strategy for connect and disconnect changes, raises DeviceStateChange for each, then waits until
 * the strategy signals that another poll is needed. Each interface method first checks that the
 * request supports the device, otherwise throwing NotSupportedException. Where a state change must
 * follow the report, the method subscribes to DeviceStateChange before sending it and returns a
 * task bound to that event. Dispose cancels the loop's token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice.Requests;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    [SuppressMessage("Design", "CA1063:Implement IDisposable Correctly", Justification = "There is no irreplacable unmanaged resource")]
    internal sealed class Tracker : IHumanInterfaceDeviceService
    {
        /// <summary>
        /// Seconds; each awaited state change gets its own cancellation token of this length, so
        /// AwaitReconnection allows two separate 15-second windows.
        /// </summary>
        private const int RequestFinalizationTimeout = 15;
        private readonly ITrackingStrategy _trackingStrategy;
        private readonly IHidInterfaceRequestFactory _featureFactory;
        private readonly CancellationTokenSource _tokenSource;
        private readonly Task _trackingTask;
        /// <summary>
        /// Checked by GetDevices and Dispose. Set only after the token source is disposed.
        /// </summary>
        private bool _alreadyDisposed;

        public Tracker(IFactory<ITrackingStrategy> trackingStrategyFactory,
                       IHidInterfaceRequestFactory featureFactory)
        {
            ThrowIf.ArgumentIsNull(trackingStrategyFactory, nameof(trackingStrategyFactory));
            ThrowIf.ArgumentIsNull(featureFactory, nameof(featureFactory));

            _trackingStrategy = trackingStrategyFactory.Create();
            _featureFactory = featureFactory;
            _tokenSource = new CancellationTokenSource();
            // Polling starts during construction, so changes can be signalled before any handler
            // subscribes to DeviceStateChange.
            _trackingTask = Task.Factory.StartNew(() => MonitorDevices(_tokenSource.Token), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Raised on the monitoring loop's thread, not on the caller's thread.
        /// </summary>
        public event EventHandler<DeviceStateChangeEventArgs>? DeviceStateChange = null;

        public IReadOnlyCollection<IDevice> GetDevices()
        {
            if (_alreadyDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            return _trackingStrategy.GetDevices();
        }

        public Task EnableCcid(IDevice device)
        {
            ISetFeatureRequest enableCcidFeature = _featureFactory.CreateEnableCcidRequest();
            if (!enableCcidFeature.IsSupported(device))
            {
                throw new NotSupportedException($"There can not be found any {nameof(EnableCcid)} mechanics that would be supported by {device}");
            }

            // The wait is created before the report is sent so the subscription already exists
            // when the device drops off. Only the Disconnected event is awaited.
            Task task = GetDeviceStateChangedCompletionTask(device, DeviceState.Disconnected);
            enableCcidFeature.SetFeature(device);
            return task;
        }

        public Task DisableCcid(IDevice device)
        {
            ISetFeatureRequest disableCcidFeature = _featureFactory.CreateDisableCcidRequest();
            if (!disableCcidFeature.IsSupported(device))
            {
                throw new NotSupportedException($"There can not be found any {nameof(DisableCcid)} mechanics that would be supported by {device}");
            }

            disableCcidFeature.SetFeature(device);
            // No state change is awaited; the returned task is already complete once the report
            // has been sent.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Matches on Device.Equals and the wanted state, so the devices created on a later poll
        /// must compare equal to the device passed in.
        /// </summary>
        private async Task GetDeviceStateChangedCompletionTask(IDevice device, DeviceState deviceState)
        {
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(RequestFinalizationTimeout));
            await TaskUtilities.WrapEventToTask<DeviceStateChangeEventArgs>(handler => DeviceStateChange += handler,
                                                                            handler => DeviceStateChange -= handler,
                                                                            cts.Token,
                                                                            eventArgs => eventArgs.Device.Equals(device) && eventArgs.State == deviceState)
                                                                            .ConfigureAwait(false);
        }

        private async Task MonitorDevices(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var changedEventArgs = _trackingStrategy.GetEventArgsForChanges();
                    SignalChanges(changedEventArgs);
                }
                catch (Exception)
                {
                    // A failing scan or handler must not end polling; the next poll tries again.
                }

                // The first pass polls before any wait, so devices already present at start-up are
                // reported as Connected.
                await _trackingStrategy.ReleaseWhenPollingRequired(token).ConfigureAwait(false);
            }
        }

        private void SignalChanges(IEnumerable<DeviceStateChangeEventArgs> eventArgsCollection)
        {
            foreach (var eventArgs in eventArgsCollection)
            {
                // Handlers run synchronously here; a slow handler delays the next poll, and one
                // that throws skips the remaining events of that poll.
                DeviceStateChange?.Invoke(this, eventArgs);
            }
        }

        public bool IsEemInterfaceEnabled(IDevice device)
        {
            IGetFeatureRequest<bool> isEemEnabledFeature = _featureFactory.CreateIsEemEnabledRequest();
            if (!isEemEnabledFeature.IsSupported(device))
            {
                throw new NotSupportedException($"There can not be found any {nameof(IsEemInterfaceEnabled)} mechanics that would be supported by {device}");
            }

            // OperationFailedException comes from a failed send or from an unrecognized reply
            // byte.
            return isEemEnabledFeature.GetFeature(device);
        }

        public Task EnableEemInterface(IDevice device)
        {
            ISetFeatureRequest enableEemFeature = _featureFactory.CreateEnableEemRequest();
            if (!enableEemFeature.IsSupported(device))
            {
                throw new NotSupportedException($"There can not be found any {nameof(EnableEemInterface)} mechanics that would be supported by {device}");
            }

            // Both waits must be satisfied: first a Disconnected event for the device, then a
            // Connected event.
            Task task = AwaitReconnection(device);
            enableEemFeature.SetFeature(device);
            return task;
        }

        public Task DisableEemInterface(IDevice device)
        {
            ISetFeatureRequest disableEemFeature = _featureFactory.CreateDisableEemRequest();
            if (!disableEemFeature.IsSupported(device))
            {
                throw new NotSupportedException($"There can not be found any {nameof(DisableEemInterface)} mechanics that would be supported by {device}");
            }

            Task task = AwaitReconnection(device);
            disableEemFeature.SetFeature(device);
            return task;
        }

        private async Task AwaitReconnection(IDevice device)
        {
            // The Connected subscription is made only after the Disconnected wait finishes, and
            // each wait uses its own timeout token.
            await GetDeviceStateChangedCompletionTask(device, DeviceState.Disconnected);
            await GetDeviceStateChangedCompletionTask(device, DeviceState.Connected);
        }

        public void Dispose()
        {
            if (_alreadyDisposed)
            {
                return;
            }

            // Cancellation comes first so the loop stops before the task and token source are
            // disposed. A second Dispose returns early because of the flag.
            _tokenSource.Cancel();
            _trackingTask.Dispose();
            _tokenSource.Dispose();
            _alreadyDisposed = true;
        }
    }
}
