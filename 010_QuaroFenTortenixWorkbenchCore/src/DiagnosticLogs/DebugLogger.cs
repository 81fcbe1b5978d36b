/*
 * Appends one line per message to the file sdk.log, each carrying a local timestamp, a bracketed
 * severity and the text. Plain strings and LogMessage objects both pass through LogMessage, which
 * formats the line and appends it, opening the file on every call. Any write error is swallowed,
 * so logging never throws to the caller.
 */
using System;
using System.IO;

namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    internal class DebugLogger : ILogHandler
    {
        private readonly string _logFilePath;
        private enum SeverityLevel
        {
            Info = 0,
            Trace,
            Warning,
            Error,
            Fatal
        }

        public DebugLogger()
        {
            // A relative path, so the file lands in the process's current working directory.
            _logFilePath = @"sdk.log";
        }

        public void LogInfoMessage(string message)
        {
            LogMessage(SeverityLevel.Info, message);
        }

        public void LogTraceMessage(string message)
        {
            LogMessage(SeverityLevel.Trace, message);
        }

        public void LogWarningMessage(string message)
        {
            LogMessage(SeverityLevel.Warning, message);
        }

        public void LogErrorMessage(string message)
        {
            LogMessage(SeverityLevel.Error, message);
        }

        private void LogMessage(SeverityLevel severityLevel, string message)
        {
            string diagnosticMessage = PrepareDiagnosticMessage(severityLevel, message);
            WriteDiagnosticMessage(diagnosticMessage);
        }

        private static string PrepareDiagnosticMessage(SeverityLevel severityLevel, string message)
            => $"{DateTime.Now:yyyy-MM-dd HH-mm-ss} {"[" + severityLevel.ToString() + "]"} {message}";
        private static string PrepareMessage(LogMessage message)
            => $" {"[threadId: " + message.ThreadId.ToString() + "]"}  {message.Content} ";

        private void WriteDiagnosticMessage(string diagnosticMessage)
        {
            try
            {
                File.AppendAllLines(_logFilePath, new[] { diagnosticMessage });
            }
            catch
            {
                // ignored
            }
        }

        public void HandleInfoMessage(LogMessage message)
        {
            LogMessage(SeverityLevel.Info, PrepareMessage(message));
        }

        public void HandleDebugMessage(LogMessage message)
        {
            // Debug messages are written with the Trace tag.
            LogMessage(SeverityLevel.Trace, PrepareMessage(message));
        }

        public void HandleWarningMessage(LogMessage message)
        {
            LogMessage(SeverityLevel.Warning, PrepareMessage(message));
        }

        public void HandleErrorMessage(LogMessage message)
        {
            LogMessage(SeverityLevel.Error, PrepareMessage(message));
        }

        public void HandleFatalMessage(LogMessage message)
        {
            LogMessage(SeverityLevel.Fatal, PrepareMessage(message));
        }
    }
}
