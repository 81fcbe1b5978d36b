/*
 * Creates log writers over a given stream writer. Only plain text is implemented; the XML and HTML
 * methods throw NotSupportedException.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters
{
    using System;
    using System.IO;

    public class SystemLogWritersFactory : ISystemLogWritersFactory
    {
        #region ISystemLogWritersFactory Members

        public ISystemLogWriter CreateTextWriter(StreamWriter writer)
        {
            // The text writer throws ArgumentNullException for a null stream writer.
            return new TextSystemLogWriter(writer);
        }

        public ISystemLogWriter CreateXmlWriter(StreamWriter writer)
        {
            throw new NotSupportedException();
        }

        public ISystemLogWriter CreateHtmlWriter(StreamWriter writer)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
