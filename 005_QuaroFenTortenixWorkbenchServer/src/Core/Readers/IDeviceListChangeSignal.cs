namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    /// <summary>
    /// Server-sent-event channel told of readers and keyboard wedges added or removed.
    /// </summary>
    internal interface IDeviceListChangeSignal : IServerSentEventSignal
    {
    }
}
