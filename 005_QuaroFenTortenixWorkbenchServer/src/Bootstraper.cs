/*
 * Starts a Kestrel web host that listens on the command-line arguments as its URLs and takes its
 * setup from Startup. It runs until the shared HostCancellation token is cancelled, which Startup
 * does once the application has stopped.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using QuaroFen.Tortenix.Workbench.Server.Utilities.ExternalTools;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QuaroFen.Tortenix.Workbench.Server
{
    internal static class Bootstraper
    {
        public static readonly CancellationTokenSource HostCancellation = new();

        public static async Task Main(string[] args) => await new WebHostBuilder().UseKestrel().UseUrls(args).UseStartup<Startup>().Build().RunAsync(HostCancellation.Token).ConfigureAwait(false);
    }
}
