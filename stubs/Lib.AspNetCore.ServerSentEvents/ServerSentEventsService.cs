// Stand-in for Lib.AspNetCore.ServerSentEvents (not served here): a service that keeps the connected
// event-stream clients and sends each of them every event; the wire format is written by
// System.Net.ServerSentEvents.SseFormatter. Only the members the workbench server calls.
using System.Collections.Concurrent;
using System.Net.ServerSentEvents;
using System.Threading.Channels;
using Microsoft.AspNetCore.Http;

namespace Lib.AspNetCore.ServerSentEvents
{
    public interface IServerSentEventsService
    {
        event EventHandler<ServerSentEventsClientConnectedArgs> ClientConnected;
        event EventHandler<ServerSentEventsClientDisconnectedArgs> ClientDisconnected;
        Task SendEventAsync(string text);
    }

    public sealed class ServerSentEventsClient
    {
        internal readonly Channel<SseItem<string>> Events = Channel.CreateUnbounded<SseItem<string>>();
        public Guid Id { get; } = Guid.NewGuid();
    }

    public class ServerSentEventsClientConnectedArgs : EventArgs
    {
        public ServerSentEventsClientConnectedArgs(ServerSentEventsClient client) => Client = client;
        public ServerSentEventsClient Client { get; }
    }

    public class ServerSentEventsClientDisconnectedArgs : EventArgs
    {
        public ServerSentEventsClientDisconnectedArgs(ServerSentEventsClient client) => Client = client;
        public ServerSentEventsClient Client { get; }
    }

    public class ServerSentEventsService : IServerSentEventsService
    {
        private readonly ConcurrentDictionary<Guid, ServerSentEventsClient> _clients = new();

        public event EventHandler<ServerSentEventsClientConnectedArgs> ClientConnected;
        public event EventHandler<ServerSentEventsClientDisconnectedArgs> ClientDisconnected;

        public Task SendEventAsync(string text)
        {
            foreach (var client in _clients.Values)
            {
                client.Events.Writer.TryWrite(new SseItem<string>(text));
            }
            // Events are only queued per client, so this completes before any client is written
            // to; in the library the task completes after the event was sent.
            return Task.CompletedTask;
        }

        /// <summary>Holds the request open as an event stream until the client goes away.</summary>
        internal async Task ServeAsync(HttpContext context)
        {
            var client = new ServerSentEventsClient();
            context.Response.ContentType = "text/event-stream";
            context.Response.Headers.CacheControl = "no-cache";
            await context.Response.Body.FlushAsync(context.RequestAborted);
            _clients[client.Id] = client;
            ClientConnected?.Invoke(this, new ServerSentEventsClientConnectedArgs(client));
            try
            {
                await SseFormatter.WriteAsync(client.Events.Reader.ReadAllAsync(context.RequestAborted), context.Response.Body, context.RequestAborted);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                _clients.TryRemove(client.Id, out _);
                ClientDisconnected?.Invoke(this, new ServerSentEventsClientDisconnectedArgs(client));
            }
        }
    }
}
