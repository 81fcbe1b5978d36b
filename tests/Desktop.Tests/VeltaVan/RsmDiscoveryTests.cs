using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using VeltaVan;
using Xunit;

namespace Desktop.Tests.VeltaVan
{
    // This host's WMI instances come from the System.Management stand-in (WMI_ENTRIES); CoreScanner
    // (COM) doesn't open here, so local scanners are found, read, set and updated through WMI, as
    // 036's RSMControl calls RsmCommunicationManager.
    [Collection("WMI_ENTRIES")]
    public class RsmDiscoveryTests : IDisposable
    {
        private readonly string entries = Path.GetTempFileName();
        /// <summary>
        /// One manager is shared by every test, so each handler added here is removed again or it
        /// would fire in later tests.
        /// </summary>
        private readonly RsmCommunicationManager manager = RsmCommunicationManager.Instance();
        private readonly AutoResetEvent done = new AutoResetEvent(false);

        public RsmDiscoveryTests()
        {
            // One WMI instance per line, fields tab-separated; Attribute.<id>=<datatype>:<value>
            // is what the attribute queries read back. M200 has no attribute 616.
            File.WriteAllLines(entries, new[]
            {
                "Symbol_BarcodeScanner\tSerialNumber=S1234\tPartNumber=DS8178-SR\tFirmwareVersion=CAACXS00-001-R01\tAttribute.534=B:5\tAttribute.616=S:cfg-a",
                "Symbol_BarcodeScanner\tSerialNumber=M200\tPartNumber=LS2208-SR\tAttribute.534=B:9",
                "RSMDriver\tVersion=2.0",
            });
            // This is set before the host is registered, so the WMI lookups read this file; the
            // variable is process-wide, hence the WMI_ENTRIES collection.
            Environment.SetEnvironmentVariable("WMI_ENTRIES", entries);
            manager.RegisterHostsCompleted += Done;
            manager.RegisterHostsAsync(IPAddress.Loopback, "register");
            // An AutoResetEvent clears itself when a wait is released, so each test's own wait
            // starts unsignalled.
            done.WaitOne(10000);
        }

        private void Done(object sender, AsyncCompletedEventArgs e) => done.Set();

        public void Dispose()
        {
            manager.RegisterHostsCompleted -= Done;
            Environment.SetEnvironmentVariable("WMI_ENTRIES", null);
            File.Delete(entries);
        }

        [Fact]
        public void DiscoverScannersFindsTheScannersOfARegisteredHost()
        {
            DiscoverScannersProgressChangedEventArgs found = null;
            // Each progress notice replaces the previous one; the last holds the results.
            manager.DiscoverScannersProgressChanged += (s, e) => found = e;
            manager.DiscoverScannersCompleted += Done;

            manager.DiscoverScannersAsync(IPAddress.Loopback, "discover");
            Assert.True(done.WaitOne(10000));
            manager.DiscoverScannersCompleted -= Done;

            Assert.Null(found.Error);
            // Only the two Symbol_BarcodeScanner lines are scanners.
            Assert.Equal(2, found.Results.Length);
            IScanner scanner = found.Results.Single(s => s.SerialNumber == "S1234");
            Assert.Equal("DS8178-SR", scanner.Model);
            Assert.Equal("CAACXS00-001-R01", scanner.Firmware);
        }

        private IScannerResponse Get(Scanner scanner, string ids)
        {
            var query = new ScannerQuery(scanner);
            query.SetQuery("<attrib_list>" + ids + "</attrib_list>");
            return manager.GetAttributes(query);
        }

        [Fact]
        public void AttributesAreReadSetAndReadBackPerScanner()
        {
            var first = new Scanner(IPAddress.Loopback, "S1234", "DS8178-SR");
            var second = new Scanner(IPAddress.Loopback, "M200", "LS2208-SR");

            IScannerResponse read = Get(first, "534,616");
            Assert.Equal(ResponseStatusValues.Success, read.Status);
            Assert.Contains("<id>616</id><datatype>S</datatype><value>cfg-a</value>", read.Response);
            Assert.Contains("<value>9</value>", Get(second, "534").Response);

            IScannerResponse set = manager.SetAttributes(new ScannerAttributeValues(first,
                "<attrib_list><attribute><id>534</id><datatype>B</datatype><value>7</value></attribute></attrib_list>"), false);
            Assert.Equal(ResponseStatusValues.Success, set.Status);
            Assert.Contains("<id>534</id><datatype>B</datatype><value>7</value>", Get(first, "534").Response);
            // Values are kept per serial number: setting the first scanner leaves the second at 9.
            Assert.Contains("<value>9</value>", Get(second, "534").Response);

            // One id that the scanner lacks fails the whole query.
            Assert.Equal(ResponseStatusValues.PropertyNotSupported, Get(second, "534,616").Status);
        }

        [Fact]
        public void FirmwareUpdateReportsItsProgressToCompletion()
        {
            string firmware = Path.GetTempFileName();
            File.WriteAllBytes(firmware, new byte[5000]);
            var progress = new List<int>();
            AsyncCompletedEventArgs completion = null;
            // Progress may arrive on another thread, hence the lock.
            UpdateFirmwareProgressChangedEventHandler onProgress = (s, e) => { lock (progress) progress.Add(e.ProgressPercentage); };
            AsyncCompletedEventHandler onCompleted = (s, e) => { completion = e; done.Set(); };
            manager.UpdateFirmwareProgressChanged += onProgress;
            manager.UpdateFirmwareCompleted += onCompleted;
            try
            {
                manager.UpdateFirmwareAsync(new Scanner(IPAddress.Loopback, "M200", "LS2208-SR"), "fw", firmware, false);
                Assert.True(done.WaitOne(20000));
            }
            finally
            {
                manager.UpdateFirmwareProgressChanged -= onProgress;
                manager.UpdateFirmwareCompleted -= onCompleted;
                File.Delete(firmware);
            }

            Assert.Null(completion.Error);
            Assert.Contains(40, progress);   // 2 of the file's 5 blocks
            // Progress tops out at 99; the end comes through UpdateFirmwareCompleted.
            Assert.Equal(99, progress[progress.Count - 1]);
        }
    }
}
