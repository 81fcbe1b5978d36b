using System;

namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    /// <summary>
    /// Hands out one shared DebugLogger, created on first use.
    /// </summary>
    internal sealed class LoggerFactory
    {
        /// <summary>
        /// Lazy gives thread-safe creation by default, so concurrent callers get the same instance.
        /// </summary>
        private static readonly Lazy<DebugLogger> _logger
            = new Lazy<DebugLogger>(() => new DebugLogger());

        public static DebugLogger GetLogger => _logger.Value;
    }
}
