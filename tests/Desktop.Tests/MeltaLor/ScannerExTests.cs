using System.Net;
using MeltaLor;
using Xunit;
using static MeltaLor.GlobalEnumerations;

namespace Desktop.Tests.MeltaLorTests
{
    public class ScannerExTests
    {
        [Fact]
        public void RowIsBusyWhileUpdatingFirmwareAndIdleOnceAvailable()
        {
            var row = new ScannerEx(7, "M1", "R1", "F1") { Scanner = new RSMScanner("S7", "M1", IPAddress.Loopback) };

            // The statuses DSLManager sets when a firmware job starts and when the scanner is settled.
            row.ScannerStatus = ScannerActivities.Updating;
            Assert.True(row.IsBusy);

            row.ScannerStatus = ScannerActivities.Available;
            Assert.False(row.IsBusy);
            Assert.Null(row.RowTag);
        }
    }
}
