using System;
using System.Text;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// Provides arguments for a ScannerDiscovery event
    /// </summary>
    public class RSMScannerDiscoveryArgs : EventArgs
    {
        //Fields
        private RSMScanner[] scanners;
        /// <summary>
        /// True when scanners were found, false for a discrepancy that the caller must handle.
        /// </summary>
        private bool isFound;

        /// <summary>
        /// Constructor defining IsFound and one or more scanners.
        /// </summary>
        /// <param name="scanners">An array of one or more scanners for which this event has been fired.</param>
        /// <param name="isFound">True if the scanner has been found, false for a Scanner discrepancy</param>
        public RSMScannerDiscoveryArgs(RSMScanner[] scanners, bool isFound)
        {
            // The array reference is stored as given, so later changes by the caller show through
            // Scanners.
            this.scanners = scanners;
            this.isFound = isFound;
        }

        /// <summary>
        /// Constructor defining IsFound and one or more scanners.
        /// </summary>
        /// <param name="scanner">The scanner for which this event was fired.</param>
        /// <param name="isFound">True if the scanner has been found, false for a Scanner discrepancy</param>
        public RSMScannerDiscoveryArgs(RSMScanner scanner, bool isFound)
        {
            // Wraps the single scanner so Scanners is always an array. A null scanner gives a
            // one-element array holding null.
            scanners = new RSMScanner[1];
            scanners[0] = scanner;
            this.isFound = isFound;
        }
        /// <summary>
        /// Information about the scanner that raised the discovery event
        /// </summary>
        public RSMScanner[] Scanners
        {
            get
            {
                return scanners;
            }
        }

        /// <summary>
        /// Whether or not the event was raised for finding a new scanner (true)
        /// or for generating a discrepancy event tht needs ot be handled by the caller (false)
        /// </summary>
        public bool IsFound
        {
            get
            {
                return isFound;
            }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Produces, for example, "RSMScannerDiscoveryArgs IsFound = True[DS3578, 123]".
            string msg = string.Format("RSMScannerDiscoveryArgs IsFound = {0}", isFound);
            StringBuilder s = new StringBuilder(msg);
            if (scanners != null)
            {
                foreach (RSMScanner sc in scanners)
                {
                    msg = string.Format("[{0}, {1}]", sc.Model, sc.SerialNumber);
                    s.Append(msg);
                }
            }
            return s.ToString();
        }

    }
}
