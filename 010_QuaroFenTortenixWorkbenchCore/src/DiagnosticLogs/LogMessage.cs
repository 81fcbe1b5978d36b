/*
 * Immutable record of one log event; its values are set once in the constructor without any
 * checks.
 */
using System;

namespace QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs
{
    public class LogMessage
    {
        public DateTime TimeStamp { get; }
        public string Content { get; }
        public string FileName { get; }
        public string MemberName { get; }
        public int LineNumber { get; }
        /// <summary>
        /// Filled by LogServiceImplementation from the thread running its NLog target.
        /// </summary>
        public int ThreadId { get; }

        public LogMessage(DateTime timeStamp, string content,
            string fileName, string memberName,
            int lineNumber, int threadId)
        {
            TimeStamp = timeStamp;
            Content = content;
            FileName = fileName;
            MemberName = memberName;
            LineNumber = lineNumber;
            ThreadId = threadId;
        }
    }
}
