using System;

namespace BelveDex
{
    /// <summary>
    /// Error raised by the plug-in manager; Type tells which operation failed.
    /// </summary>
    public class PluginManagerException : Exception
    {
        public ExceptionType Type { get; private set; }

        /// <summary>
        /// Without a type, the error counts as PLUGIN_INVALID.
        /// </summary>
        public PluginManagerException(string message)
            : base(message)
        {
            this.Type = ExceptionType.PLUGIN_INVALID;
        }

        public PluginManagerException(ExceptionType type, string message)
            : base(message)
        {
            this.Type = type;
        }

        public PluginManagerException(ExceptionType type, string message, Exception inner)
            : base(message, inner)
        {
            this.Type = type;
        }
    }
}
