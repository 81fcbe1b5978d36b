/*
 * Reports progress while scanner configurations are fetched. Besides the base percentage and user
 * state, it holds the scanner, an RSMStatus and the configuration text returned for that scanner.
 * All three are set once by the constructor and can only be read afterwards, so a handler reads
 * the configuration straight from the event.
 */
using System.ComponentModel;
using System.Xml.XPath;

namespace NGScannerCommunication
{
    public class GetScannerConfigurationsProgressChangedEventArgs : ProgressChangedEventArgs
    {
        MeltaLor.RSMScanner scanner;
        string configuration;
        RSMStatus status;

        /// <summary>
        /// Takes status before configuration, then percentage and user state. The configuration
        /// string is stored as given, without copying or checking.
        /// </summary>
        public GetScannerConfigurationsProgressChangedEventArgs(MeltaLor.RSMScanner scanner, RSMStatus status, string configuration, int percentage, object userState) :
            base(percentage,userState)
        {
            this.scanner = scanner;
            this.status = status;
            this.configuration = configuration;
        }

        public MeltaLor.RSMScanner Scanner
        {
            get { return scanner; }
        }

        public string Configuration
        {
            get { return configuration; }
        }

        public RSMStatus Status
        {
            get
            {
                return status;
            }
        }

        /// <summary>
        /// Configuration is appended last, after UserState. Model and SerialNumber are read from
        /// the scanner, so it must not be null.
        /// </summary>
        public override string ToString()
        {
            return string.Format("GetScannerConfigurationsProgressChangedEventArgs Status = {0}, Scanner = {1},{2}, Progress = {3}, UserState = {4} Configuration = {5}",
                                 status, scanner.Model, scanner.SerialNumber, ProgressPercentage, UserState,configuration);

        }
    }
}
