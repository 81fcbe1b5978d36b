using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;
using VeltaVan;
using Xunit;

namespace Desktop.Tests.VeltaVan
{
    // The scanners of the WMI_ENTRIES file answer the provider's methods through the System.Management stand-in;
    // 036's RSMControl calls RsmCommunicationManager this way.
    [Collection("WMI_ENTRIES")]
    public class RsmScannerMethodsTests : IDisposable
    {
        private readonly string entries = Path.GetTempFileName();
        private readonly RsmCommunicationManager manager = RsmCommunicationManager.Instance();

        public RsmScannerMethodsTests()
        {
            File.WriteAllLines(entries, new[]
            {
                "Symbol_BarcodeScanner\tSerialNumber=M100\tPartNumber=DS8178-SR\tAttribute.534=B:5\tAttribute.616=S:cfg-a\tAttribute.20010=B:0",
                "Symbol_BarcodeScanner\tSerialNumber=M200\tPartNumber=LS2208-SR\tAttribute.534=B:9\tAttribute.20010=B:0",
                "RSMDriver\tVersion=2.0",
            });
            Environment.SetEnvironmentVariable("WMI_ENTRIES", entries);
            var registered = new AutoResetEvent(false);
            AsyncCompletedEventHandler done = (s, e) => registered.Set();
            manager.RegisterHostsCompleted += done;
            manager.RegisterHostsAsync(IPAddress.Loopback, "register");
            registered.WaitOne(10000);
            manager.RegisterHostsCompleted -= done;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WMI_ENTRIES", null);
            File.Delete(entries);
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
            var first = new Scanner(IPAddress.Loopback, "M100", "DS8178-SR");
            var second = new Scanner(IPAddress.Loopback, "M200", "LS2208-SR");

            IScannerResponse read = Get(first, "534,616");
            Assert.Equal(ResponseStatusValues.Success, read.Status);
            Assert.Contains("<id>616</id><datatype>S</datatype><value>cfg-a</value>", read.Response);
            Assert.Contains("<value>9</value>", Get(second, "534").Response);

            IScannerResponse set = manager.SetAttributes(new ScannerAttributeValues(first,
                "<attrib_list><attribute><id>534</id><datatype>B</datatype><value>7</value></attribute></attrib_list>"), false);
            Assert.Equal(ResponseStatusValues.Success, set.Status);
            Assert.Contains("<id>534</id><datatype>B</datatype><value>7</value>", Get(first, "534").Response);
            Assert.Contains("<value>9</value>", Get(second, "534").Response);

            Assert.Equal(ResponseStatusValues.PropertyNotSupported, Get(second, "534,616").Status);
        }

        [Fact]
        public void FirmwareUpdateReportsItsProgressToCompletion()
        {
            string firmware = Path.GetTempFileName();
            File.WriteAllBytes(firmware, new byte[5000]);
            var progress = new List<int>();
            var finished = new ManualResetEvent(false);
            AsyncCompletedEventArgs completion = null;
            UpdateFirmwareProgressChangedEventHandler onProgress = (s, e) => { lock (progress) progress.Add(e.ProgressPercentage); };
            AsyncCompletedEventHandler onCompleted = (s, e) => { completion = e; finished.Set(); };
            manager.UpdateFirmwareProgressChanged += onProgress;
            manager.UpdateFirmwareCompleted += onCompleted;
            try
            {
                manager.UpdateFirmwareAsync(new Scanner(IPAddress.Loopback, "M200", "LS2208-SR"), "fw", firmware, false);
                Assert.True(finished.WaitOne(20000));
            }
            finally
            {
                manager.UpdateFirmwareProgressChanged -= onProgress;
                manager.UpdateFirmwareCompleted -= onCompleted;
                File.Delete(firmware);
            }

            Assert.Null(completion.Error);
            Assert.Contains(40, progress);   // 2 of the file's 5 blocks
            Assert.Equal(99, progress[progress.Count - 1]);
        }
    }
}
