// Stand-in for the WMI service's instances (System.Management stand-in): the entries of a WMI class.
// Win32_PnPEntity lists this machine's serial ports (USB ones from /sys/bus/usb/devices, the others from
// /sys/class/tty), each named with the port name SerialPort.GetPortNames gives here, e.g. "/dev/ttyS0".
// When the environment variable WMI_ENTRIES names a file, the entries come from that file instead:
// one instance a line, "<class>\t<Property>=<value>\t<Property>=<value>…"; a Symbol_BarcodeScanner line is a scanner
// (ScannerDevice), and its instance is that scanner's.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    internal static class WmiEntries
    {
        public static List<Dictionary<string, object>> Of(string wmiClass)
        {
            string file = Environment.GetEnvironmentVariable("WMI_ENTRIES");
            if (!string.IsNullOrEmpty(file))
            {
                return File.ReadAllLines(file)
                    .Select(line => line.Split('\t'))
                    .Where(fields => string.Equals(fields[0], wmiClass, StringComparison.OrdinalIgnoreCase))
                    .Select(fields => fields.Skip(1).Select(f => f.Split(new[] { '=' }, 2))
                        .ToDictionary(kv => kv[0], kv => (object)kv[1], StringComparer.OrdinalIgnoreCase))
                    .Select(entry => string.Equals(wmiClass, ScannerDevice.ScannerClass, StringComparison.OrdinalIgnoreCase) ? ScannerDevice.Of(file, entry) : entry)
                    .ToList();
            }
            var entries = new List<Dictionary<string, object>>();
            if (string.Equals(wmiClass, "Win32_PnPEntity", StringComparison.OrdinalIgnoreCase))
            {
                AddSerialPorts(entries);
            }
            return entries;
        }

        private static void AddSerialPorts(List<Dictionary<string, object>> entries)
        {
            var seen = new HashSet<string>();
            const string usb = "/sys/bus/usb/devices";
            // USB interfaces are named "<device>:<config>.<interface>"; a serial one holds ttyUSBn or tty/ttyACMn.
            foreach (string iface in Directory.Exists(usb) ? Directory.GetDirectories(usb, "*:*") : new string[0])
            {
                string device = Path.Combine(usb, Path.GetFileName(iface).Split(':')[0]);
                foreach (string tty in Directory.GetDirectories(iface, "tty*")
                    .Concat(Directory.Exists(Path.Combine(iface, "tty")) ? Directory.GetDirectories(Path.Combine(iface, "tty")) : new string[0])
                    .Select(Path.GetFileName).Where(n => n != "tty"))
                {
                    string id = "USB\\VID_" + Read(device, "idVendor") + "&PID_" + Read(device, "idProduct");
                    if (Read(device, "bNumInterfaces") != "1")
                    {
                        id += "&MI_" + Read(iface, "bInterfaceNumber");
                    }
                    string serial = Read(device, "serial");
                    entries.Add(Entry(id + "\\" + (serial != "" ? serial : Path.GetFileName(iface)), "USB Serial Device", tty));
                    seen.Add(tty);
                }
            }
            const string ttys = "/sys/class/tty";
            foreach (string tty in Directory.Exists(ttys) ? Directory.GetDirectories(ttys) : new string[0])
            {
                string device = Path.Combine(tty, "device");
                string name = Path.GetFileName(tty);
                // Console ttys have no device; a serial line of type 0 has no UART behind it.
                if (!Directory.Exists(device) || seen.Contains(name) || Read(tty, "type") == "0")
                {
                    continue;
                }
                entries.Add(Entry("TTY\\" + name.ToUpperInvariant(), "Communications Port", name));
            }
        }

        private static Dictionary<string, object> Entry(string deviceId, string description, string tty)
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "DeviceID", deviceId },
                { "Name", description + " (/dev/" + tty + ")" },
            };
        }

        private static string Read(string folder, string file)
        {
            string path = Path.Combine(folder, file);
            return File.Exists(path) ? File.ReadAllText(path).Trim().ToUpperInvariant() : "";
        }
    }
}
