/*
 * Holds the state of one asynchronous worker call: the caller's user state, the worker thread, and
 * either a single host address or a start/end address range. It also carries progress counters, a
 * cancellation flag, scanner arrays, firmware-download options and a captured exception. The three
 * constructors all lead to the four-argument one, which chooses between a single host and a range
 * by checking whether an end address was given. Apart from the user state, worker thread and range
 * ends, every value can be set after construction, so a worker and whoever reads this object
 * exchange results through it. No locking is done here.
 */
using System;
using System.Net;
using System.Threading;

namespace VeltaVan
{
    /// <summary>
    /// Provides application-specific information regarding asynchronous worker methods to the completion event handler.
    /// </summary>
    internal class AsyncCallState
    {
        #region Private Fields
        private object userState;
        private IPAddress hostIpAddress;
        private IPAddress startIpAddress;
        private IPAddress endIpAddress;
        private Thread workerThread;

        /// <summary>
        /// Counters start at zero and arrays at null, and they stay that way until a worker assigns
        /// them, so readers must handle null arrays.
        /// </summary>
        private bool cancelled = false;
        private int totalCount = 0;
        private int triedCount = 0;
        private IScannerQuery[] scannerQueries = null;
        private IScanner[] scanners = null;
        private IScannerAttributeValues[] scannerAttributeValues = null;
        private bool bulkFirmwareDownload = false;
        private String firmwareFilePath = null;

        private Exception error = null;
        private bool firmwareUpdateCalled = false;
        #endregion //Private Fields

        #region Constructors
        public AsyncCallState(object userState, Thread workerThread) :
            this(userState, workerThread, null, null) { }

        public AsyncCallState(object userState, Thread workerThread, IPAddress hostIpAddress) :
            this(userState, workerThread, hostIpAddress, null) { }

        public AsyncCallState(object userState, Thread workerThread, IPAddress startIpAddress, IPAddress endIpAddress)
        {
            this.userState = userState;
            this.workerThread = workerThread;
            if (endIpAddress == null)
                this.hostIpAddress = startIpAddress;
            else
            {
                this.startIpAddress = startIpAddress;
                this.endIpAddress = endIpAddress;
            }
        }
        #endregion //Constructors

        #region Public Properties
        public object UserState { get { return userState; } }

        /// <summary>
        /// This is the only address with a setter; the start and end addresses are fixed at
        /// construction.
        /// </summary>
        public IPAddress HostIpAddress 
        { 
            get { return hostIpAddress; } 
            set { hostIpAddress = value; }
        }

        public IPAddress StartIpAddress { get { return startIpAddress; } }

        public IPAddress EndIpAddress { get { return endIpAddress; } }

        public Thread WorkerThread { get { return workerThread; } }

        public bool Cancelled
        {
            get { return cancelled; }
            set { cancelled = value; }
        }

        public int TotalCount
        {
            get { return totalCount; }
            set { totalCount = value; }
        }

        public int TriedCount
        {
            get { return triedCount; }
            set { triedCount = value; }
        }

        public IScannerQuery[] ScannerQueries
        {
            get { return scannerQueries; }
            set { scannerQueries = value; }
        }

        public IScanner[] Scanners
        {
            get { return scanners; }
            set { scanners = value; }
        }

        public IScannerAttributeValues[] ScannerAttributeValues
        {
            get { return scannerAttributeValues; }
            set { scannerAttributeValues = value; }
        }

        public bool BulkFirmwareDownload
        {
            get { return bulkFirmwareDownload; }
            set { bulkFirmwareDownload = value; }
        }

        public String FirmwareFilePath
        {
            get { return firmwareFilePath; }
            set { firmwareFilePath = value; }
        }

        public Exception Error
        {
            get { return error; }
            set { error = value; }
        }

        public bool FirmwareUpdateCalled
        {
            get { return firmwareUpdateCalled; }
            set { firmwareUpdateCalled = value; }
        }
        #endregion //Public Properties
    }
}
