// Stand-in for System.Management's ManagementBaseObject, ManagementObject, PropertyDataCollection and PropertyData
// (WMI is a Windows host service): one instance and its named property values. An object built from a scope and a
// path ("Class.Key='v',Key2='v2'") is read from WmiEntries on first use. The methods of a scanner's instance are
// answered by its ScannerDevice; any other method answers as WMI does for a method the class lacks.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementBaseObject : IDisposable
    {
        internal Dictionary<string, object> values;

        internal ManagementBaseObject(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyDataCollection Properties => new PropertyDataCollection(Values);

        // A property the instance doesn't hold reads as null, as an unset property of the class does.
        public object this[string propertyName]
        {
            get { object value; return Values.TryGetValue(propertyName, out value) ? value : null; }
            set { Values[propertyName] = value; }
        }

        internal virtual Dictionary<string, object> Values => values;

        public void Dispose()
        {
        }
    }

    public class ManagementObject : ManagementBaseObject
    {
        public ManagementObject() : base(null)
        {
        }

        internal ManagementObject(Dictionary<string, object> values) : base(values)
        {
        }

        public ManagementScope Scope { get; set; }

        public ManagementPath Path { get; set; }

        public ObjectGetOptions Options { get; set; }

        internal override Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    Get();
                }
                return values;
            }
        }

        /// <summary>Binds the object to the instance its path names, in its scope.</summary>
        public void Get()
        {
            if (Path == null)
            {
                throw new ManagementException("Invalid object path");
            }
            (Scope ?? new ManagementScope()).Connect();
            Match path = Regex.Match(Path.Path, @"^(\w+)\.(.*)$");
            if (!path.Success)
            {
                throw new ManagementException("Invalid object path");
            }
            var keys = Regex.Matches(path.Groups[2].Value, @"(\w+)\s*=\s*'([^']*)'").Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value, StringComparer.OrdinalIgnoreCase);
            values = WmiEntries.Of(path.Groups[1].Value)
                .FirstOrDefault(entry => keys.All(k => entry.ContainsKey(k.Key) && string.Equals(entry[k.Key]?.ToString(), k.Value)));
            if (values == null)
            {
                throw new ManagementException("Not found");
            }
        }

        public void SetPropertyValue(string propertyName, object propertyValue)
        {
            this[propertyName] = propertyValue;
        }

        /// <summary>Commits the changed properties; the instances here are read again from their source on each query.</summary>
        public ManagementPath Put()
        {
            return Path;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            if (ScannerDevice.For(Values) == null || !ScannerDevice.HasMethod(methodName))
            {
                throw new ManagementException("Invalid method " + methodName);
            }
            return new ManagementBaseObject(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
        }

        public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
        {
            ScannerDevice scanner = ScannerDevice.For(Values);
            if (scanner == null || !ScannerDevice.HasMethod(methodName))
            {
                throw new ManagementException("Invalid method " + methodName);
            }
            return scanner.Invoke(methodName, inParameters);
        }
    }

    public class ManagementClass : ManagementObject
    {
    }

    public class PropertyDataCollection : IEnumerable<PropertyData>
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName] => new PropertyData(propertyName, values[propertyName]);

        public IEnumerator<PropertyData> GetEnumerator() => values.Select(p => new PropertyData(p.Key, p.Value)).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }
}
