namespace VeltaVan
{
    /// <summary>Represents the method that handles the <see cref="ScannerController.ScannerDiscovery"/> event.</summary>
    /// <param name="sender">The source of the event.</param> 
    /// <param name="e">A <see cref="DiscoveryArgs"/> that contains the event data.</param>
    public delegate void ScannerDiscoveryEventHandler(object sender, DiscoveryArgs e);
}
