/*
 * Carries one batch of discovered scanner models and the address of the host they came from as a
 * progress-changed event argument, with ToString giving a compact line for logs.
 */
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using MeltaLor;

namespace NGScannerCommunication
{
    /// <summary>
    /// Argument of progress changed event
    /// </summary>
    public class GetScannerModelsProgressChangedEventArgs : ProgressChangedEventArgs
    {
        /// <summary>
        /// Holds the caller's list reference as given, so later changes to that list show through
        /// ScannerModels, and it may be null.
        /// </summary>
        private List<ScannerModel> scannerModels;
        private string hostIPAddress;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="progressPercentage">progress, could be indeterminate but always 1 now</param>
        /// <param name="userState">unique per session</param>
        public GetScannerModelsProgressChangedEventArgs(List<ScannerModel> scannerModels, string hostIPAddress, int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
            this.scannerModels = scannerModels;
            this.hostIPAddress = hostIPAddress;
        }

        public List<ScannerModel> ScannerModels
        {
            get { return scannerModels; }
        }

        public string HostIPAddress
        {
            get { return hostIPAddress; }
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            if (scannerModels != null)
            {
                foreach (ScannerModel scannerModel in scannerModels)
                {
                    sb.Append(string.Format("[{0}, {1}]", scannerModel.Family, scannerModel.Model));
                }
            }

            // Format indexes run backwards against the argument list: {2} is the model text, {1}
            // the host and {0} the user state. Two models give, for example, models = [F1, M1][F2,
            // M2]; a null or empty list leaves nothing after models =.
            return string.Format("GetScannerModelsProgressChangedEventArgs  models = {2}, host={1}, userState = {0}", UserState, hostIPAddress, sb.ToString());
        }
    }
}
