/*
 * Common base type for every payload of the tracking events.
 */
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.TrackerService;

internal abstract class StateChangedArgs : EventArgs
{
}
