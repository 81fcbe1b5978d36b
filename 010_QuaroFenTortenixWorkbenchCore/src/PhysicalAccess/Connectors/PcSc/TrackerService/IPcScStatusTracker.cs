/*
 * Publishes state changes through StateChangedOccured; Start and Stop control tracking, and the
 * tracker can be disposed.
 */
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService
{
    internal interface IPcScStatusTracker : IDisposable
    {
        event EventHandler<StateChangedArgs> StateChangedOccured;

        void Start();
        void Stop();
    }
}
