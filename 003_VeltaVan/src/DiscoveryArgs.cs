/*
 * Event data reporting a discovery status together with the scanners found. The status is fixed at
 * construction, while internal code can replace the scanner array later through SetScanners.
 */
using System;
using System.Text;

namespace VeltaVan
{
    /// <summary>
    /// Provides data for the Notification event that occurs when an asynchronous call to the <see cref="IRsm.DiscoverScanners"/> method completes.
    /// </summary>
    public class DiscoveryArgs : System.EventArgs
    {
        #region Private Fields
        private DiscoveryStatusValues status;
        private IScanner[] scanners;
        #endregion //Private Fields

        #region Constructors
        /// <summary>
        /// Initializes a new instance of DiscoveryArgs.
        /// </summary>
        public DiscoveryArgs(DiscoveryStatusValues status, IScanner[] scanners)
        {
            this.scanners = scanners;
            this.status = status;
        }
        #endregion //Constructors

        #region Internal Properties
        /// <summary>
        /// Although it sits in the properties region, this is a method that swaps the stored array
        /// reference, so one args object can carry an updated list. The array is stored as given.
        /// </summary>
        internal void SetScanners(IScanner[] scanners)
        {
            this.scanners = scanners;
        }
        #endregion

        #region Public Methods
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Null scanners print as an empty list. Each scanner is written as [Model,
            // SerialNumber], back to back, after the status value.
            if (scanners != null)
                foreach (IScanner scanner in scanners)
                {
                    sb.Append(String.Format("[{0}, {1}]", scanner.Model, scanner.SerialNumber));
                }
            return String.Format("DiscoveryArgs  Status = {0} scanners = {1}", status, sb.ToString());
        }
        #endregion // Public Methods

        #region Public Properties
        public DiscoveryStatusValues Status { get { return status; } }

        public IScanner[] Scanners { get { return scanners; } }
        #endregion //Public Properties
    }
}
