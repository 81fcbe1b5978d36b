/*
 * Each severity handler maps its level onto a Microsoft.Extensions.Logging level and funnels into
 * one private Log method, which writes the message's fields through a single structured template.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.LogHandlers
{
    using System;
    using Microsoft.Extensions.Logging;
    using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;

    /// <summary>
    /// Hands the Core library's log messages to the server's logger, so they land in the server's
    /// text log file with its own entries.
    /// </summary>
    internal class TextLogHandler : ILogHandler
    {
        private readonly ILogger<TextLogHandler> _logger;

        public TextLogHandler(ILogger<TextLogHandler> logger)
        {
            // Rejecting a null logger here means Log can call it without a null check.
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public void HandleDebugMessage(LogMessage message) => Log(LogLevel.Debug, message);

        public void HandleInfoMessage(LogMessage message) => Log(LogLevel.Information, message);

        public void HandleWarningMessage(LogMessage message) => Log(LogLevel.Warning, message);

        public void HandleErrorMessage(LogMessage message) => Log(LogLevel.Error, message);

        /// <summary>
        /// Microsoft.Extensions.Logging has no Fatal level, so fatal messages are logged as
        /// Critical.
        /// </summary>
        public void HandleFatalMessage(LogMessage message) => Log(LogLevel.Critical, message);

        private void Log(LogLevel level, LogMessage message)
        {
            // The logger fills the placeholders by position, not by name, so the five arguments
            // must stay in the same order as the template.
            _logger.Log(level, "[{ThreadId}] {FileName}:{LineNumber} {MemberName}: {Content}",
                message.ThreadId, message.FileName, message.LineNumber, message.MemberName, message.Content);
        }
    }
}
