namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice
{
    /// <summary>
    /// Attach state carried by <see cref="DeviceStateChangeEventArgs"/>.
    /// </summary>
    public enum DeviceState
    {
        Connected,
        Disconnected
    }
}
