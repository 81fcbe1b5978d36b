/*
 * Runs reader and card tracking on its own background thread and republishes what it finds through
 * its own StateChangedOccured event. Start builds a platform tracking strategy, subscribes to it
 * and launches the thread. The thread loops over the strategy's blocking status wait, reader-list
 * update and change handling until its token is cancelled. Stop cancels the token, interrupts the
 * wait, unsubscribes, waits for the thread and disposes the strategy, so the thread and the
 * stopping caller share the strategy and the token source. Events are raised on the background
 * thread.
 */
using System;
using System.Diagnostics;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using NLog;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;

internal sealed class PcScStatusTracker : IPcScStatusTracker
{
    private const string ThreadName = "PC/SC-StatusTracker";

    private readonly IFactory<ISmartCardResourceManagerContext> _resourceManagerFactory;

    private bool _disposedValue;

    private readonly IParametrizedFactory<IFactory<ISmartCardResourceManagerContext>, IDiagnosticLogger, IPcScTrackingStrategy> _trackingStrategyFactory;

    private readonly IDiagnosticLogger _diagnosticLogger;

    private readonly ILogger _logger;

    /// <summary>
    /// Replaced on each Start; the worker lambda reads this field when the thread begins, so it
    /// must be assigned before the thread starts.
    /// </summary>
    private CancellationTokenSource _cancellationTokenSource;

    private Thread _pcscStatusSourceBackgroundWorker;

    public event EventHandler<StateChangedArgs> StateChangedOccured;

    private IPcScTrackingStrategy TrackingStrategy { get; set; }

    public PcScStatusTracker(
        IFactory<ISmartCardResourceManagerContext> resourceManagerFactory,
        IDiagnosticLogger diagnosticLogger,
        IParametrizedFactory<IFactory<ISmartCardResourceManagerContext>, IDiagnosticLogger, IPcScTrackingStrategy> trackingStrategyFactory)
    {
        ThrowIf.ArgumentIsNull(resourceManagerFactory, nameof(resourceManagerFactory));
        ThrowIf.ArgumentIsNull(diagnosticLogger, nameof(diagnosticLogger));
        ThrowIf.ArgumentIsNull(trackingStrategyFactory, nameof(trackingStrategyFactory));

        _resourceManagerFactory = resourceManagerFactory;
        _trackingStrategyFactory = trackingStrategyFactory;
        _diagnosticLogger = diagnosticLogger;
        _logger = diagnosticLogger.GetLogger<PcScStatusTracker>();
    }

    public void Start()
    {
        // A new strategy is made on every Start and is disposed again by Stop.
        TrackingStrategy = _trackingStrategyFactory.Create(_resourceManagerFactory, _diagnosticLogger);
        TrackingStrategy.StateChangedOccured += OnStateChangeOccurred;

        _logger.Debug("ReaderTracker: starting task.");
        _cancellationTokenSource = new CancellationTokenSource();
        _pcscStatusSourceBackgroundWorker = new Thread(() => MonitorPcScStatuses(_cancellationTokenSource.Token)) { Name = ThreadName };
        _pcscStatusSourceBackgroundWorker.Start();
    }

    public void Stop()
    {
        _logger.Info("ReaderTracker task to be stopped.");
        // A null worker means Start was never called or Stop already ran, so a repeated Stop
        // returns here.
        if (_pcscStatusSourceBackgroundWorker == null)
        {
            return;
        }

        // Cancelling first makes the loop condition fail as soon as the interrupted wait returns.
        if (!_cancellationTokenSource.IsCancellationRequested)
        {
            _cancellationTokenSource.Cancel();
        }

        _logger.Info("ReaderTracker calling CancelGetStatusChange().");
        // The wait may block with no timeout, so setting the token alone need not wake the worker;
        // this call makes the pending wait return.
        TrackingStrategy.CancelGetStatusChanged();

        // Unsubscribed before joining, so strategy events raised while the worker finishes are not
        // forwarded; the error path in MonitorPcScStatuses calls OnStateChangeOccurred directly
        // and still reaches subscribers.
        TrackingStrategy.StateChangedOccured -= OnStateChangeOccurred;

        if (_pcscStatusSourceBackgroundWorker.IsAlive)
        {
            _logger.Info("ReaderTracker waiting for the task to complete execution.");
            // The cancel is repeated until the worker leaves MonitorPcScStatuses, because the worker
            // may enter a new wait after the previous cancel was issued.
            while (!_pcscStatusSourceBackgroundWorker.Join(100))
            {
                TrackingStrategy.CancelGetStatusChanged();
            }
        }

        // The strategy is disposed only after the worker has finished using it.
        TrackingStrategy.Dispose();

        _pcscStatusSourceBackgroundWorker = null;
        _logger.Info("ReaderTracker task has been stopped.");
    }

    private void MonitorPcScStatuses(CancellationToken token)
    {
        try
        {
            // Runs once per thread before the first wait; the base strategy does nothing here.
            TrackingStrategy.DoInitialTrackingStep();

            while (!token.IsCancellationRequested)
            {
                TrackingStrategy.GetStatusChanged();

                // The reader list is refreshed before changes are handled, so departed readers are
                // reported and dropped and new readers are added within the same iteration.
                if (TrackingStrategy.IsReadersListChanged())
                {
                    TrackingStrategy.UpdateStatesList();
                }

                TrackingStrategy.HandleStatesChanges();
            }
        }
        catch (PcScException ex) when (ex.PcScError == PcScError.ScardECancelled)
        {
            _logger.Info("ReaderTracker: GetStatusChange return ScardECancelled code.");
        }
        catch (Exception e)
        {
            _logger.Info($"ReaderTracker: exception detected in MonitorPcScStatuses() loop, {e.Message}");
            // We need to stop discovering happily and notify the user.
            // No need to lock anything here since Cancel() method is safe
            _cancellationTokenSource.Cancel();
            // Subscribers learn of the failure through a PcScTrackingErrorArgs raised on this
            // thread, and the thread then ends.
            OnStateChangeOccurred(this, new PcScTrackingErrorArgs(e));
        }
    }

    private void OnStateChangeOccurred(object sender, StateChangedArgs e)
    {
        // Re-raised with the tracker as sender, so subscribers see this object rather than the
        // strategy.
        StateChangedOccured?.Invoke(this, e);
    }

    #region Dispose

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(true);
    }

    private void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                // Stop joins the worker and disposes the strategy before the token source is
                // disposed here.
                Stop();
                _cancellationTokenSource?.Dispose();
            }

            _disposedValue = true;
        }
    }

    #endregion
}
