/*
 * Reports firmware update progress for one scanner together with elapsed and remaining time. The
 * base ProgressChangedEventArgs holds the percentage and user state, and the two TimeSpan values
 * are kept exactly as the caller supplies them, since nothing here derives one from the other.
 */
using System.ComponentModel;
using System.Xml.XPath;
using System;
using MeltaLor;

namespace NGScannerCommunication
{
    public class UpdateFirmwareProgressChangedEventArgs : ProgressChangedEventArgs
    {
        MeltaLor.RSMScanner scanner;
        TimeSpan timeSpent;
        TimeSpan timeRemaining;

        /// <summary>
        /// Unlike the other progress event args, this takes no status, and percentage and user
        /// state come before the two timings.
        /// </summary>
        public UpdateFirmwareProgressChangedEventArgs(RSMScanner scanner, int progressPercentage, 
            object userState, TimeSpan timeSpent, TimeSpan timeRemaining):
            base(progressPercentage,userState)
        {
            this.scanner = scanner;
            this.timeSpent = timeSpent;
            this.timeRemaining = timeRemaining;
        }

        public RSMScanner Scanner
        {
            get { return scanner; }
        }

        public TimeSpan TimeSpent
        {
            get { return timeSpent; }
        }
        public TimeSpan TimeRemaining
        {
            get { return timeRemaining; }
        }

        /// <summary>
        /// TimeSpans use their default format, so 90 seconds appears as 00:01:30. Model and
        /// SerialNumber are read from the scanner, so it must not be null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("UpdateFirmwareProgressChangedEventArgs Progress = {0}, TimeSpent = {1}, TimeLeft = {2}, Scanner = {3},{4}, UserState = {5}",
                                 ProgressPercentage, timeSpent, timeRemaining,
                                 scanner.Model, scanner.SerialNumber,
                                 UserState);
        }
    }
}
