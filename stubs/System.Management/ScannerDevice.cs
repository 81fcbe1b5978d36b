// Stand-in for the scanners behind the WMI provider's Symbol_BarcodeScanner instances (a device; System.Management
// stand-in). Each scanner of the WMI_ENTRIES file keeps, for the life of the process, its instance properties and an
// attribute table whose first values are the entry's "Attribute.<id>=<datatype>:<value>" fields. It answers the
// provider's methods that 003 calls:
//   GetAttributes(attNumberList "<attrib_list>1,2</attrib_list>") -> attValueList "<attrib_list><attribute><id>1</id>
//     <datatype>B</datatype><value>5</value></attribute>…</attrib_list>";
//   GetAllAttributes -> Attributes "<attrib_list><attribute>1</attribute>…</attrib_list>";
//   SetAttributes / StoreAttributes(attributeSettings, attributes as GetAttributes gives them) change the table;
//   UpdateFirmware(filePath) reads the file and reports its blocks through SymbScnrFirmwareUpdateEvent.
// ReturnValue "0" is success; an attribute the scanner doesn't have answers 131 (property not supported), a missing
// firmware file 106 (file not found).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace System.Management
{
    internal class ScannerDevice
    {
        internal const string ScannerClass = "Symbol_BarcodeScanner";
        private const string AttributePrefix = "Attribute.";
        private const int FirmwareBlockSize = 1024;
        private const string Success = "0", FileNotFound = "106", PropertyNotSupported = "131";

        private static readonly Dictionary<string, ScannerDevice> devices = new Dictionary<string, ScannerDevice>();
        private static readonly List<ManagementEventWatcher> watchers = new List<ManagementEventWatcher>();

        private readonly SortedDictionary<int, string[]> attributes = new SortedDictionary<int, string[]>();

        private ScannerDevice(Dictionary<string, object> entry)
        {
            Properties = entry;
            foreach (var field in entry.Where(p => p.Key.StartsWith(AttributePrefix, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                string[] typeAndValue = field.Value.ToString().Split(new[] { ':' }, 2);
                attributes[int.Parse(field.Key.Substring(AttributePrefix.Length))] = new[] { typeAndValue[0], typeAndValue.Length > 1 ? typeAndValue[1] : "" };
                entry.Remove(field.Key);
            }
        }

        /// <summary>The instance's properties, kept as the scanner changes them.</summary>
        internal Dictionary<string, object> Properties { get; }

        /// <summary>The scanner an entry of the given file names, made on first use.</summary>
        internal static Dictionary<string, object> Of(string file, Dictionary<string, object> entry)
        {
            object serial;
            entry.TryGetValue("SerialNumber", out serial);
            string key = file + "\n" + serial;
            lock (devices)
            {
                ScannerDevice device;
                if (!devices.TryGetValue(key, out device))
                {
                    devices[key] = device = new ScannerDevice(entry);
                }
                return device.Properties;
            }
        }

        internal static ScannerDevice For(Dictionary<string, object> properties)
        {
            lock (devices)
            {
                return devices.Values.FirstOrDefault(d => d.Properties == properties);
            }
        }

        internal static bool HasMethod(string methodName)
        {
            return new[] { "GetAttributes", "GetAllAttributes", "SetAttributes", "StoreAttributes", "UpdateFirmware" }.Contains(methodName);
        }

        internal static void Watch(ManagementEventWatcher watcher, bool start)
        {
            lock (watchers)
            {
                watchers.Remove(watcher);
                if (start)
                {
                    watchers.Add(watcher);
                }
            }
        }

        internal ManagementBaseObject Invoke(string methodName, ManagementBaseObject inParameters)
        {
            var output = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            lock (attributes)
            {
                switch (methodName)
                {
                    case "GetAttributes":
                        var ids = Ids(inParameters["attNumberList"]);
                        if (ids.Any(id => !attributes.ContainsKey(id)))
                        {
                            output["ReturnValue"] = PropertyNotSupported;
                            break;
                        }
                        output["attValueList"] = new XElement("attrib_list", ids.Select(id => new XElement("attribute",
                            new XElement("id", id), new XElement("datatype", attributes[id][0]), new XElement("value", attributes[id][1])))).ToString(SaveOptions.DisableFormatting);
                        output["ReturnValue"] = Success;
                        break;
                    case "GetAllAttributes":
                        output["Attributes"] = new XElement("attrib_list", attributes.Keys.Select(id => new XElement("attribute", id))).ToString(SaveOptions.DisableFormatting);
                        output["ReturnValue"] = Success;
                        break;
                    case "SetAttributes":
                    case "StoreAttributes":
                        var settings = XElement.Parse(inParameters["attributeSettings"].ToString()).Elements("attribute")
                            .Select(a => new { Id = int.Parse(a.Element("id").Value.Trim()), Value = (string)a.Element("value") ?? "" }).ToList();
                        if (settings.Any(s => !attributes.ContainsKey(s.Id)))
                        {
                            output["ReturnValue"] = PropertyNotSupported;
                            break;
                        }
                        settings.ForEach(s => attributes[s.Id][1] = s.Value);
                        output["ReturnValue"] = Success;
                        break;
                    case "UpdateFirmware":
                        string file = inParameters["filePath"]?.ToString();
                        if (string.IsNullOrEmpty(file) || !File.Exists(file))
                        {
                            output["ReturnValue"] = FileNotFound;
                            break;
                        }
                        int blocks = (int)((new FileInfo(file).Length + FirmwareBlockSize - 1) / FirmwareBlockSize);
                        new Thread(() => DownloadFirmware(file, blocks)) { IsBackground = true }.Start();
                        output["ReturnValue"] = Success;
                        break;
                }
            }
            return new ManagementBaseObject(output);
        }

        private static IEnumerable<int> Ids(object attNumberList)
        {
            string list = XElement.Parse(attNumberList.ToString()).Value;
            return list.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(id => int.Parse(id.Trim())).ToList();
        }

        /// <summary>Reads the file block by block, reporting each step as the provider's firmware update event.</summary>
        private void DownloadFirmware(string file, int blocks)
        {
            Report("Session Started", blocks, 0);
            Report("Download Started", blocks, 0);
            using (FileStream stream = File.OpenRead(file))
            {
                byte[] block = new byte[FirmwareBlockSize];
                for (int count = 1; stream.Read(block, 0, block.Length) > 0; count++)
                {
                    Report("Download in Progress", blocks, count);
                }
            }
            Report("Download Ended", blocks, blocks);
            Properties["FirmwareUpdateStatusCodeEx"] = Success;
            Report("Session Ended", blocks, blocks);
        }

        private void Report(string status, int totalBlocks, int blockCount)
        {
            Properties["FirmwareUpdateStatus"] = status;
            Properties["FirmwareUpdateTotalBlocks"] = totalBlocks.ToString();
            Properties["FirmwareUpdateBlockCount"] = blockCount.ToString();
            var newEvent = new ManagementBaseObject(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "SerialNumber", Properties["SerialNumber"] },
                { "PartNumber", Properties["PartNumber"] },
                { "FirmwareUpdateStatus", status },
                { "FirmwareUpdateTotalBlocks", totalBlocks.ToString() },
                { "FirmwareUpdateBlockCount", blockCount.ToString() },
            });
            List<ManagementEventWatcher> listening;
            lock (watchers)
            {
                listening = watchers.Where(w => w.Query.QueryString.EndsWith("SymbScnrFirmwareUpdateEvent", StringComparison.OrdinalIgnoreCase)).ToList();
            }
            listening.ForEach(w => w.Raise(newEvent));
        }
    }
}
