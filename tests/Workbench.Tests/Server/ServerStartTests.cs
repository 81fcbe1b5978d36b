using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Workbench.Tests.Server
{
    // Starts the built server as the README does (Bootstraper.Main, the URL as its argument) in a
    // process of its own, so its Core services don't share this process's reader tracker.
    public class ServerStartTests
    {
        [Fact]
        public async Task ServesReadersListThroughItsOwnWiring()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var home = Directory.CreateTempSubdirectory().FullName;
            var start = new ProcessStartInfo("dotnet", $"QuaroFen.Tortenix.Workbench.Server.dll http://127.0.0.1:{port}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true
            };
            // The user database, the logs and the backend copy go to a folder of the test's own.
            start.Environment["XDG_CONFIG_HOME"] = home;
            start.Environment["TMPDIR"] = home;
            using var server = Process.Start(start);
            try
            {
                using var client = new HttpClient();
                var watch = Stopwatch.StartNew();
                while (true)
                {
                    try
                    {
                        var body = await client.GetStringAsync($"http://127.0.0.1:{port}/api/readers/list");
                        Assert.StartsWith("{\"ReaderInfoViews\":[", body);
                        return;
                    }
                    catch (HttpRequestException) when (watch.Elapsed < TimeSpan.FromSeconds(30) && !server.HasExited)
                    {
                        await Task.Delay(200);
                    }
                }
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
                Directory.Delete(home, true);
            }
        }
    }
}
