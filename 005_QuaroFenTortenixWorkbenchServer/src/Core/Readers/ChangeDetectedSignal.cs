/*
 * Base for server-sent-event signals. Each subclass names one event message, hooks its own service
 * events and calls SignalEvent, which logs that message and broadcasts it through the inherited
 * ServerSentEventsService. The constructor requires both services, accepts a null logger, and
 * attaches debug logging for client connects and disconnects.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers;
using QuaroFen.Tortenix.Workbench.Core.Utilities.Guard;
using QuaroFen.Tortenix.Workbench.Server.Core.KeyboardWedge;
using Lib.AspNetCore.ServerSentEvents;
using Microsoft.Extensions.Logging;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers
{
    internal abstract class ChangeDetectedSignal : ServerSentEventsService, IServerSentEventSignal
    {
        #region Fields

        protected readonly QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService ReadersCoreService;
        protected readonly IKeyboardWedgeService KeyboardWedgesService;
        private readonly ILogger<ChangeDetectedSignal> Logger;

        #endregion Fields

        #region Constructors

        protected ChangeDetectedSignal(QuaroFen.Tortenix.Workbench.Core.Readers.IReadersService readersCoreService, IKeyboardWedgeService keyboardWedgesService, ILogger<ChangeDetectedSignal> logger)
        {
            ReadersCoreService = ThrowIf.ArgumentIsNull(readersCoreService, nameof(readersCoreService));
            KeyboardWedgesService = ThrowIf.ArgumentIsNull(keyboardWedgesService, nameof(keyboardWedgesService));

            // The logger may be null; every use goes through ?., so logging is then skipped.
            Logger = logger;

            ClientConnected += OnEstablishedConnection;
            ClientDisconnected += OnClosedConnection;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Serves both as the event payload and as the label in every log line.
        /// </summary>
        protected abstract string ServerSentEventMessage { get; }

        #endregion Properties

        #region Methods

        public void OnEstablishedConnection(object? sender, ServerSentEventsClientConnectedArgs eventArgs)
        {
            Logger?.LogDebug($"{ServerSentEventMessage} => Client {eventArgs.Client.Id} connected.");
        }

        public void OnClosedConnection(object? sender, ServerSentEventsClientDisconnectedArgs eventArgs)
        {
            Logger?.LogDebug($"{ServerSentEventMessage} => Client {eventArgs.Client.Id} disconnected.");
        }

        public void SignalEvent()
        {
            Logger?.LogDebug($"Signal message sent: {ServerSentEventMessage}");
            // The returned task is not awaited, so SignalEvent returns before the message has
            // reached the clients.
            SendEventAsync(ServerSentEventMessage);
        }
        #endregion Methods
    }
}
