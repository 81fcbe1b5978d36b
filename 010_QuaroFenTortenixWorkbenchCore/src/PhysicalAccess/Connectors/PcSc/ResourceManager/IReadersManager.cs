/*
 * Lists readers and watches their states. GetStatusChange takes a timeout and a list passed by ref
 * that it can update or replace, and CancelGetStatusChange ends such a wait.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.SystemServices.Loggers;
using System;
using System.Collections.Generic;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager
{
    internal interface IReadersManager: ISafeHandle
    {
        ICollection<string> AcquireReadersCollection();
        void GetStatusChange(UInt32 msTimeout, ref List<CommonReaderState> readerStates);
        void CancelGetStatusChange();
    }
}
