/*
 * Connects .NET code to a COM scanner object and relays its COM events to .NET delegates.
 * ICoreScanner and CCoreScannerClass declare the dispatch methods the COM object exposes, and
 * _ICoreScannerEvents declares the eight event callbacks it raises.
 * _ICoreScannerEvents_EventProvider gets one connection point from the object's connection point
 * container on the first handler added. Each add_ call then subscribes a fresh
 * _ICoreScannerEvents_SinkHelper with Advise and keeps its cookie in a shared list. The matching
 * remove_ call unsubscribes that sink, and when the last sink goes it releases the connection
 * point, so a later add starts over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace CoreScanner
{
    /// <summary>
    /// One sink receives every event method on the COM event interface, but each instance has only
    /// the single delegate field set by the add_ call that created it, so it forwards just that one
    /// kind of event.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ICoreScannerEvents_SinkHelper : _ICoreScannerEvents
    {
        /// <summary>
        /// Handler fields, one per event method; each holds the delegate stored by the provider's
        /// add_ call, or null; the provider's remove_ calls compare against these fields to find
        /// the sink to drop.
        /// </summary>
        public _ICoreScannerEvents_ImageEventEventHandler m_ImageEventDelegate;
        public _ICoreScannerEvents_VideoEventEventHandler m_VideoEventDelegate;
        public _ICoreScannerEvents_BarcodeEventEventHandler m_BarcodeEventDelegate;
        public _ICoreScannerEvents_PNPEventEventHandler m_PNPEventDelegate;
        public _ICoreScannerEvents_CommandResponseEventEventHandler m_CommandResponseEventDelegate;
        public _ICoreScannerEvents_ScanRMDEventEventHandler m_ScanRMDEventDelegate;
        public _ICoreScannerEvents_IOEventEventHandler m_IOEventDelegate;
        public _ICoreScannerEvents_ScannerNotificationEventEventHandler m_ScannerNotificationEventDelegate;
        /// <summary>
        /// Advise cookie for this sink's subscription; the provider passes it back to Unadvise when
        /// the handler is removed.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Passes every argument straight to the stored handler; because imageData and scannerData
        /// are ref, anything the handler assigns to them flows back to this method's caller.
        /// </summary>
        public void ImageEvent(short eventType, int size, short imageFormat, ref object imageData, ref string scannerData)
        {
            // A null delegate means this sink was created for some other event (or its handler is
            // not stored yet), so the call is ignored.
            if (m_ImageEventDelegate != null)
                m_ImageEventDelegate(eventType, size, imageFormat, ref imageData, ref scannerData);
        }

        /// <summary>
        /// Same forwarding pattern for video data: the size and the ref data object pass through
        /// unchanged to the handler.
        /// </summary>
        public void VideoEvent(short eventType, int size, ref object videoData, ref string scannerData)
        {
            // Dropped when this sink was registered for a different event.
            if (m_VideoEventDelegate != null)
                m_VideoEventDelegate(eventType, size, ref videoData, ref scannerData);
        }

        /// <summary>
        /// Forwards scan data text; the string is ref, so a handler assignment is visible to the
        /// caller after the call.
        /// </summary>
        public void BarcodeEvent(short eventType, ref string scanData)
        {
            // Null unless this sink came from add_BarcodeEvent.
            if (m_BarcodeEventDelegate != null)
                m_BarcodeEventDelegate(eventType, ref scanData);
        }

        /// <summary>
        /// Forwards the event type and the ref data string to the stored handler.
        /// </summary>
        public void PNPEvent(short eventType, ref string pnpData)
        {
            // Null unless this sink came from add_PNPEvent.
            if (m_PNPEventDelegate != null)
                m_PNPEventDelegate(eventType, ref pnpData);
        }

        /// <summary>
        /// Forwards the status code and response text; the first argument is a status, not an event
        /// type like the others.
        /// </summary>
        public void CommandResponseEvent(short status, ref string responseData)
        {
            // Null unless this sink came from add_CommandResponseEvent.
            if (m_CommandResponseEventDelegate != null)
                m_CommandResponseEventDelegate(status, ref responseData);
        }

        /// <summary>
        /// Forwards the event type and the ref data string to the stored handler.
        /// </summary>
        public void ScanRMDEvent(short eventType, ref string rmdData)
        {
            // Null unless this sink came from add_ScanRMDEvent.
            if (m_ScanRMDEventDelegate != null)
                m_ScanRMDEventDelegate(eventType, ref rmdData);
        }

        /// <summary>
        /// The only event with no ref arguments: a short and a single byte are passed by value, so
        /// the handler cannot change anything for the caller.
        /// </summary>
        public void IOEvent(short type, byte data)
        {
            // Null unless this sink came from add_IOEvent.
            if (m_IOEventDelegate != null)
                m_IOEventDelegate(type, data);
        }

        /// <summary>
        /// Forwards the notification type and the ref data string to the stored handler.
        /// </summary>
        public void ScannerNotificationEvent(short notificationType, ref string scannerData)
        {
            // Null unless this sink came from add_ScannerNotificationEvent.
            if (m_ScannerNotificationEventDelegate != null)
                m_ScannerNotificationEventDelegate(notificationType, ref scannerData);
        }

        /// <summary>
        /// Internal, so sinks are made only inside this assembly; every field starts empty and is
        /// filled by the provider after Advise succeeds.
        /// </summary>
        internal _ICoreScannerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ImageEventDelegate = null;
            m_VideoEventDelegate = null;
            m_BarcodeEventDelegate = null;
            m_PNPEventDelegate = null;
            m_CommandResponseEventDelegate = null;
            m_ScanRMDEventDelegate = null;
            m_IOEventDelegate = null;
            m_ScannerNotificationEventDelegate = null;
        }
    }

    internal sealed partial class _ICoreScannerEvents_EventProvider : _ICoreScannerEvents_Event, IDisposable
    {
        /// <summary>
        /// Container given to the constructor; it is kept for the provider's whole life so Init can
        /// ask it again after the connection point has been released.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised, in the order they were added; null before the first add and
        /// again after the last removal.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add; it is also set back to null by the removal that empties the
        /// list, which is how the add_ methods know to call Init again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Must run under the provider's lock. It looks up the connection point and starts an empty
        /// sink list, replacing any earlier list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            // The identifier of the connection point to request is built from this fixed byte
            // table.
            Guid guid = new Guid(new byte[] { 0x8b, 0x3d, 0x1e, 0x98, 0x56, 0xc7, 0x95, 0x41, 0xa7, 0x2, 0xf1, 0x98, 0x96, 0x50, 0x31, 0xc6 });
            // A failing lookup surfaces as an exception, which leaves m_ConnectionPoint null, so
            // the calling add_ method adds nothing and the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The list is created only after the lookup succeeds, so the list and the connection
            // point are set together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes one new sink per call, so adding the same handler twice creates two
        /// subscriptions and delivers each image event to it twice.
        /// </summary>
        public void add_ImageEvent(_ICoreScannerEvents_ImageEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            // Locking on the provider itself serialises every add_ and remove_ method, which share
            // the list and connection point.
            Monitor.Enter(this);
            try
            {
                // First subscription, or first after everything was removed: fetch the connection
                // point and a new list.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                // Advise comes before the handler is stored, and any call that reaches the sink in
                // between finds a null delegate and does nothing; if Advise throws, the sink is
                // never listed.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is stored on the sink so remove_ImageEvent can pass it to Unadvise
                // later.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ImageEventDelegate = handler;
                // Listed only after a successful Advise, so every listed sink has a live cookie.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Releases the lock even when Init or Advise throws.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes the first sink whose image handler equals the given one; if none matches,
        /// or nothing was ever added, it does nothing.
        /// </summary>
        public void remove_ImageEvent(_ICoreScannerEvents_ImageEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                // Null list means nothing is subscribed, so there is nothing to remove.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read before removal and is not updated after RemoveAt, which is
                    // safe only because the loop breaks right after removing.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate equality compares targets and methods, so a new delegate
                            // made from the same method and object still matches the stored one.
                            if ((eventSinkHelper.m_ImageEventDelegate != null) && eventSinkHelper.m_ImageEventDelegate.Equals(handler))
                            {
                                // Removed from the list before Unadvise, so the list no longer
                                // holds this sink even if Unadvise then throws.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // count is the size before removal; for example, with one sink
                                // count is 1, the list is now empty, and the connection point is
                                // released.
                                if (count <= 1)
                                {
                                    // Drops the runtime's reference to the connection point now
                                    // that no sinks use it.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Clearing both fields makes further removes no-ops and makes
                                    // the next add_ call run Init again.
                                    m_aEventSinkHelpers = null;
                                }
                                // Only one matching sink is removed per call, so a handler added
                                // twice needs two removes.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps as add_ImageEvent, storing the handler in the video field of a new
        /// sink.
        /// </summary>
        public void add_VideoEvent(_ICoreScannerEvents_VideoEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                // Lazily fetches the connection point on the first subscription of any kind.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                // Advise before storing the handler; an Advise failure leaves the list unchanged.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_VideoEventDelegate = handler;
                // Each video handler gets its own sink and cookie.
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Looks only at sinks whose video field is set, so handlers for other events are never
        /// removed here.
        /// </summary>
        public void remove_VideoEvent(_ICoreScannerEvents_VideoEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_VideoEventDelegate != null) && eventSinkHelper.m_VideoEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Pre-removal count of 1 means this was the last sink of any kind,
                                // not just the last video sink.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps, storing the handler in the barcode field of a new sink.
        /// </summary>
        public void add_BarcodeEvent(_ICoreScannerEvents_BarcodeEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                // Each call gets its own cookie from the connection point.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_BarcodeEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal barcode handler.
        /// </summary>
        public void remove_BarcodeEvent(_ICoreScannerEvents_BarcodeEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_BarcodeEventDelegate != null) && eventSinkHelper.m_BarcodeEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // Release happens only when the whole list empties, so other event
                                // subscriptions keep the connection point alive.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps, storing the handler in the PNP field of a new sink.
        /// </summary>
        public void add_PNPEvent(_ICoreScannerEvents_PNPEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                // The new sink joins every sink already advised on the same connection point.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_PNPEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal PNP handler; if none matches, nothing changes.
        /// </summary>
        public void remove_PNPEvent(_ICoreScannerEvents_PNPEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_PNPEventDelegate != null) && eventSinkHelper.m_PNPEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps, storing the handler in the command response field of a new sink.
        /// </summary>
        public void add_CommandResponseEvent(_ICoreScannerEvents_CommandResponseEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                // Advise failure propagates to the caller after the finally block releases the
                // lock.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_CommandResponseEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal command response handler.
        /// </summary>
        public void remove_CommandResponseEvent(_ICoreScannerEvents_CommandResponseEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_CommandResponseEventDelegate != null) && eventSinkHelper.m_CommandResponseEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                // count still holds the size before RemoveAt, so this tests
                                // whether the list is now empty.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps, storing the handler in the ScanRMD field of a new sink.
        /// </summary>
        public void add_ScanRMDEvent(_ICoreScannerEvents_ScanRMDEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ScanRMDEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal ScanRMD handler.
        /// </summary>
        public void remove_ScanRMDEvent(_ICoreScannerEvents_ScanRMDEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_ScanRMDEventDelegate != null) && eventSinkHelper.m_ScanRMDEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps, storing the handler in the IO field of a new sink.
        /// </summary>
        public void add_IOEvent(_ICoreScannerEvents_IOEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_IOEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal IO handler.
        /// </summary>
        public void remove_IOEvent(_ICoreScannerEvents_IOEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_IOEventDelegate != null) && eventSinkHelper.m_IOEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same subscribe steps, storing the handler in the notification field of a new sink.
        /// </summary>
        public void add_ScannerNotificationEvent(_ICoreScannerEvents_ScannerNotificationEventEventHandler handler)
        {
            _ICoreScannerEvents_SinkHelper sinkHelper;
            int cookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _ICoreScannerEvents_SinkHelper();
                cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ScannerNotificationEventDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal notification handler; with the last sink gone,
        /// the connection point is released.
        /// </summary>
        public void remove_ScannerNotificationEvent(_ICoreScannerEvents_ScannerNotificationEventEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            _ICoreScannerEvents_SinkHelper eventSinkHelper = (_ICoreScannerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((eventSinkHelper.m_ScannerNotificationEventDelegate != null) && eventSinkHelper.m_ScannerNotificationEventDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only casts and stores the container, which asks the COM object for the interface and
        /// throws InvalidCastException if it lacks it; the connection point is not looked up until
        /// the first add.
        /// </summary>
        public _ICoreScannerEvents_EventProvider(object connectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)connectionPointContainer;
        }

        /// <summary>
        /// Runs the finalizer's cleanup directly, then stops the garbage collector from running
        /// that finalizer again.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Dual interface of the scanner object; the DispId values fix each method's dispatch slot, and
    /// every result code comes back through the status out parameter instead of an exception.
    /// </summary>
    [ComImport]
    [Guid("2105896C-2B38-4031-BD0B-7A9C4A39FB93")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ICoreScanner
    {
        /// <summary>
        /// Takes the application handle plus an array of types whose length is passed separately in
        /// lengthOfTypes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Open([In] int appHandle, [In] Array sfTypes, [In] short lengthOfTypes, [Out] out int status);
        /// <summary>
        /// Takes the same application handle used with Open.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Close([In] int appHandle, [Out] out int status);
        /// <summary>
        /// The caller supplies sfScannerIDList, which is marshalled both ways so the COM side can
        /// fill it; the count and an XML string come back as out values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void GetScanners([Out] out short numberOfScanners, [In][Out] Array sfScannerIDList, [Out][MarshalAs(UnmanagedType.BStr)] out string outXML, [Out] out int status);
        /// <summary>
        /// Sends an opcode with XML input and waits for XML output; inXML is ref, so the string may
        /// change during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void ExecCommand([In] int opcode, [In][MarshalAs(UnmanagedType.BStr)] ref string inXML, [Out][MarshalAs(UnmanagedType.BStr)] out string outXML, [Out] out int status);
        /// <summary>
        /// Same opcode and XML input as ExecCommand, but it returns only a status and no output
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void ExecCommandAsync([In] int opcode, [In][MarshalAs(UnmanagedType.BStr)] ref string inXML, [Out] out int status);
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("9F8D4F16-0F61-4A38-98B3-1F6F80F11C87")]
    [ComSourceInterfaces("CoreScanner._ICoreScannerEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public partial class CCoreScannerClass : ICoreScanner, CCoreScanner, _ICoreScannerEvents_Event
    {
        /// <summary>
        /// Extern members have no .NET body; calls go to the COM object through the matching
        /// DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Open([In] int appHandle, [In] Array sfTypes, [In] short lengthOfTypes, out int status);
        /// <summary>
        /// Bound by DispId 2, as on ICoreScanner.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Close([In] int appHandle, out int status);
        /// <summary>
        /// Bound by DispId 3; the caller's array is marshalled in and back out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void GetScanners([Out] out short numberOfScanners, [In][Out] Array sfScannerIDList, [Out][MarshalAs(UnmanagedType.BStr)] out string outXML, [Out] out int status);
        /// <summary>
        /// Bound by DispId 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void ExecCommand([In] int opcode, [In][MarshalAs(UnmanagedType.BStr)] ref string inXML, [Out][MarshalAs(UnmanagedType.BStr)] out string outXML, [Out] out int status);
        /// <summary>
        /// Bound by DispId 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void ExecCommandAsync([In] int opcode, [In][MarshalAs(UnmanagedType.BStr)] ref string inXML, [Out] out int status);
    }

    /// <summary>
    /// Dispatch-only event interface that the COM object calls back; its eight DispIds correspond
    /// to the eight forwarding methods on the sink helper.
    /// </summary>
    [ComImport]
    [Guid("981E3D8B-C756-4195-A702-F198965031C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICoreScannerEvents
    {
        /// <summary>
        /// Image payload arrives as a variant object alongside its size and format codes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void ImageEvent([In] short eventType, [In] int size, [In] short imageFormat, [In][MarshalAs(UnmanagedType.Struct)] ref object sfImageData, [In][MarshalAs(UnmanagedType.BStr)] ref string pScannerData);
        /// <summary>
        /// Video payload arrives as a variant object alongside its size.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void VideoEvent([In] short eventType, [In] int size, [In][MarshalAs(UnmanagedType.Struct)] ref object sfvideoData, [In][MarshalAs(UnmanagedType.BStr)] ref string pScannerData);
        /// <summary>
        /// Scan data arrives as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void BarcodeEvent([In] short eventType, [In][MarshalAs(UnmanagedType.BStr)] ref string pscanData);
        /// <summary>
        /// Plug-and-play data arrives as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void PNPEvent([In] short eventType, [In][MarshalAs(UnmanagedType.BStr)] ref string ppnpData);
        /// <summary>
        /// Carries a status code and response text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void CommandResponseEvent([In] short status, [In][MarshalAs(UnmanagedType.BStr)] ref string prspData);
        /// <summary>
        /// RMD data arrives as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void ScanRMDEvent([In] short eventType, [In][MarshalAs(UnmanagedType.BStr)] ref string prmdData);
        /// <summary>
        /// The only event passing plain values: a short and one byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void IOEvent([In] short type, [In] byte data);
        /// <summary>
        /// Notification type plus scanner data text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FSource)]
        void ScannerNotificationEvent([In] short notificationType, [In][MarshalAs(UnmanagedType.BStr)] ref string pScannerData);
    }

    /// <summary>
    /// Handler types are hidden from COM; each has the same parameters and marshalling as its event
    /// method so the sink can forward arguments unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_BarcodeEventEventHandler([In] short eventType, [In][MarshalAs(UnmanagedType.BStr)] ref string pscanData);

    /// <summary>
    /// Matches CommandResponseEvent.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_CommandResponseEventEventHandler([In] short status, [In][MarshalAs(UnmanagedType.BStr)] ref string prspData);

    /// <summary>
    /// Matches IOEvent; both arguments are by value.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_IOEventEventHandler([In] short type, [In] byte data);

    /// <summary>
    /// Matches ImageEvent, including the variant marshalling of the image data.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_ImageEventEventHandler([In] short eventType, [In] int size, [In] short imageFormat, [In][MarshalAs(UnmanagedType.Struct)] ref object sfImageData, [In][MarshalAs(UnmanagedType.BStr)] ref string pScannerData);

    /// <summary>
    /// Matches PNPEvent.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_PNPEventEventHandler([In] short eventType, [In][MarshalAs(UnmanagedType.BStr)] ref string ppnpData);

    /// <summary>
    /// Matches ScanRMDEvent.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_ScanRMDEventEventHandler([In] short eventType, [In][MarshalAs(UnmanagedType.BStr)] ref string prmdData);

    /// <summary>
    /// Matches ScannerNotificationEvent.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_ScannerNotificationEventEventHandler([In] short notificationType, [In][MarshalAs(UnmanagedType.BStr)] ref string pScannerData);

    /// <summary>
    /// Matches VideoEvent, including the variant marshalling of the video data.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICoreScannerEvents_VideoEventEventHandler([In] short eventType, [In] int size, [In][MarshalAs(UnmanagedType.Struct)] ref object sfvideoData, [In][MarshalAs(UnmanagedType.BStr)] ref string pScannerData);
}
