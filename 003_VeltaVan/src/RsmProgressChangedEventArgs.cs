/*
 * Progress report that adds a scanner response and an optional exception to the base percentage
 * and user state.
 */
using System;

namespace VeltaVan
{
    /// <summary>
    /// Provides data for the ProgressChanged event.
    /// </summary>
    public class RsmProgressChangedEventArgs : System.ComponentModel.ProgressChangedEventArgs
    {
        #region Private Fields
        private IScannerResponse response;
        private Exception error;
        #endregion //Private Fields
        
        #region Constructors
        /// <summary>
        /// This form passes a null error, so Error is null for reports built through it. Both
        /// constructors hand the percentage and user state straight to the base.
        /// </summary>
        public RsmProgressChangedEventArgs(int progressPercentage, object userState, IScannerResponse response)
            : this(progressPercentage, userState, response, null) {}

        public RsmProgressChangedEventArgs(int progressPercentage, object userState, IScannerResponse response, Exception error)
            : base(progressPercentage, userState)
        {
            this.response = response;
            this.error = error;
        }
        #endregion //Constructors

        #region Public Properties
        public IScannerResponse Response { get { return response; } }
        public Exception Error { get { return error; } }
        #endregion //Public Properties
    }
}
