namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents the event handler for progress related to the unregister host event.</summary>
    public delegate void UnregisterHostsProgressChangedEventHandler(object sender, UnregisterHostsProgressChangedEventArgs e);
}
