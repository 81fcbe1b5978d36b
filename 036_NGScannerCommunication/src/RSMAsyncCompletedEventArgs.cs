using System;
using System.ComponentModel;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// Class containing Async completed event arguments
    /// </summary>
    public class RSMAsyncCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Adds the operation's RSM status on top of the Error, Cancelled and UserState held by the
        /// base class.
        /// </summary>
        private RSMStatus status;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="status">status of the completed operation</param>
        /// <param name="error">error that occurred, if any</param>
        /// <param name="cancelled">whether the operation was cancelled</param>
        /// <param name="userState">user state</param>
        public RSMAsyncCompletedEventArgs(RSMStatus status,
                                          Exception error,
                                          bool cancelled,
                                          object userState)
            : base(error, cancelled, userState)
        {
            this.status = status;
        }

        /// <summary>
        /// Reading Status does not call RaiseExceptionIfNecessary, so it does not throw when Error
        /// is set or the call was cancelled.
        /// </summary>
        public RSMStatus Status
        {
            get { return status; }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Shows only Status and UserState. Error and Cancelled are not included.
            return string.Format("RSMAsyncCompletedEventArgs  Status = {0} UserState = {1}", status, UserState);
        }
    }
}
