/*
 * Shared PC/SC tracking logic that keeps a list of reader states, fills it through a blocking
 * status-change wait and turns the changes into typed events. The first entry is the attach/detach
 * pseudo-reader added by Init, and the rest are real readers keyed by name. A caller repeats
 * GetStatusChanged, then UpdateStatesList when IsReadersListChanged is true, then
 * HandleStatesChanges, and may call CancelGetStatusChanged from another thread to end a wait. The
 * resource manager context is created lazily and recreated whenever it is found invalid or closed,
 * and subclasses can change the timeout and the initial step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using NLog;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;

internal abstract class PcScTrackingStrategy : IPcScTrackingStrategy
{
    #region Members

    /// <summary>
    /// The all-ones value used as the wait timeout, so GetStatusChange does not return on time
    /// alone.
    /// </summary>
    protected const uint Infinity = 0xFFFFFFFF;
    /// <summary>
    /// Index 0 holds the attach/detach entry; IsReadersListChanged reads it and UpdateStatesList
    /// skips it.
    /// </summary>
    protected List<CommonReaderState> _readerStates = new List<CommonReaderState>();
    private readonly ILogger _logger;
    private readonly IFactory<ISmartCardResourceManagerContext> _resourceManagerFactory;
    private ISmartCardResourceManagerContext _context;
    private bool _alreadyDisposed;

    protected virtual uint Timeout
    {
        get { return Infinity; }
    }

    protected ISmartCardResourceManagerContext Context
    {
        // Each access checks the handle, so a context that became invalid or closed is replaced on
        // the next wait, list read or cancel.
        get
        {
            if (_context == null || _context.IsInvalid || _context.IsClosed)
            {
                _logger.Warn("ReaderTracker: ISmartCardResourceManagerContext needs to be (re-)created.");
                _context = _resourceManagerFactory.Create();
            }

            return _context;
        }
    }

    public event EventHandler<StateChangedArgs> StateChangedOccured;

    #endregion

    protected PcScTrackingStrategy(IFactory<ISmartCardResourceManagerContext> resourceManagerFactory, IDiagnosticLogger diagnosticLogger)
    {
        _resourceManagerFactory = resourceManagerFactory;
        _logger = diagnosticLogger.GetLogger<PcScTrackingStrategy>();
        // Runs in the constructor, so the list is not empty when the first wait builds its debug
        // text with Aggregate, which throws on an empty sequence.
        Init();
    }

    private void Init()
    {
        _readerStates.Clear();
        _readerStates.Add(CommonReaderState.ReaderAttachDetachEventState);
    }

    public virtual void DoInitialTrackingStep()
    {
    }

    public virtual void GetStatusChanged()
    {
        // Each entry's last event state becomes its current state, so the wait reports changes
        // relative to what was last seen.
        ClearEventStates();

        // Passed by ref, so the context may fill or replace the list; the states read afterwards
        // come from this call.
        Context.GetStatusChange(Timeout, ref _readerStates);
        _logger.Debug("ReaderTracker: UpdateReaderStates() result:\n" + _readerStates.Select(x => x.ToString()).Aggregate((current, item) => current + "\n" + item));
    }

    public virtual bool IsReadersListChanged()
    {
        // Only entry 0 is consulted, so changes on real readers alone do not trigger a list
        // refresh.
        var state = _readerStates[0];
        _logger.Debug($"ReaderTracker: ReadersListChanged == {state.DeviceStateChanged}.");
        return state.DeviceStateChanged;
    }

    public virtual void UpdateStatesList()
    {
        var pcscReadersCollection = Context.AcquireReadersCollection();
        // Skip(1) leaves out the attach/detach entry, so it is never compared with the service's
        // reader names.
        var knownReadersList = _readerStates.Skip(1).Select(state => state.ReaderName).ToList();

        _logger.Debug((knownReadersList.Count > 0 ? "ReaderTracker: in UpdateStatesList() known readers:\n" + knownReadersList.Aggregate((current, item) => current + "; " + item) + "\n" : "ReaderTracker: in UpdateStatesList() no known readers."));

        // Except works as a set difference and collapses duplicates; for example, known A,B and
        // service B,C give A as removed here and C as added below.
        var removedReadersList = knownReadersList.Except(pcscReadersCollection).ToList();
        if (removedReadersList.Count > 0)
        {
            _logger.Debug("ReaderTracker: in UpdateStatesList() removed readers:\n" + removedReadersList.Aggregate((current, item) => current + "; " + item));

            foreach (var reader in removedReadersList)
            {
                // Find returns the first entry with that name, so one entry is removed per name.
                var readerState = _readerStates.Find(s => s.ReaderName == reader);
                if (readerState != null)
                {
                    _readerStates.Remove(readerState);
                    _logger.Debug("ReaderTracker: change of state detected - reader " + readerState.ReaderName + " removed.");
                    // Reported at once because the entry is gone and HandleStatesChanges will no
                    // longer see it.
                    RaiseStateChangedOccured(new ReaderRemovedArgs(readerState.ReaderName));
                }
            }
        }

        var addedReadersList = pcscReadersCollection.Except(knownReadersList).ToList();
        if (addedReadersList.Count > 0)
        {
            _logger.Debug("ReaderTracker: in UpdateStatesList() added readers:\n " + addedReadersList.Aggregate((current, item) => current + "; " + item));

            foreach (var reader in addedReadersList)
            {
                // The new entry gets only a name and no event is raised for it here;
                // HandleStatesChanges reports it once its flags show a change.
                var rsa = new CommonReaderState
                {
                    ReaderName = reader
                };
                _readerStates.Add(rsa);
            }
        }
    }

    public virtual void HandleStatesChanges()
    {
        foreach (var rs in _readerStates)
        {
            // The attach/detach entry and unchanged entries carry nothing to report.
            if (rs.ReaderName.Equals(CommonReaderState.ReaderAttachDetachEventState.ReaderName) || !rs.DeviceStateChanged)
            {
                continue;
            }

            // Order matters: removal wins over every other flag, an added reader is reported with
            // or without a card, and only then are card presentation and withdrawal checked.
            if (rs.ReaderHasBeenRemoved)
            {
                _logger.Debug("ReaderTracker: change of state detected - reader " + rs.ReaderName + " removed.");
                RaiseStateChangedOccured(new ReaderRemovedArgs(rs.ReaderName));
            }
            else if (rs.ReaderHasBeenAdded)
            {
                // A reader that appears with no available card, or with a muted card, is reported
                // as a plain addition.
                if (rs.CardIsNotAvailable || rs.CardIsMuted)
                {
                    _logger.Debug("ReaderTracker: change of state detected - reader " + rs.ReaderName + " added.");
                    RaiseStateChangedOccured(new ReaderAddedArgs(rs.ReaderName));
                }
                else
                {
                    // Atr is cut to AtrLength, so a length of 3 keeps the first three bytes, and a
                    // length of 0 gives an empty array that is logged as null.
                    var atr = rs.Atr.Take((int)rs.AtrLength).ToArray();
                    var cardAtr = rs.AtrLength > 0 ? atr.ToHexString(false) : "null";
                    _logger.Debug($"ReaderTracker: change of state detected - reader {rs.ReaderName} with card {cardAtr} added.");
                    RaiseStateChangedOccured(new ReaderWithCardAddedArgs(rs.ReaderName, atr));
                }
            }
            else if (rs.CardHasBeenPresented && !rs.CardIsMuted)
            {
                var atr = rs.Atr.Take((int)rs.AtrLength).ToArray();
                var cardAtr = rs.AtrLength > 0 ? atr.ToHexString(false) : "null";
                _logger.Debug($"ReaderTracker: change of state detected - card {cardAtr} added for {rs.ReaderName}.");
                RaiseStateChangedOccured(new CardPresentedArgs(rs.ReaderName, atr));
            }
            else if (rs.CardHasBeenWithdrawn)
            {
                _logger.Debug("ReaderTracker: change of state detected - card removed from " + rs.ReaderName + ".");
                RaiseStateChangedOccured(new CardWithdrawnArgs(rs.ReaderName));
            }
        }
    }

    public virtual void CancelGetStatusChanged()
    {
        try
        {
            // Goes through the Context getter, so an invalid or closed context is replaced before
            // the cancel is sent.
            Context.CancelGetStatusChange();
        }
        catch (PcScException exception) when (exception.PcScError == PcScError.ScardEInvalidHandle)
        {
            _logger.Warn("Reader tracking function SCardCancel was invoked on invalid handle, SCardGetStatusChanged probably got canceled due to resource manager handle invalidation.");
        }
    }

    private void ClearEventStates()
    {
        foreach (var rs in _readerStates)
        {
            // Clears the lowest bit of the previous event state; for example, 0x23 becomes a
            // current state of 0x22, and the event state starts again from 0.
            rs.CurrentState = rs.EventState & 0xFFFFFFFE;
            rs.EventState = 0;
        }
    }

    private void RaiseStateChangedOccured(StateChangedArgs args)
    {
        if (args == null)
        {
            return;
        }

        StateChangedOccured?.Invoke(this, args);
    }

    #region IDisposable Support

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in Dispose(bool disposing).
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_alreadyDisposed)
        {
            return;
        }

        if (disposing)
        {
            // CancelGetStatusChanged reads Context, which creates a context if none exists, so
            // _context is set before it is disposed on the next line.
            CancelGetStatusChanged(); // Interrupt the card reader thread first.
            _context.Dispose();
            _readerStates.Clear();
        }

        _alreadyDisposed = true;
    }

    #endregion
}
