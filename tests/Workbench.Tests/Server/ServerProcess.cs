using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace Workbench.Tests.Server
{
    /// <summary>
    /// The built server started as the README does (Bootstraper.Main, the URL as its argument) in a
    /// process of its own on a free port; its user database, logs, backend copy and the registry of
    /// the regman it starts (Mono's, MONO_REGISTRY_PATH) go to a temp folder of the test's own.
    /// </summary>
    internal sealed class ServerProcess : IDisposable
    {
        private readonly string _home = Directory.CreateTempSubdirectory().FullName;
        private readonly Process _server;

        public HttpClient Client { get; } = new();

        /// <summary>
        /// Where the regman it starts keeps its registry (MONO_REGISTRY_PATH).
        /// </summary>
        public string RegistryPath => Path.Combine(_home, "registry");

        private ServerProcess()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var start = new ProcessStartInfo("dotnet", $"QuaroFen.Tortenix.Workbench.Server.dll http://127.0.0.1:{port}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true
            };
            start.Environment["XDG_CONFIG_HOME"] = _home;
            start.Environment["TMPDIR"] = _home;
            start.Environment["MONO_REGISTRY_PATH"] = RegistryPath;
            _server = Process.Start(start);
            // Its log output is read and dropped, so a full pipe never stops the server.
            _server.OutputDataReceived += (_, _) => { };
            _server.BeginOutputReadLine();
            Client.BaseAddress = new Uri($"http://127.0.0.1:{port}/");
        }

        public bool HasExited => _server.HasExited;

        /// <summary>
        /// Returns once the server answers its health check.
        /// </summary>
        public static async Task<ServerProcess> Start()
        {
            var server = new ServerProcess();
            var watch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    (await server.Client.GetAsync("healthCheck")).EnsureSuccessStatusCode();
                    return server;
                }
                catch (HttpRequestException) when (watch.Elapsed < TimeSpan.FromSeconds(30) && !server._server.HasExited)
                {
                    await Task.Delay(200);
                }
                catch
                {
                    server.Dispose();
                    throw;
                }
            }
        }

        public void Dispose()
        {
            Client.Dispose();
            _server.Kill();
            _server.WaitForExit();
            _server.Dispose();
            Directory.Delete(_home, true);
        }
    }
}
