namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    /// <summary>
    /// Server-sent-event channel told of cards presented or withdrawn.
    /// </summary>
    internal interface ISmartCardListChangeSignal : IServerSentEventSignal
    {
    }
}
