/*
 * Holds a scanner ID and a notification event type code, both fixed at construction. The class
 * does not derive from EventArgs.
 */
namespace VeltaVan
{
    /// <summary>
    /// Provides data for the OnNotification event.
    /// </summary>
    public class ScannerNotificationEventArgs
    {
        #region Private Fields
        private short notificationEventType;
        private int scannerID;
        #endregion //Private Fields

        #region Constructors
        /// <summary>
        /// Takes the ID first and the short event type second, and stores both without range
        /// checks.
        /// </summary>
        public ScannerNotificationEventArgs(int scannerID, short notificationEventType)
        {
            this.scannerID = scannerID;
            this.notificationEventType = notificationEventType;
        }
        #endregion //Constructors

        #region Public Properties
        public short NotificationEventType { get { return notificationEventType; } }
        public int ScannerID { get { return scannerID; } }
        #endregion //Public Properties
    }
}
