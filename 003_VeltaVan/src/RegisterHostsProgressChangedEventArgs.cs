using System;

namespace VeltaVan
{
    /// <summary>
    /// Provides data for the ProgressChanged event that occurs when an asynchronous call to the <see cref="VeltaVan.ICsi.RegisterHostsAsync"/> method completes.
    /// </summary>
    public class RegisterHostsProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        #region Private Fields
        private string hostIpAddress;
        private Exception error;
        #endregion //Private Fields

        #region Constructors
        /// <summary>
        /// The host is carried as a string, not an IPAddress, and is stored without parsing or
        /// validation; error is null when registering that host succeeded.
        /// </summary>
        public RegisterHostsProgressChangedEventArgs(string hostIpAddress, Exception error, 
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
