/*
 * Keeps three protocol control blocks, for T0, T1 and raw transfers, at fixed unmanaged addresses
 * so that native PC/SC calls can read them. The constructor boxes each request struct and pins the
 * boxed copy, and the three properties hand out the pinned addresses. Dispose frees the pins, and
 * after that the addresses must no longer be used.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;

internal class DefaultProtocolControlInformationProvider : IProtocolControlInformationProvider
{
    /// <summary>
    /// Two 4-byte ints laid out in order, so the PciLength of 8 used below equals the struct's own
    /// size.
    /// </summary>
    private struct IoRequest
    {
        public int Protocol;
        public int PciLength;
    }

    private GCHandle _pciRequestT0Handle;
    private GCHandle _pciRequestT1Handle;
    private GCHandle _pciRequestRawHandle;

    public IntPtr T0Pci
    {
        get => _pciRequestT0Handle.AddrOfPinnedObject();
    }

    public IntPtr T1Pci
    {
        get => _pciRequestT1Handle.AddrOfPinnedObject();
    }

    public IntPtr RawPci
    {
        get => _pciRequestRawHandle.AddrOfPinnedObject();
    }

    private bool _disposedValue;

    /// <summary>
    /// The protocol values 1, 2 and 4 are paired with the T0, T1 and raw handles, in that order.
    /// </summary>
    private readonly IoRequest _pcIoRequestT0 = new IoRequest { Protocol = 1, PciLength = 8 };
    private readonly IoRequest _pcIoRequestT1 = new IoRequest { Protocol = 2, PciLength = 8 };
    private readonly IoRequest _pcIoRequestRaw = new IoRequest { Protocol = 4, PciLength = 8 };

    public DefaultProtocolControlInformationProvider()
    {
        // GCHandle.Alloc takes an object, so the struct is boxed and the pin holds the boxed copy,
        // not this field; its address stays fixed until Free.
        _pciRequestT0Handle = GCHandle.Alloc(_pcIoRequestT0, GCHandleType.Pinned);
        _pciRequestT1Handle = GCHandle.Alloc(_pcIoRequestT1, GCHandleType.Pinned);
        _pciRequestRawHandle = GCHandle.Alloc(_pcIoRequestRaw, GCHandleType.Pinned);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (_disposedValue)
        {
            return;
        }

        if (disposing)
        {
            _pciRequestT0Handle.Free();
            _pciRequestT1Handle.Free();
            _pciRequestRawHandle.Free();
        }

        _disposedValue = true;
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(true);
    }
}
