/*
 * Carries results of the background scanner configuration to event subscribers. After each
 * parameter group is written, ConfigureScanner raises a progress args holding the status, the
 * attribute list returned for that group and the share of parsed parameters sent so far; once the
 * loop ends it raises a completion args with the final status. User state passes through the base
 * classes unchanged, and both types override ToString so the logger records their contents.
 */
using System;
using System.ComponentModel;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// ConfigureSPCIScannerProgressChangedEventArgs
    /// </summary>
    public class ConfigureSPCIScannerProgressChangedEventArgs : ProgressChangedEventArgs
    {
        // State of an asynchronous operation
        private SPCIScanner scanner;
        private SPCIStatus status;
        /// <summary>
        /// Attribute list rebuilt from the values returned for the current group only, not the
        /// whole configuration.
        /// </summary>
        private string configuration;

        /// <summary>
        /// The percentage is integer division over parameters sent so far, so 30 of 120 gives 25.
        /// </summary>
        public ConfigureSPCIScannerProgressChangedEventArgs(SPCIScanner scanner, 
            SPCIStatus status, string configuration, int progressPercentage, object userState) 
            : base(progressPercentage, userState)
        {
            this.scanner = scanner;
            this.status = status;
            this.configuration = configuration;
        }

        public SPCIScanner Scanner
        {
            get { return this.scanner; }
        }

        public SPCIStatus Status
        {
            get { return this.status; }
        }

        public string Configuration
        {
            get { return this.configuration; }
        }

        public override string ToString()
        {
            return string.Format("ConfigureSPCIScannerProgressChangedEventArgs " + 
                " Status = {0}, Progress = {1}, UserState = {2}, Configuration = {3}", 
                this.status, this.ProgressPercentage, this.UserState, this.configuration);
        }
    }

    /// <summary>
    /// SPCIAsyncCompletedEventArgs
    /// </summary>
    public class SPCIAsyncCompletedEventArgs : AsyncCompletedEventArgs
    {
        // Member variables
        private SPCIStatus status;

        public SPCIAsyncCompletedEventArgs(SPCIStatus status, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            this.status = status;
        }

        public SPCIStatus Status
        {
            get { return this.status; }
        }

        public override string ToString()
        {
            return string.Format("SPCIAsyncCompletedEventArgs " +
                " Status = {0} UserState = {1}", this.status, this.UserState);
        }
    }
}
