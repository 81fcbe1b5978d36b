/*
 * Carries a generated report to event handlers as a fixed or flow document, a stream and a
 * message.
 */
using System;
using System.Windows.Documents;
using System.IO;

namespace EvraLin
{
    public class ReportEventArgs : EventArgs
    {
        public FixedDocument fixedDoc;
        public FlowDocument flowDoc;
        public MemoryStream docStream ;
        public string msg;
    }
}
