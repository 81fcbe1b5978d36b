namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents the method that will handle the discover scanners progress changed event.</summary>
    public delegate void DiscoverScannersProgressChangedEventHandler(object sender, DiscoverScannersProgressChangedEventArgs e);
}
