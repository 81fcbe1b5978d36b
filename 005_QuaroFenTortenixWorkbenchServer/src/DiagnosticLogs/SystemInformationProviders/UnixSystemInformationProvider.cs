namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemInformationProviders
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
    using SystemLogWriters;
    using Utilities;

    /// <summary>
    /// System information of Linux and macOS. Drivers are the PC/SC driver bundles of the driver
    /// folder, each described by its Contents/Info.plist; HID devices come from /sys/class/hidraw.
    /// </summary>
    internal class UnixSystemInformationProvider : ISystemInformationProvider
    {
        private const string HidRawDirectory = "/sys/class/hidraw";
        private const string CcidClassDriverName = "CCIDCLASSDRIVER";

        private readonly IAppEnvironmentInformationProvider _appEnvironment;
        private readonly string _driversDirectory;

        public UnixSystemInformationProvider(IAppEnvironmentInformationProvider appEnvironment, string driversDirectory)
        {
            _appEnvironment = appEnvironment ?? throw new ArgumentNullException(nameof(appEnvironment));
            _driversDirectory = driversDirectory ?? throw new ArgumentNullException(nameof(driversDirectory));
        }

        public string Description => _appEnvironment.Description;
        public string PlatformArchitecture => RuntimeInformation.OSArchitecture.ToString();
        public string FrameworkDescription => RuntimeInformation.FrameworkDescription;
        public string SystemVersion => Environment.Version.ToString();
        public string RuntimeDirectory => RuntimeEnvironment.GetRuntimeDirectory();
        public string ProcessArchitecture => RuntimeInformation.ProcessArchitecture.ToString();

        public string GetSystemRawData()
        {
            // Only standard output is redirected; uname is looked up on PATH.
            using var process = Process.Start(new ProcessStartInfo("uname", "-a") { RedirectStandardOutput = true });
            // Output is read to the end before waiting, so a full pipe cannot block the child
            // while this thread waits for it to exit.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // TrimEnd drops uname's trailing newline.
            return output.TrimEnd();
        }

        /// <summary>
        /// The native libraries of the installed PC/SC drivers.
        /// </summary>
        public SystemLogCollection GetOsNativeComponentsLog()
        {
            // Info.plist is excluded by file name at any depth. A missing folder gives an empty
            // collection.
            var files = Directory.Exists(_driversDirectory)
                ? Directory.GetFiles(_driversDirectory, "*", SearchOption.AllDirectories).Where(f => Path.GetFileName(f) != "Info.plist")
                : Enumerable.Empty<string>();

            return new SystemLogCollection
            {
                Name = "PC/SC driver libraries",
                Elements = files.Select(file => new SystemLogElement
                {
                    Name = Path.GetRelativePath(_driversDirectory, file),
                    Properties = new[]
                    {
                        new SystemLogNamedValue { Name = "Size", Value = new FileInfo(file).Length.ToString(CultureInfo.InvariantCulture) },
                        new SystemLogNamedValue { Name = "Modified", Value = File.GetLastWriteTime(file).ToString("u", CultureInfo.InvariantCulture) }
                    }
                }).ToList()
            };
        }

        /// <summary>
        /// One element per HID raw device, with the properties of its uevent file.
        /// </summary>
        public SystemLogCollection GetHidComponentsLog()
        {
            // A missing hidraw folder gives an empty collection, not an exception.
            var devices = Directory.Exists(HidRawDirectory) ? Directory.GetDirectories(HidRawDirectory) : Array.Empty<string>();

            return new SystemLogCollection
            {
                Name = "HID devices",
                Elements = devices.Select(device => new SystemLogElement
                {
                    Name = Path.GetFileName(device),
                    Properties = ReadUevent(Path.Combine(device, "device", "uevent"))
                }).ToList()
            };
        }

        public IEnumerable<DriverInstance> GetInstalledDrivers()
        {
            return ReadDriverBundles().Select(bundle => bundle.Driver).ToList();
        }

        /// <summary>
        /// Returns the driver whose bundle lists this vendor and product id pair, or null. As pcscd
        /// does, a reader's own driver comes before the CCID class driver that lists it too.
        /// </summary>
        public DriverInstance GetReaderDriver(ushort vid, ushort pid)
        {
            // OrderBy puts false before true, so the CCID class driver comes last. Being a stable
            // sort, it leaves the other bundles in folder order.
            foreach (var (driver, plist) in ReadDriverBundles().OrderBy(bundle => bundle.Driver.Name == CcidClassDriverName))
            {
                // A missing key gives an empty list, so that bundle never matches.
                var vendorIds = plist["ifdVendorID"]?.Values ?? new List<string>();
                var productIds = plist["ifdProductID"]?.Values ?? new List<string>();

                // Vendor and product ids are paired by index; extra entries in the longer list are
                // ignored.
                for (var i = 0; i < Math.Min(vendorIds.Count, productIds.Count); i++)
                {
                    // ParseHex returns -1 for unparseable text, which never equals a ushort.
                    if (ParseHex(vendorIds[i]) == vid && ParseHex(productIds[i]) == pid)
                    {
                        return driver;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// This is a lazy iterator, so the folder is read again on each enumeration.
        /// </summary>
        private IEnumerable<(DriverInstance Driver, SimplePlistFileParser.PlistRoot Plist)> ReadDriverBundles()
        {
            if (!Directory.Exists(_driversDirectory))
            {
                yield break;
            }

            foreach (var bundle in Directory.GetDirectories(_driversDirectory))
            {
                var plistPath = Path.Combine(bundle, "Contents", "Info.plist");
                if (!File.Exists(plistPath))
                {
                    // Bundles without Contents/Info.plist are skipped, not reported.
                    continue;
                }

                var plist = SimplePlistFileParser.Parse(plistPath);
                var driver = new DriverInstance
                {
                    Name = plist["CFBundleName"]?.Values.FirstOrDefault() ?? Path.GetFileName(bundle),
                    Version = (plist["CFBundleShortVersionString"] ?? plist["CFBundleVersion"])?.Values.FirstOrDefault() ?? string.Empty
                };
                yield return (driver, plist);
            }
        }

        private static int ParseHex(string value)
        {
            // The 0x prefix is optional: "0x072F" and "072F" both give 1839.
            var digits = value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? value.Substring(2) : value;
            return int.TryParse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var number) ? number : -1;
        }

        private static IEnumerable<SystemLogNamedValue> ReadUevent(string path)
        {
            if (!File.Exists(path))
            {
                return Enumerable.Empty<SystemLogNamedValue>();
            }

            return File.ReadAllLines(path)
                .Select(line => line.Split('=', 2))
                .Where(parts => parts.Length == 2)
                .Select(parts => new SystemLogNamedValue { Name = parts[0], Value = parts[1] })
                .ToList();
        }
    }
}
