using System;
using System.IO;
using System.Net;
using System.Threading;
using VeltaVan;
using Xunit;

namespace Desktop.Tests.VeltaVan
{
    // This host's WMI instances come from the System.Management stand-in (WMI_ENTRIES); CoreScanner
    // (COM) doesn't open here, so local scanners are found through WMI.
    [Collection("WMI_ENTRIES")]
    public class RsmDiscoveryTests : IDisposable
    {
        private readonly string entries = Path.GetTempFileName();

        public RsmDiscoveryTests()
        {
            File.WriteAllLines(entries, new[]
            {
                "Symbol_BarcodeScanner\tSerialNumber=S1234\tPartNumber=DS8178-SR\tFirmwareVersion=CAACXS00-001-R01",
                "RSMDriver\tVersion=2.0",
            });
            Environment.SetEnvironmentVariable("WMI_ENTRIES", entries);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WMI_ENTRIES", null);
            File.Delete(entries);
        }

        [Fact]
        public void DiscoverScannersFindsTheScannersOfARegisteredHost()
        {
            RsmCommunicationManager manager = RsmCommunicationManager.Instance();
            var done = new AutoResetEvent(false);
            DiscoverScannersProgressChangedEventArgs found = null;
            manager.RegisterHostsCompleted += (s, e) => done.Set();
            manager.DiscoverScannersProgressChanged += (s, e) => found = e;
            manager.DiscoverScannersCompleted += (s, e) => done.Set();

            manager.RegisterHostsAsync(IPAddress.Loopback, "register");
            Assert.True(done.WaitOne(10000));
            manager.DiscoverScannersAsync(IPAddress.Loopback, "discover");
            Assert.True(done.WaitOne(10000));

            Assert.Null(found.Error);
            IScanner scanner = Assert.Single(found.Results);
            Assert.Equal("DS8178-SR", scanner.Model);
            Assert.Equal("S1234", scanner.SerialNumber);
            Assert.Equal("CAACXS00-001-R01", scanner.Firmware);
        }
    }
}
