/*
 * Splits reader tracking into steps: an initial step, a wait for a status change, a check of the
 * reader list, a state update and handling of changes, plus cancelling the wait.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using Microsoft.Win32.SafeHandles;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService
{
    internal interface IPcScTrackingStrategy: IDisposable
    {
        event EventHandler<StateChangedArgs> StateChangedOccured;

        void DoInitialTrackingStep();

        void GetStatusChanged();
        bool IsReadersListChanged();
        void UpdateStatesList();
        void HandleStatesChanges();

        void CancelGetStatusChanged();
    }
}
