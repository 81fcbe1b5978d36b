/*
 * Progress report for unregistering hosts, carrying the host address as a string and any error
 * alongside the base percentage and user state. Neither value is checked, so either may be null.
 */
using System;

namespace VeltaVan
{
    /// <summary>
    /// Provides data for the ProgressChanged event that occurs when an asynchronous call to unregister hosts completes.
    /// </summary>
    public class UnregisterHostsProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        #region Private Fields
        private string hostIpAddress;
        private Exception error;
        #endregion //Private Fields

        #region Constructors
        /// <summary>
        /// The error comes before the percentage in this parameter list, unlike
        /// RsmProgressChangedEventArgs, where it comes last. The percentage and user state go
        /// straight to the base.
        /// </summary>
        public UnregisterHostsProgressChangedEventArgs(string hostIpAddress, Exception error, 
            int progressPercentage, object userState) :
            base(progressPercentage, userState)
        {
            this.hostIpAddress = hostIpAddress;
            this.error = error;
        }
        #endregion //Constructors

        #region Public Properties
        public string HostIpAddress { get { return hostIpAddress; } }

        public Exception Error { get { return error; } }
        #endregion // Public Properties
    }
}
