/*
 * Supplies native pointers, one per protocol, for the pci arguments of
 * ISmartCardConnection.Transmit.
 */
using System;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection
{
    internal interface IProtocolControlInformationProvider
    {
        nint RawPci { get;}
        nint T0Pci { get; }
        nint T1Pci { get; }
    }
}
