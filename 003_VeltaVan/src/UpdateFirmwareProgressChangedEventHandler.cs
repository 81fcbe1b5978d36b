namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents the method thathandles the update firmware progress changed event.</summary>
    public delegate void UpdateFirmwareProgressChangedEventHandler(object sender, UpdateFirmwareProgressChangedEventArgs e);
}
