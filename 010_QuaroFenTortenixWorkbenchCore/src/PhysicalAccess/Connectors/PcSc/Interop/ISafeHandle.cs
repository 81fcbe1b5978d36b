/*
 * Gives the readers manager, the connection provider and connections one disposable shape, with a
 * close method and validity checks.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop
{
    internal interface ISafeHandle: IDisposable
    {
        public bool IsClosed { get; }
        public bool IsInvalid { get; }

        void Close();
        void SetHandleAsInvalid();
    }
}
