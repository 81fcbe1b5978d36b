/*
 * Opens connections to named readers, by default in shared mode and offering both T0 and T1. The
 * provider itself can be closed like a safe handle.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection
{
    internal interface ISmartCardConnectionProvider: ISafeHandle
    {
        ISmartCardConnection AcquireConnectionHandle(string pcscReaderName,
            AccessMode accessMode = AccessMode.Shared,
            ProtocolId preferedProtocol = ProtocolId.T0 | ProtocolId.T1);
    }
}
