/*
 * Wraps a list of scanners as a progress-changed event argument and renders it as one log-friendly
 * line.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using MeltaLor;

namespace NGScannerCommunication
{
    public class GetScannersProgressChangedEventArgs : ProgressChangedEventArgs
    {
        //Fields.	
        private List<RSMScanner> scanners = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="progressPercentage">progress, now always 1</param>
        /// <param name="userState">user state</param>
        public GetScannersProgressChangedEventArgs(List<RSMScanner> scanners, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            // Keeps the caller's list itself, so it may be null; both ToString here and Logger.Log
            // tolerate a null list.
            this.scanners = scanners;
        }

        public List<RSMScanner> Scanners
        {
            get { return scanners; }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (scanners != null)
            {
                foreach (RSMScanner scanner in scanners)
                {
                    sb.Append(string.Format("[{0}, {1}]", scanner.Model, scanner.SerialNumber));
                }
            }

            // Each scanner adds one [Model, SerialNumber] pair with no separator, for example
            // scanners = [DS3578, S1][LS4278, S2]; a null list prints nothing after scanners =.
            return string.Format("GetScannersProgressChangedEventArgs  scanners = {1},  userState = {0}", UserState, sb.ToString());
        }
    }
}
