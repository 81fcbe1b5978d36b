using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator
{
    internal static class ProcessExtensions
    {
        /// <summary>
        /// Waits asynchronously for the process to exit.
        /// </summary>
        /// <param name="process">The process to wait for cancellation.</param>
        /// <param name="cancellationToken">A cancellation token. If invoked, the task will return
        /// immediately as cancelled.</param>
        /// <returns>A Task representing waiting for the process to end.</returns>
        public static async Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            // The null and cancellation checks run before anything is subscribed, so these
            // failures leave no handler attached.
            if (process == null) throw new ArgumentNullException(nameof(process));

            cancellationToken.ThrowIfCancellationRequested();

            if (process.HasExited) return;

            // Continuations run asynchronously so that awaiting code does not run inline on the
            // thread raising Exited.
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var cancellationSubscription = cancellationToken.Register(state =>
            {
                var (stateTcs, stateCancellationToken) = (ValueTuple<TaskCompletionSource<bool>, CancellationToken>)state;
                stateTcs.TrySetCanceled(stateCancellationToken);
            }, (tcs, cancellationToken));

            // Exited is only raised when this is set.
            process.EnableRaisingEvents = true;
            process.Exited += ExecutableOnExited;

            // Checked again because the process may have exited before the handler was attached,
            // and then Exited would never fire.
            if (process.HasExited) return;

            try
            {
                await tcs.Task.ConfigureAwait(false);
            }
            finally
            {
                cancellationSubscription.Dispose();
                process.Exited -= ExecutableOnExited;
            }

            void ExecutableOnExited(object sender, EventArgs args)
            {
                tcs.TrySetResult(false);
            }
        }
    }

    /// <summary>
    /// Launches regman with formatted verb arguments and reads its per-setting results as JSON from
    /// a named pipe.
    /// </summary>
    internal class RegistryManipulatorRunner : IRegistryManipulatorRunner
    {
        private const string ElevationVerb = "runas";
        private readonly FileInfo RegmanExecutable;

        /// <summary>
        /// Fixed per instance from the clock's second and millisecond, e.g. second 7 and
        /// millisecond 45 give "745"; all calls on the singleton share it.
        /// </summary>
        private readonly string IpcChannelAddress = $"{DateTime.Now.Second}{DateTime.Now.Millisecond}";

        public RegistryManipulatorRunner(FileInfo regmanExecutable)
        {
            RegmanExecutable = regmanExecutable ?? throw new ArgumentNullException(nameof(regmanExecutable));
        }

        public Task<ConfigurationResult[]> ReadGlobalConfiguration(RegistryGetVerbParameters options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            // The tool gets this runner's pipe name through the hidden redirect option.
            options.OutputPipe = IpcChannelAddress;
            return Execute(options.GetFormatedArgs());
        }

        public Task<ConfigurationResult[]> UpdateGlobalConfiguration(RegistryUpdateVerbParameters options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            options.OutputPipe = IpcChannelAddress;
            // Updates run elevated through shell execute, which cannot redirect the tool's output;
            // results come back over the pipe instead.
            return Execute(options.GetFormatedArgs(), true);
        }

        private async Task<ConfigurationResult[]> Execute(string arguments, bool requiresElevation = false)
        {
            // Not awaited, so the tool keeps running while the pipe is read; a task that has
            // already failed is awaited at once, to rethrow its exception.
            var exectionResult = ExecuteRegmanProcess(arguments, requiresElevation);
            if (exectionResult.IsFaulted)
                await exectionResult.ConfigureAwait(false);

            // The tool's exit is awaited with the read and listed first, so a nonzero status
            // surfaces as its exception, whether its results came back or the pipe timed out.
            var readResult = ReadRegmanResult();
            await Task.WhenAll(exectionResult, readResult).ConfigureAwait(false);
            return readResult.Result;
        }

        private async Task<ConfigurationResult[]> ReadRegmanResult()
        {
            var regmanOutput = new NamedPipeServerStream(IpcChannelAddress, PipeDirection.In);
            // If the tool does not connect within the timeout, the wait is cancelled and throws.
            var cts = new CancellationTokenSource(RegistryManipulatorConstants.RedirectStreamConnectionTimeout);
            try
            {
                await regmanOutput.WaitForConnectionAsync(cts.Token).ConfigureAwait(false);
                return await JsonSerializer.DeserializeAsync<ConfigurationResult[]>(regmanOutput);
            }
            finally
            {
                cts.Dispose();
                await regmanOutput.DisposeAsync();
            }
        }


        private async Task ExecuteRegmanProcess(string arguments, bool requiresElevation)
        {
            // The controller tells a missing tool apart by this exception.
            if (!RegmanExecutable.Exists) throw new FileNotFoundException("regman not found.", RegmanExecutable.FullName);
            // Off Windows the net48 tool runs through mono, and there is no runas to shell-execute.
            var onWindows = OperatingSystem.IsWindows();
            requiresElevation &= onWindows;
            var regmanProcess = new Process
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = onWindows ? RegmanExecutable.FullName : "mono",
                    Arguments = onWindows ? arguments : $"\"{RegmanExecutable.FullName}\" {arguments}",
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = requiresElevation,
                    Verb = requiresElevation ? ElevationVerb : null
                }
            };
            try
            {
                regmanProcess.Start();
                await regmanProcess.WaitForExitAsync().ConfigureAwait(false);
                // Exit codes follow StatusCode numbering, with 0 as Success.
                if (regmanProcess.ExitCode != 0)
                    throw new RegistryManipulatorException((StatusCode)regmanProcess.ExitCode);
            }
            // 1223 (ERROR_CANCELLED): the user refused the elevation prompt.
            catch (Win32Exception ex) when (ex.NativeErrorCode == 1223)
            {
                throw new RegistryManipulatorException(StatusCode.SecurityException, ex);
            }
            finally
            {
                regmanProcess.Dispose();
            }
        }
    }
}
