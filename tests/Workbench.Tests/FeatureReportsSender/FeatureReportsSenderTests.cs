using System.Diagnostics;
using Xunit;

namespace Workbench.Tests.FeatureReportsSender
{
    public class FeatureReportsSenderTests
    {
        [Fact]
        public void SerialNumberNoDeviceHasEndsWithDeviceNotFound()
        {
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "FeatureReportsSender.dll")}\" NO-SUCH-SERIAL 1 1")
            { RedirectStandardError = true };
            using var process = Process.Start(start);
            var error = process.StandardError.ReadToEnd();
            process.WaitForExit();

            Assert.Equal((2, "Device with serial number NO-SUCH-SERIAL hasn't been found"), (process.ExitCode, error));
        }
    }
}
