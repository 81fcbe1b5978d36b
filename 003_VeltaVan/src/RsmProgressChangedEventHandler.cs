namespace VeltaVan
{
    using System.Management;

    /// <summary>Represents the event handler that receives progress related to RSM processes.</summary>
    public delegate void RsmProgressChangedEventHandler(object sender, RsmProgressChangedEventArgs e);
}
