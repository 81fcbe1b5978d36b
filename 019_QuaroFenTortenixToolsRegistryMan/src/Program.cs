/*
 * Entry point of a command-line tool that parses one of two verbs, runs the matching read or
 * update through Configuration, and writes the collected results as a JSON array either to the
 * console or to a named pipe. The results then decide the process exit code. Parse errors print
 * generated help, which lists every status code, and exit with InvalidArguments.
 */
using CommandLine;
using CommandLine.Text;
using QuaroFen.Tortenix.Tools.RegistryManipulator.Contract;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace QuaroFen.Tortenix.Tools.RegistryManipulator
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // https://github.com/commandlineparser/commandline/wiki/How-To#setup
            using (var parser = new Parser(s => { s.HelpWriter = null; s.EnableDashDash = false; }))
            {
                var configuration = new Configuration();
                var result = parser.ParseArguments<
                    RegistryUpdateVerbParameters,
                    RegistryGetVerbParameters>(args);

                // Only one verb handler runs per invocation, so this list holds the results of
                // that single verb.
                var values = new List<ConfigurationResult>();

                // HelpWriter is null on the parser, so the library prints nothing on its own and
                // the error branch prints help through DisplayHelp instead.
                return result.MapResult((RegistryUpdateVerbParameters parameters) =>
                {
                    configuration.UpdateValues(parameters, values);
                    PresentResults(values, parameters);
                    return GetErrorCode(values);
                },
                (RegistryGetVerbParameters parameters) =>
                {
                    configuration.GetValues(parameters, values);
                    PresentResults(values, parameters);
                    return GetErrorCode(values);
                },
                errs =>
                {
                    DisplayHelp(result);
                    return (int)StatusCode.InvalidArguments;
                });
            }
        }

        /// <summary>
        /// ValueNotFound counts as success alongside Success; otherwise the first other status in
        /// list order becomes the exit code. For example, results Success, ValueNotFound,
        /// SecurityException exit with the SecurityException value, and an empty list exits with
        /// Success.
        /// </summary>
        private static int GetErrorCode(IEnumerable<ConfigurationResult> results)
        {
            return results.All(x => x.Status == StatusCode.Success || x.Status == StatusCode.ValueNotFound)
                ? (int)StatusCode.Success
                : (int)results.First(x => x.Status != StatusCode.Success && x.Status != StatusCode.ValueNotFound).Status;
        }

        private static void DisplayHelp<T>(ParserResult<T> result)
        {
            Console.WriteLine(HelpText.AutoBuild(result, h =>
            {
                h.AdditionalNewLineAfterOption = false;
                h.Heading = "Registry Manipulator Tool";
                h.Copyright = "Copyright (c) 2020 Example Devices";
                // Appends a code-to-name table so the numeric exit codes can be read from the help
                // screen.
                h.AddPostOptionsText("Possible status codes: " + Environment.NewLine + GenerateEnumHelp(typeof(StatusCode)));
                return HelpText.DefaultParsingErrorsHandler(result, h);
            }, e => e));
        }

        private static string GenerateEnumHelp(Type enumType)
        {
            StringBuilder sb = new StringBuilder();
            // Alias members share their value with another: each value is listed once.
            foreach (var item in Enum.GetValues(enumType).Cast<object>().Distinct())
            {
                sb.AppendLine($"{(int)item} -> {item}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// The JSON is built once from a snapshot of the results and sent to exactly one
        /// destination.
        /// </summary>
        private static void PresentResults(IEnumerable<ConfigurationResult> results, CmdlineParameters options)
        {
            string data = JsonSerializer.Serialize(results.ToArray());
            if (options.IsOutputRedirected)
            {
                StreamResults(options.OutputPipe, data);
            }
            else
            {
                Console.WriteLine(data);
            }
        }

        private static void StreamResults(string pipeAddress, string data)
        {
            // Server name "." targets a pipe on the local machine, opened for writing only.
            var clientPipe = new System.IO.Pipes.NamedPipeClientStream(".", pipeAddress, System.IO.Pipes.PipeDirection.Out);
            using (var writer = new System.IO.StreamWriter(clientPipe, Encoding.UTF8))
            {
                // Connect waits up to the configured timeout and throws if no server accepts in
                // time, which ends the program with that exception; disposing the writer also
                // closes the pipe.
                clientPipe.Connect((int)RegistryManipulatorConstants.RedirectStreamConnectionTimeout.TotalMilliseconds);
                if (clientPipe.IsConnected)
                {
                    writer.Write(data);
                    writer.Flush();
                }
            }
        }
    }
}
