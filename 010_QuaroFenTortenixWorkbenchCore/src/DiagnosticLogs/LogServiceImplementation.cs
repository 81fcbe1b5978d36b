/*
 * Routes every NLog event in the process to registered ILogHandler instances. The constructor
 * installs a global NLog configuration whose single rule sends all levels of all loggers to a
 * MethodCallTarget that calls HandleLogMessage. That method drops events from disabled logger
 * names, wraps the rest in a LogMessage and passes it to each handler through the level-to-method
 * map. Logger names are type full names, which ties GetLogger to DisableLogger and EnableLogger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    internal class LogServiceImplementation : ILogService, IDiagnosticLogger
    {
        /// <summary>
        /// NLog Trace has no handler method of its own, so Trace events go to the debug handler
        /// method.
        /// </summary>
        private readonly Dictionary<LogLevel, Action<ILogHandler, LogMessage>> _logActions
            = new Dictionary<LogLevel, Action<ILogHandler, LogMessage>>
            {
                { LogLevel.Trace, (handler, message) => handler.HandleDebugMessage(message) },
                { LogLevel.Debug, (handler, message) => handler.HandleDebugMessage(message) },
                { LogLevel.Info, (handler, message) => handler.HandleInfoMessage(message) },
                { LogLevel.Warn, (handler, message) => handler.HandleWarningMessage(message) },
                { LogLevel.Error, (handler, message) => handler.HandleErrorMessage(message) },
                { LogLevel.Fatal, (handler, message) => handler.HandleFatalMessage(message) }
            };
        /// <summary>
        /// A set, so registering the same handler twice still delivers each message once.
        /// </summary>
        private readonly HashSet<ILogHandler> _logHandlers = new HashSet<ILogHandler>();
        /// <summary>
        /// A list that may hold duplicates: each DisableLogger call adds an entry and each
        /// EnableLogger call removes one, so two disables need two enables.
        /// </summary>
        private readonly List<string> _disabledLoggers = new List<string>();

        public LogServiceImplementation()
        {
            MethodCallTarget methodCallTarget = new MethodCallTarget("mainTarget", HandleLogMessage);

            var config = new LoggingConfiguration();
            config.AddRuleForAllLevels(methodCallTarget, "*");

            // LogManager.Configuration is process-wide, so this replaces any earlier
            // configuration, and a later instance takes over all routing.
            LogManager.Configuration = config;
        }

        public NLog.ILogger GetLogger<T>()
        {
            return LogManager.GetLogger(typeof(T).FullName, typeof(T));
        }

        public void DisableLogger<T>()
        {
            lock(_disabledLoggers)
            {
                _disabledLoggers.Add(typeof(T).FullName);
            }
        }

        public void EnableLogger<T>()
        {
            lock(_disabledLoggers)
            {
                _disabledLoggers.Remove(typeof(T).FullName);
            }
        }

        private void HandleLogMessage(LogEventInfo logEventInfo, object[] args)
        {
            lock(_disabledLoggers)
            {
                // LoggerName is the FullName given by GetLogger, so a logger obtained another way
                // is matched only if its name is exactly that string.
                if(_disabledLoggers.Contains(logEventInfo.LoggerName))
                {
                    return;
                }

                LogMessage logMessage = PrepareLogMessage(
                    logEventInfo.FormattedMessage,
                    logEventInfo.CallerFilePath,
                    logEventInfo.CallerMemberName, logEventInfo.CallerLineNumber,
                    logEventInfo.TimeStamp);
                // Dispatch runs inside this lock and then inside the _logHandlers lock, so Enable,
                // Disable, Register or Unregister calls from other threads wait until every
                // handler has returned.
                LogMessage(logEventInfo.Level, logMessage);
            }
        }

        public void RegisterLogHandler(ILogHandler logHandler)
        {
            lock (_logHandlers)
            {
                _logHandlers.Add(logHandler);
            }
        }

        public void UnregisterLogHandler(ILogHandler logHandler)
        {
            lock (_logHandlers)
            {
                _logHandlers.Remove(logHandler);
            }
        }

        /// <summary>
        /// The thread id is taken here, on the thread running the target, and Path.GetFileName cuts
        /// the caller path to its last segment.
        /// </summary>
        private static LogMessage PrepareLogMessage(string message, string filePath, string memberName, int lineNumber, DateTime timestamp)
        {
            return new LogMessage(
                timestamp,
                message,
                Path.GetFileName(filePath),
                memberName,
                lineNumber,
                Thread.CurrentThread.ManagedThreadId);
        }

        private void LogMessage(LogLevel logLevel, LogMessage logMessage)
        {
            if (logMessage == null)
            {
                return;
            }

            lock (_logHandlers)
            {
                foreach(ILogHandler handler in _logHandlers)
                {
                    // A level missing from _logActions makes the indexer throw
                    // KeyNotFoundException.
                    _logActions[logLevel](handler, logMessage);
                }
            }
        }
    }
}
