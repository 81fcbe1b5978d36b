using System.Net;
using System.Text;
using Workbench.Tests.Server;
using Xunit;

namespace Workbench.Tests.RegistryManipulator
{
    // The server's driver settings go through 012's runner, which starts the regman (019) built
    // beside the server, under mono here.
    public class DriverSettingsTests
    {
        [Fact]
        public async Task ChangedSettingIsReadBackAndDefaultsRestored()
        {
            using var server = await ServerProcess.Start();
            var client = server.Client;

            Assert.Equal("{\"OperatingMode\":null,\"ExchangeLevel\":null,\"VoltageSequence\":null,\"StopTrackingTime\":null}",
                await client.GetStringAsync("api/driver/settings"));

            var applied = await client.PostAsync("api/driver/applySettings",
                new StringContent("{\"StopTrackingTime\":300}", Encoding.UTF8, "application/json"));
            Assert.Equal(HttpStatusCode.OK, applied.StatusCode);
            Assert.Equal("{\"OperatingMode\":null,\"ExchangeLevel\":null,\"VoltageSequence\":null,\"StopTrackingTime\":300}",
                await client.GetStringAsync("api/driver/settings"));

            Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("api/driver/restoreSettings", null)).StatusCode);
            Assert.Equal("{\"OperatingMode\":null,\"ExchangeLevel\":null,\"VoltageSequence\":{\"First\":3,\"Second\":2,\"Third\":1,\"IsDeviceDriverResposibleForVoltageSequence\":false},\"StopTrackingTime\":null}",
                await client.GetStringAsync("api/driver/settings"));
        }

        [Fact]
        public async Task RegmanFailureFailsTheRequest()
        {
            using var server = await ServerProcess.Start();
            // A file where regman keeps its registry: every value it reads fails, and it exits with
            // that status after sending its results.
            File.WriteAllText(server.RegistryPath, "");

            var response = await server.Client.GetAsync("api/driver/settings");
            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("retry the operation", await response.Content.ReadAsStringAsync());
        }
    }
}
