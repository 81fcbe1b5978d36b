// Stand-in for LibUsbDotNet's device notification (LibUsbDotNet.DeviceNotify), which NuGet doesn't
// serve here: only the members 002 TorbeTra calls. The notifier polls the USB devices present once
// a second and raises DeviceArrival / DeviceRemoveComplete for each vendor/product pair that came or
// went. Present devices are read from /sys/bus/usb/devices where it exists (Linux), else through
// SetupAPI (Windows: instance ids "USB\VID_xxxx&PID_xxxx\...").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using LibUsbDotNet.DeviceNotify.Info;

namespace LibUsbDotNet.DeviceNotify
{
    public enum EventType
    {
        DeviceArrival,
        DeviceRemoveComplete,
    }

    public interface IDeviceNotifier
    {
        event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
    }

    public class DeviceNotifyEventArgs : EventArgs
    {
        public DeviceNotifyEventArgs(EventType eventType, IUsbDeviceNotifyInfo device)
        {
            EventType = eventType;
            Device = device;
        }

        public EventType EventType { get; }

        public IUsbDeviceNotifyInfo Device { get; }

        public override string ToString() => "[" + EventType + "] " + Device;
    }

    public static class DeviceNotifier
    {
        /// <summary>
        /// Polls once a second, so a change shows up to a second late and a device plugged in and
        /// pulled between polls is never reported; the library reacts to the system's device-change
        /// notices.
        /// </summary>
        public static IDeviceNotifier OpenDeviceNotifier() => new PollingDeviceNotifier(TimeSpan.FromSeconds(1));
    }

    internal sealed class PollingDeviceNotifier : IDeviceNotifier
    {
        private const string SysUsbDevices = "/sys/bus/usb/devices";

        private readonly Timer timer;
        /// <summary>
        /// Keyed by vendor/product pair only: a second device of the same pair raises no arrival,
        /// and removing one of two raises no removal, whereas the library reports each device.
        /// </summary>
        private HashSet<UsbDeviceNotifyInfo> present;

        public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;

        public PollingDeviceNotifier(TimeSpan interval)
        {
            // Devices already there when the notifier opens are no arrivals.
            present = ReadPresent();
            timer = new Timer(_ => Poll(), null, interval, interval);
        }

        private void Poll()
        {
            HashSet<UsbDeviceNotifyInfo> now = ReadPresent();
            HashSet<UsbDeviceNotifyInfo> before = Interlocked.Exchange(ref present, now);
            foreach (UsbDeviceNotifyInfo gone in before.Where(d => !now.Contains(d)))
                OnDeviceNotify?.Invoke(this, new DeviceNotifyEventArgs(EventType.DeviceRemoveComplete, gone));
            foreach (UsbDeviceNotifyInfo came in now.Where(d => !before.Contains(d)))
                OnDeviceNotify?.Invoke(this, new DeviceNotifyEventArgs(EventType.DeviceArrival, came));
        }

        private static HashSet<UsbDeviceNotifyInfo> ReadPresent()
        {
            var set = new HashSet<UsbDeviceNotifyInfo>();
            try
            {
                if (Directory.Exists(SysUsbDevices))
                {
                    foreach (string dir in Directory.GetDirectories(SysUsbDevices))
                    {
                        string vid = Path.Combine(dir, "idVendor"), pid = Path.Combine(dir, "idProduct");
                        if (File.Exists(vid) && File.Exists(pid))
                            set.Add(new UsbDeviceNotifyInfo(Hex(File.ReadAllText(vid)), Hex(File.ReadAllText(pid))));
                    }
                }
                else if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    foreach (string id in SetupApi.PresentUsbInstanceIds())
                    {
                        Match m = Regex.Match(id, @"VID_([0-9A-F]{4})&PID_([0-9A-F]{4})", RegexOptions.IgnoreCase);
                        if (m.Success)
                            set.Add(new UsbDeviceNotifyInfo(Hex(m.Groups[1].Value), Hex(m.Groups[2].Value)));
                    }
                }
            }
            catch (IOException) { } // a device went while it was read: the next poll sees it
            catch (UnauthorizedAccessException) { }
            return set;
        }

        private static int Hex(string s) => Convert.ToInt32(s.Trim(), 16);

        private static class SetupApi
        {
            private const int DIGCF_PRESENT = 0x2, DIGCF_ALLCLASSES = 0x4;

            [StructLayout(LayoutKind.Sequential)]
            private struct SP_DEVINFO_DATA
            {
                public int cbSize;
                public Guid ClassGuid;
                public int DevInst;
                public IntPtr Reserved;
            }

            [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern IntPtr SetupDiGetClassDevs(IntPtr classGuid, string enumerator, IntPtr hwndParent, int flags);

            [DllImport("setupapi.dll", SetLastError = true)]
            private static extern bool SetupDiEnumDeviceInfo(IntPtr set, int index, ref SP_DEVINFO_DATA data);

            [DllImport("setupapi.dll", CharSet = CharSet.Unicode, SetLastError = true)]
            private static extern bool SetupDiGetDeviceInstanceId(IntPtr set, ref SP_DEVINFO_DATA data, StringBuilder id, int size, out int required);

            [DllImport("setupapi.dll")]
            private static extern bool SetupDiDestroyDeviceInfoList(IntPtr set);

            public static List<string> PresentUsbInstanceIds()
            {
                var ids = new List<string>();
                IntPtr set = SetupDiGetClassDevs(IntPtr.Zero, "USB", IntPtr.Zero, DIGCF_PRESENT | DIGCF_ALLCLASSES);
                if (set == new IntPtr(-1)) return ids;
                try
                {
                    var data = new SP_DEVINFO_DATA { cbSize = Marshal.SizeOf(typeof(SP_DEVINFO_DATA)) };
                    var id = new StringBuilder(512);
                    for (int i = 0; SetupDiEnumDeviceInfo(set, i, ref data); i++)
                    {
                        if (SetupDiGetDeviceInstanceId(set, ref data, id, id.Capacity, out _))
                            ids.Add(id.ToString());
                    }
                }
                finally
                {
                    SetupDiDestroyDeviceInfoList(set);
                }
                return ids;
            }
        }
    }
}

namespace LibUsbDotNet.DeviceNotify.Info
{
    public interface IUsbDeviceNotifyInfo
    {
        int IdVendor { get; }

        int IdProduct { get; }
    }

    internal sealed class UsbDeviceNotifyInfo : IUsbDeviceNotifyInfo, IEquatable<UsbDeviceNotifyInfo>
    {
        public UsbDeviceNotifyInfo(int idVendor, int idProduct)
        {
            IdVendor = idVendor;
            IdProduct = idProduct;
        }

        public int IdVendor { get; }

        public int IdProduct { get; }

        public bool Equals(UsbDeviceNotifyInfo other) => other != null && other.IdVendor == IdVendor && other.IdProduct == IdProduct;

        public override bool Equals(object obj) => Equals(obj as UsbDeviceNotifyInfo);

        public override int GetHashCode() => (IdVendor << 16) | IdProduct;

        public override string ToString() => string.Format("Vid:0x{0:X4} Pid:0x{1:X4}", IdVendor, IdProduct);
    }
}
