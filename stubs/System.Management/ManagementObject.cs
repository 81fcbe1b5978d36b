// Stand-in for System.Management's ManagementObject, PropertyDataCollection and PropertyData
// (WMI is a Windows host service): one instance and its named property values.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        internal ManagementObject(Dictionary<string, object> values)
        {
            Properties = new PropertyDataCollection(values);
        }

        public PropertyDataCollection Properties { get; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName] => new PropertyData(values[propertyName]);
    }

    public class PropertyData
    {
        internal PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}
