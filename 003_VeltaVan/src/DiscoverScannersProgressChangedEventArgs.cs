/*
 * Carries one discovery progress report: the host address as a string, any error, and the scanners
 * found, alongside the percentage and user state held by the ProgressChangedEventArgs base.
 * ToString renders all of these as one line of text.
 */
using System;
using System.Text;

namespace VeltaVan
{
    /// <summary>
    /// Provides data for the ProgressChanged event.
    /// </summary>
    public class DiscoverScannersProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        #region Private Fields
        private string hostIpAddress;
        private IScanner[] results;
        private Exception error;
        #endregion //Private Fields

        #region Constructors
        public DiscoverScannersProgressChangedEventArgs(string hostIpAddress, Exception error, 
            IScanner[] results, int progressPercentage, object userState) :
            base(progressPercentage, userState)
        {
            this.hostIpAddress = hostIpAddress;
            this.results = results;
            this.error = error;
        }
        #endregion //Constructors

        #region Public Properties
        public string HostIpAddress { get { return hostIpAddress; } }

        public Exception Error { get { return error; } }

        public IScanner[] Results { get { return results; } }
        #endregion //Public Properties

        #region Public Methods
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A null result array prints as an empty scanner list instead of throwing. Each
            // scanner is written as [Model, SerialNumber] with no separator, so two scanners give
            // "[M1, S1][M2, S2]". The entries themselves are not checked for null.
            if (results != null)
                foreach (IScanner scanner in results)
                {
                    sb.Append(String.Format("[{0}, {1}]", scanner.Model, scanner.SerialNumber));
                }
            return String.Format("DiscoverScannersProgressChangedEventArgs  host = {0}, progress = {1}, scanners = {2}",
                hostIpAddress, ProgressPercentage, sb.ToString());
        }
        #endregion // Public Methods
    }
}
