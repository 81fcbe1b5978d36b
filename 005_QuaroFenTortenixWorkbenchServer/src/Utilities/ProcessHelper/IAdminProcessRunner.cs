using QuaroFen.Tortenix.Workbench.Core.Utilities.Interop;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace QuaroFen.Tortenix.Workbench.Server.Utilities.ProcessHelper
{
    /// <summary>
    /// Execute process with admin rights
    /// </summary>
    interface IAdminProcessRunner
    {
        /// <summary>
        /// Execuate process with admin rights
        /// </summary>
        /// <param name="path">The path to the executable</param>
        /// <param name="arguments">An array with additional arguments</param>
        /// <returns>Exit code from process execution</returns>
        int ExecuteProcess(string path, params string[] arguments);
    }

    /// <summary>
    /// Executes processes with admin rights on Linux, shows a password prompt
    /// </summary>
    internal class LinuxAdminProcessRunner: IAdminProcessRunner
    {
        private readonly ILogger _logger;
        public LinuxAdminProcessRunner(ILogger logger)
        {
            _logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        }
        
        /// <inheritdoc />
        public int ExecuteProcess(string path, params string[] arguments)
        {
            // Arguments are joined with spaces and not quoted, so an argument containing spaces
            // reaches the program as several.
            var argumentsSection = String.Join(" ", arguments);

            _logger.LogInformation(
                $"Starting process as admin: {Environment.NewLine}path: {path}{Environment.NewLine}arguments: {argumentsSection}");

            var proc = new Process
            {
                StartInfo =
                {
                    FileName = "pkexec",
                    Arguments = "\"" + path + $@""" {argumentsSection}",
                    RedirectStandardError = true
                }
            };
            // Blocks the calling thread until the user answers the prompt and the program ends.
            proc.Start();
            proc.WaitForExit();

            if (proc.ExitCode != 0)
            {
                // stderr is read only after exit; output that fills the pipe buffer before then
                // would block the child.
                _logger.LogError(
                    "Process failed" + Environment.NewLine
                    + $"exitCode: {proc.ExitCode}" + Environment.NewLine
                    + $"error: {proc.StandardError.ReadToEnd()}"
                    );
            }

            return proc.ExitCode;
        }
    }

    /// <summary>
    /// Executes processes with admin rights on MacOS, shows a password prompt
    /// </summary>
    public class MacOsAdminProcessRunner : IAdminProcessRunner
    {
        private readonly ILogger _logger;
        public MacOsAdminProcessRunner(ILogger logger)
        {
            _logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc />
        public int ExecuteProcess(string path, params string[] arguments)
        {
            throw new PlatformNotSupportedException();
        }
    }

    /// <summary>
    /// Executes processes with admin rights on Windows, shows an UAC prompt
    /// </summary>
    class WindowsAdminProcessRunner :IAdminProcessRunner
    {
        ILogger _logger;

        public WindowsAdminProcessRunner(ILogger logger)
        {
            _logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        }

        /// <inheritdoc />
        public int ExecuteProcess(string path, params string[] arguments)
        {
            // Joined into one string that PowerShell hands to Start-Process as a single argument
            // list.
            var argumentsSection = String.Join(" ", arguments);

            _logger.LogInformation($"Starting process as admin: {Environment.NewLine}path: {path}{Environment.NewLine}arguments: {argumentsSection}");

            var proc = new Process
            {
                StartInfo =
                {
                    FileName = "powershell.exe",
                    ArgumentList =
                    {
                        "exit (Start-Process"
                        ,"-FilePath " + ToPowerShellLiteral(path)
                        ,"-ArgumentList " + ToPowerShellLiteral(argumentsSection)
                        ,"-WindowStyle Hidden"
                        ,"-Verb runas"
                        ,"-PassThru"
                        ,"-ErrorAction Stop"
                        ,"-Wait).ExitCode"
                    },
                    RedirectStandardError = true
                }
            };
            proc.Start();
            proc.WaitForExit();

            if (proc.ExitCode != 0)
            {
                _logger.LogError(
                     "Process failed" + Environment.NewLine
                    + $"exitCode: {proc.ExitCode}" + Environment.NewLine
                    + $"error: {proc.StandardError.ReadToEnd()}"
                    );
            }

            return proc.ExitCode;
        }

        /// <summary>
        /// Wraps a value in a PowerShell single-quoted string literal, so that it is not expanded
        /// </summary>
        private static string ToPowerShellLiteral(string? value)
        {
            // Doubling each quote character escapes it in a single-quoted literal; PowerShell
            // treats the typographic quotes as quotes too. A null value becomes ''.
            return "'" + Regex.Replace(value ?? string.Empty, "['\u2018\u2019\u201A\u201B]", "$0$0") + "'";
        }
    }
}
