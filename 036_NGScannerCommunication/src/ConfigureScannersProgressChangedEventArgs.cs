/*
 * Describes one progress step while scanners are configured, pairing the base percentage and user
 * state with the scanner and the RSMStatus reported for it. Both are fixed at construction and can
 * only be read afterwards, so handlers see a snapshot of that step.
 */
using System.ComponentModel;
using System.Xml.XPath;

namespace NGScannerCommunication
{
    public class ConfigureScannersProgressChangedEventArgs : ProgressChangedEventArgs
    {
        MeltaLor.RSMScanner scanner;
        RSMStatus status;

        public ConfigureScannersProgressChangedEventArgs(MeltaLor.RSMScanner scanner, RSMStatus status, int progressPercentage, object userState) :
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
        /// The scanner's Model and SerialNumber share the single "Scanner =" field, separated by a
        /// comma. A null scanner makes this throw.
        /// </summary>
        public override string ToString()
        {
            return string.Format("ConfigureScannersProgressChangedEventArgs Status = {0}, Scanner = {1}, {2}, Progress = {3}, UserState = {4}",
                                 status, scanner.Model, scanner.SerialNumber,ProgressPercentage, UserState);
        }
    }
}
