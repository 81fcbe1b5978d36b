// Stand-in for System.Management's ManagementObjectSearcher, ObjectQuery and ManagementObjectCollection
// (WMI is a Windows host service): a query in a scope of this machine (see ManagementScope) "SELECT * FROM <class>" answers with the entries WmiEntries gives.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ObjectQuery
    {
        public string QueryString { get; set; } = "";
    }

    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher()
        {
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            Scope = scope;
            Query = query;
        }

        public ManagementScope Scope { get; set; }

        public ObjectQuery Query { get; set; } = new ObjectQuery();

        public ManagementObjectCollection Get()
        {
            Scope?.Connect();
            Match from = Regex.Match(Query.QueryString ?? "", @"\bFROM\s+(\w+)", RegexOptions.IgnoreCase);
            return new ManagementObjectCollection(WmiEntries.Of(from.Groups[1].Value).Select(p => new ManagementObject(p)).ToList());
        }
    }

    public class ManagementObjectCollection : IEnumerable<ManagementObject>
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator<ManagementObject> GetEnumerator() => objects.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
