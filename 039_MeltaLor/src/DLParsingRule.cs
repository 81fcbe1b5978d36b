/*
 * Holds a named rule with its current output fields and a separate list of default outputs, which
 * DLParsingParaCat compares against. Adding, removing or replacing items in the output collection
 * assigned at construction raises the global memory event. A collection assigned later through the
 * OutputFields setter has no handler attached here, and Dispose detaches from whichever collection
 * is current.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace MeltaLor
{
    public class DLParsingRule : IDisposable
    {
        private DLParsingGlobalData globalData;

        private string ruleName;
        private ObservableCollection<DLParsingField> outputFields = new ObservableCollection<DLParsingField>();
        private ObservableCollection<DLParsingField> defaultOutputFields = new ObservableCollection<DLParsingField>();
        public event EventHandler RuleNameChanged;

        public DLParsingRule(string RuleName, DLParsingGlobalData GlobalData)
        {
            ruleName = RuleName;
            globalData = GlobalData;
            // The handler is attached to the collection created by the field initializer.
            OutputFields.CollectionChanged += new NotifyCollectionChangedEventHandler(OutputFields_CollectionChanged);
        }

        private void OutputFields_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of collection change, including Reset, forwards to the global event.
            globalData.MemoryChangedEventRaiser();
        }

        public string RuleName
        {
            get { return ruleName; }
            set
            {
                ruleName = value;
                // RuleNameChanged is raised on every assignment, including one made by
                // DLParsingParaCat's recalculation.
                if (RuleNameChanged != null) RuleNameChanged(this, EventArgs.Empty);
            }
        }

        public ObservableCollection<DLParsingField> OutputFields
        {
            get { return outputFields; }
            set { outputFields = value; }
        }

        public ObservableCollection<DLParsingField> DefaultOutputFields
        {
            get { return defaultOutputFields; }
            set { defaultOutputFields = value; }
        }

        public void Dispose()
        {
            // A new delegate with the same target and method matches the one attached in the
            // constructor.
            try { OutputFields.CollectionChanged -= new NotifyCollectionChangedEventHandler(OutputFields_CollectionChanged); } catch (Exception) { }
        }
    }
}
