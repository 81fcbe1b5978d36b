using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace CoreScanner
{
    /// <summary>
    /// The coclass interface: "new CCoreScanner()" creates a CCoreScannerClass, which callers see
    /// through ICoreScanner and the events of _ICoreScannerEvents_Event.
    /// </summary>
    [ComImport]
    [Guid("2105896C-2B38-4031-BD0B-7A9C4A39FB93")]
    [CoClass(typeof(CCoreScannerClass))]
    public interface CCoreScanner : ICoreScanner, _ICoreScannerEvents_Event
    {
    }

    /// <summary>
    /// The events of _ICoreScannerEvents as .NET events; += and -= go to _ICoreScannerEvents_EventProvider.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_ICoreScannerEvents), typeof(_ICoreScannerEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _ICoreScannerEvents_Event
    {
        /// <summary>
        /// Each event here must also appear on CCoreScannerClass and as an explicit implementation
        /// in _ICoreScannerEvents_EventProvider. Adding or renaming one means changing all three
        /// with the same delegate type.
        /// </summary>
        event _ICoreScannerEvents_ImageEventEventHandler ImageEvent;
        event _ICoreScannerEvents_VideoEventEventHandler VideoEvent;
        event _ICoreScannerEvents_BarcodeEventEventHandler BarcodeEvent;
        event _ICoreScannerEvents_PNPEventEventHandler PNPEvent;
        event _ICoreScannerEvents_CommandResponseEventEventHandler CommandResponseEvent;
        event _ICoreScannerEvents_ScanRMDEventEventHandler ScanRMDEvent;
        event _ICoreScannerEvents_IOEventEventHandler IOEvent;
        event _ICoreScannerEvents_ScannerNotificationEventEventHandler ScannerNotificationEvent;
    }

    public partial class CCoreScannerClass
    {
        /// <summary>
        /// These are extern events, so their add and remove are supplied by the runtime through COM
        /// interop rather than written here.
        /// </summary>
        public virtual extern event _ICoreScannerEvents_ImageEventEventHandler ImageEvent;
        public virtual extern event _ICoreScannerEvents_VideoEventEventHandler VideoEvent;
        public virtual extern event _ICoreScannerEvents_BarcodeEventEventHandler BarcodeEvent;
        public virtual extern event _ICoreScannerEvents_PNPEventEventHandler PNPEvent;
        public virtual extern event _ICoreScannerEvents_CommandResponseEventEventHandler CommandResponseEvent;
        public virtual extern event _ICoreScannerEvents_ScanRMDEventEventHandler ScanRMDEvent;
        public virtual extern event _ICoreScannerEvents_IOEventEventHandler IOEvent;
        public virtual extern event _ICoreScannerEvents_ScannerNotificationEventEventHandler ScannerNotificationEvent;
    }

    internal sealed partial class _ICoreScannerEvents_EventProvider
    {
        /// <summary>
        /// Each accessor only forwards to the provider's add_ or remove_ method of the same event
        /// name.
        /// </summary>
        event _ICoreScannerEvents_ImageEventEventHandler _ICoreScannerEvents_Event.ImageEvent { add { add_ImageEvent(value); } remove { remove_ImageEvent(value); } }
        event _ICoreScannerEvents_VideoEventEventHandler _ICoreScannerEvents_Event.VideoEvent { add { add_VideoEvent(value); } remove { remove_VideoEvent(value); } }
        event _ICoreScannerEvents_BarcodeEventEventHandler _ICoreScannerEvents_Event.BarcodeEvent { add { add_BarcodeEvent(value); } remove { remove_BarcodeEvent(value); } }
        event _ICoreScannerEvents_PNPEventEventHandler _ICoreScannerEvents_Event.PNPEvent { add { add_PNPEvent(value); } remove { remove_PNPEvent(value); } }
        event _ICoreScannerEvents_CommandResponseEventEventHandler _ICoreScannerEvents_Event.CommandResponseEvent { add { add_CommandResponseEvent(value); } remove { remove_CommandResponseEvent(value); } }
        event _ICoreScannerEvents_ScanRMDEventEventHandler _ICoreScannerEvents_Event.ScanRMDEvent { add { add_ScanRMDEvent(value); } remove { remove_ScanRMDEvent(value); } }
        event _ICoreScannerEvents_IOEventEventHandler _ICoreScannerEvents_Event.IOEvent { add { add_IOEvent(value); } remove { remove_IOEvent(value); } }
        event _ICoreScannerEvents_ScannerNotificationEventEventHandler _ICoreScannerEvents_Event.ScannerNotificationEvent { add { add_ScannerNotificationEvent(value); } remove { remove_ScannerNotificationEvent(value); } }

        /// <summary>
        /// Called by Dispose: detaches every sink still advised and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            // The whole teardown runs under the lock on this object. Exit sits in finally, so the
            // lock is released even if Unadvise or ReleaseComObject throws.
            Monitor.Enter(this);
            try
            {
                // A null connection point means the teardown already ran or never connected, so a
                // repeated call does nothing.
                if (m_ConnectionPoint == null)
                    return;
                // Every sink cookie is unadvised before its connection point is released, because
                // the cookies are only valid on that connection point.
                foreach (_ICoreScannerEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                // Clearing both fields makes any later call return at the null check above.
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
