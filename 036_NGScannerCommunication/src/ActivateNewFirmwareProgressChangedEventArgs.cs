/*
 * Holds one progress report for activating new firmware. The base ProgressChangedEventArgs keeps
 * the percentage and the caller's state object, and this subclass adds the scanner concerned and
 * an RSMStatus; both are set once in the constructor and can only be read afterwards.
 */
using System.ComponentModel;
using System.Xml.XPath;

namespace NGScannerCommunication
{
    public class ActivateNewFirmwareProgressChangedEventArgs : ProgressChangedEventArgs
    {
        MeltaLor.RSMScanner scanner;
        RSMStatus status;

        public ActivateNewFirmwareProgressChangedEventArgs(MeltaLor.RSMScanner scanner, RSMStatus status, int progressPercentage, object userState) :
            base(progressPercentage, userState)
        {
            this.scanner = scanner;
            this.status = status;
        }

        public MeltaLor.RSMScanner Scanner
        {
            get { return scanner; }
        }

        public RSMStatus Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// Reads Model and SerialNumber from the stored scanner, so the scanner must not be null
        /// here, while status and UserState are formatted as they are.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ActivateNewFirmwareProgressChangedEventArgs Status = {0}, Scanner = {1}, {2}, Progress = {3}, UserState = {4}",
                                 status, scanner.Model, scanner.SerialNumber, ProgressPercentage, UserState);
        }
    }
}
