/*
 * Plain data shapes passed from log providers to writers: a name/value pair, a named element
 * holding pairs, a raw text block, and a named collection of elements.
 */
namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogWriters
{
    using System.Collections.Generic;
    using System.Linq;

    public class SystemLogNamedValue
    {
        public string Name = string.Empty;
        public string Value = string.Empty;
    }

    public class SystemLogElement
    {
        public string Name = string.Empty;
        /// <summary>
        /// Defaults to an empty sequence, so writers can enumerate it without a null check.
        /// </summary>
        public IEnumerable<SystemLogNamedValue> Properties = Enumerable.Empty<SystemLogNamedValue>();
    }

    public class SystemLogRawElement
    {
        public string Name = string.Empty;
        public string RawData = string.Empty;
    }

    public class SystemLogCollection
    {
        public string Name = string.Empty;
        public IEnumerable<SystemLogElement> Elements = Enumerable.Empty<SystemLogElement>();
    }
}
