namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents the event handler for progress related to the host registration event.</summary>
    public delegate void RegisterHostsProgressChangedEventHandler(object sender, RegisterHostsProgressChangedEventArgs e);
}
