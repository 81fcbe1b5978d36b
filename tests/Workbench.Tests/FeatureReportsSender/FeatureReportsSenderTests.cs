using System.Diagnostics;
using System.Reflection;
using QuaroFen.Tortenix.Workbench.Core;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.HumanInterfaceDevice;
using QuaroFen.Tortenix.Workbench.Core.Readers;
using Xunit;

namespace Workbench.Tests.FeatureReportsSender
{
    public class FeatureReportsSenderTests
    {
        [Fact]
        public void SerialNumberNoDeviceHasEndsWithDeviceNotFound()
        {
            // Runs the built tool as its own process, with the serial number and then two numeric
            // arguments.
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "FeatureReportsSender.dll")}\" NO-SUCH-SERIAL 1 1")
            { RedirectStandardError = true };
            using var process = Process.Start(start);
            // Stderr is read to the end before waiting; otherwise a full pipe could block the
            // child and the wait with it.
            var error = process.StandardError.ReadToEnd();
            process.WaitForExit();

            Assert.Equal((2, "Device with serial number NO-SUCH-SERIAL hasn't been found"), (process.ExitCode, error));
        }

        // No HID reader is here: the tracker that Program gets from Services lists one of the test's
        // own, a 5127 keyboard reader that refuses every feature report, while Program runs in this
        // process.
        [Fact]
        public void RefusedReportEndsWithOperationFailed()
        {
            var tracker = Services.HumanInterfaceDeviceService;
            // The tracker's private strategy is swapped by reflection; if the field is renamed,
            // GetField returns null and this test fails.
            var strategy = tracker.GetType().GetField("_trackingStrategy", BindingFlags.NonPublic | BindingFlags.Instance);
            var hidStrategy = strategy.GetValue(tracker);
            strategy.SetValue(tracker, new RefusingReader());
            try
            {
                // Main runs in this process, so it sees the swapped strategy; its int return is
                // the exit code, 3 for a refused report.
                var main = typeof(QuaroFen.Tortenix.FeatureReportsSender.EemState).Assembly.EntryPoint;
                Assert.Equal(3, main.Invoke(null, new object[] { new[] { RefusingReader.Serial, "0", "1" } }));
            }
            finally
            {
                // Services is shared, so the real strategy goes back even when the assert fails.
                strategy.SetValue(tracker, hidStrategy);
            }
        }

        private class RefusingReader : ITrackingStrategy, IDevice
        {
            public const string Serial = "SN-REFUSES";
            public IReadOnlyCollection<IDevice> GetDevices() => new IDevice[] { this };
            public IEnumerable<DeviceStateChangeEventArgs> GetEventArgsForChanges() => Array.Empty<DeviceStateChangeEventArgs>();
            public Task ReleaseWhenPollingRequired(CancellationToken cancellationToken) => Task.Delay(250, cancellationToken);

            public int VendorID => (int)ReaderVid.QuaroFen;
            public int ProductID => (int)ReaderPid.OK5127Kbw;
            public Version ReleaseNumber => new Version(1, 0);
            public string GetManufacturer() => "test";
            public string GetProductName() => "test";
            public string GetSerialNumber() => Serial;
            public bool SetFeature(IEnumerable<byte> buffer) => false;
            public bool GetFeature(ref byte[] buffer) => false;
        }
    }
}
