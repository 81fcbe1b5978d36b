/*
 * Pairs a scanner with a session ID and its current activity state; all three are set in the
 * constructor and can be changed through the properties.
 */
using MeltaLor;

namespace MeltaLor
{
    public class MassUpgradeActivityData
    {
        string sessionID = string.Empty;
        /// <summary>
        /// Defaults to SCANNER_AVAILABLE, but the only constructor overwrites this with its
        /// argument.
        /// </summary>
        GlobalEnumerations.ScannerActivities scannerActivity = GlobalEnumerations.ScannerActivities.SCANNER_AVAILABLE;
        private RSMScanner scanner;

        public string SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }

        public RSMScanner Scanner
        {
            get { return scanner; }
            set { scanner = value; }
        }

        public GlobalEnumerations.ScannerActivities ScannerActivity
        {
            get { return scannerActivity; }
            set { scannerActivity = value; }
        }

        public MassUpgradeActivityData(
            RSMScanner scnr, 
            string sessionID,
            GlobalEnumerations.ScannerActivities scnrActivity)
        {
            scanner = scnr;
            this.sessionID = sessionID;
            this.scannerActivity = scnrActivity;
        }
    }
}
