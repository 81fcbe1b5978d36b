using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MeltaLor;
using NGScannerCommunication;
using Xunit;

namespace Desktop.Tests.NGScannerCommunicationTests
{
    // 036's RSMControl reaches this host's scanners through 003 over the System.Management stand-in (WMI_ENTRIES),
    // as the screens call it once ApplicationManager.Init has made it; the program's data provider (ApplicationManager,
    // which doesn't load here) finds no plug-ins and marks a scanner's state on it.
    [Collection("WMI_ENTRIES")]
    public class RSMControlTests
    {
        /// <summary>
        /// Every lookup returns null and the state setters do nothing, so no scanner is matched to
        /// a plug-in. Logs go to the temp folder.
        /// </summary>
        private class Provider : IScannerDataProvider
        {
            public ScannerModel GetScannerModel(string Model) => null;
            public ScannerPlugInVersion GetScannerPluginVersion(string Model, string Firmware) => null;
            public ScannerPlugInVersion GetScannerPluginVersion(string Model, string Firmware, string CombinedFirmware, string deviceClass) => null;
            public ScannerPlugInVersion GetCombinedScannerPluginVersion(string Model, string Firmware, string CombinedFirmware, string SecondaryModel, string SecondaryFirmware, int BluetoothState) => null;
            public ScannerPlugInVersion GetLatestCombinedScannerPluginVersion(string Model, string SecondaryModel) => null;
            public ScannerPlugInVersion GetLatestScannerPluginVersion(string Model, string Firmware, string Empty, string deviceClass) => null;
            public ScannerPlugInVersion GetScannerPluginVersionForDirectBTScanner(string Model, string Firmware, string CombinedFirmware) => null;
            public ScannerPlugInVersion GetLatestScannerPluginVersionForDirectBTScanner(string Model, string Firmware) => null;
            public void GetNetworkPreferences(out bool IsIPRange, out string IPAddress1, out string IPAddress2) { IsIPRange = false; IPAddress1 = IPAddress2 = ""; }
            public void SetRSMScannerStateSync(RSMScanner scanner, GlobalEnumerations.RSMScannerStates state, int delay) { }
            public void SetRSMScannerStateSync(RSMScanner scanner, GlobalEnumerations.RSMScannerStates state) { }
            public string GetScannerLoggingPath() => Path.GetTempPath();
        }

        [Fact]
        public void ScannersAreFoundSetAndUpdatedThroughRSMControl()
        {
            string entries = Path.GetTempFileName(), firmware = Path.GetTempFileName();
            // There is one scanner per line: a class name, then tab-separated key=value pairs.
            // Each scanner offers attribute 534 only.
            File.WriteAllLines(entries, new[]
            {
                "Symbol_BarcodeScanner\tSerialNumber=C1\tPartNumber=DS8178-SR\tAttribute.534=B:5",
                "Symbol_BarcodeScanner\tSerialNumber=C2\tPartNumber=LS2208-SR\tAttribute.534=B:9",
            });
            // 5000 bytes give the five progress steps checked below, 20 points each, with the last
            // held at 99.
            File.WriteAllBytes(firmware, new byte[5000]);
            // The variable is set before RSMControl.Instance and cleared in finally, so other
            // tests in the WMI_ENTRIES collection start without it.
            Environment.SetEnvironmentVariable("WMI_ENTRIES", entries);
            RSMControl rsm = RSMControl.Instance(new Provider());
            var progress = new List<int>();
            RSMAsyncCompletedEventArgs completion = null;
            // An AutoResetEvent clears itself after each wait, so the second update waits for its
            // own completion rather than the first one's.
            var done = new AutoResetEvent(false);
            UpdateFirmwareProgressChangedEventHandler onProgress = (s, e) => progress.Add(e.ProgressPercentage);
            RSMAsyncCompletedEventHandler onCompleted = (s, e) => { completion = e; done.Set(); };
            rsm.UpdateFirmwareProgressChanged += onProgress;
            rsm.UpdateFirmwareCompleted += onCompleted;
            try
            {
                Assert.NotNull(SPCIControl.Instance());
                List<RSMScanner> scanners;
                Assert.Equal(RSMStatus.Succeeded, rsm.GetLocalScanners(out scanners));
                // The list is sorted because the test doesn't fix the order in which scanners are
                // found.
                Assert.Equal(new[] { "C1", "C2" }, scanners.Select(s => s.SerialNumber).OrderBy(s => s));
                RSMScanner scanner = scanners.Single(s => s.SerialNumber == "C1");

                Assert.Equal(RSMStatus.Succeeded, rsm.SetAttributes(scanner, "<attrib_list><attribute><id>534</id><datatype>B</datatype><value>7</value></attribute></attrib_list>", false));
                string values;
                Assert.Equal(RSMStatus.Succeeded, rsm.GetScannerAttributes(scanner, "<attrib_list>534</attrib_list>", out values));
                Assert.Contains("<id>534</id><datatype>B</datatype><value>7</value>", values);
                // 616 isn't among the scanner's attributes, so setting it is refused rather than
                // added.
                Assert.Equal(RSMStatus.PropertyNotSupported, rsm.SetAttributes(scanner, "<attrib_list><attribute><id>616</id><datatype>S</datatype><value>x</value></attribute></attrib_list>", false));

                rsm.UpdateScannerFirmwareAsync("good", scanner, firmware);
                Assert.True(done.WaitOne(20000));
                Assert.Equal(RSMStatus.Succeeded, completion.Status);
                Assert.Equal(new[] { 20, 40, 60, 80, 99 }, progress);   // the file's 5 blocks; 100 waits for activation

                // A missing file is reported through the completion event, not thrown from the
                // call.
                rsm.UpdateScannerFirmwareAsync("missing", scanner, firmware + ".missing");
                Assert.True(done.WaitOne(20000));
                Assert.Equal(RSMStatus.FileNotFound, completion.Status);
            }
            finally
            {
                // The handlers are removed so the instance doesn't call into this test after it
                // ends.
                rsm.UpdateFirmwareProgressChanged -= onProgress;
                rsm.UpdateFirmwareCompleted -= onCompleted;
                Environment.SetEnvironmentVariable("WMI_ENTRIES", null);
                File.Delete(entries);
                File.Delete(firmware);
            }
        }
    }
}
