/*
 * Server-sent events service extended with a SignalEvent trigger.
 */
using Lib.AspNetCore.ServerSentEvents;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    internal interface IServerSentEventSignal : IServerSentEventsService
    {
        void SignalEvent();
    }
}
