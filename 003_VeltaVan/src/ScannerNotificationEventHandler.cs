namespace VeltaVan
{
    using VeltaVan;
    
    /// <summary>Represents the method that handles the <see cref="ScannerController.ScannerNotification"/> event.</summary>
    /// <param name="sender">The source of the event.</param> 
    /// <param name="e">A <see cref="ScannerNotificationEventArgs"/> that contains the event data.</param>
    public delegate void ScannerNotificationEventHandler(object sender, ScannerNotificationEventArgs e);
}
