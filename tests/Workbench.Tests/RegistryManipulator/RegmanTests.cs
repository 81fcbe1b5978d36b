using System.Diagnostics;
using Xunit;

namespace Workbench.Tests.RegistryManipulator
{
    /// <summary>
    /// regman (019, net48) runs under Mono, whose registry is kept in files under MONO_REGISTRY_PATH:
    /// a temp folder here, so the machine's registry is never touched.
    /// </summary>
    public class RegmanTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own empty registry
        /// folder.
        /// </summary>
        private readonly string _registry = Directory.CreateTempSubdirectory().FullName;

        private (int, string) Regman(string arguments)
        {
            var bin = new DirectoryInfo(AppContext.BaseDirectory);
            var root = bin;
            while (!Directory.Exists(Path.Combine(root.FullName, "019_QuaroFenTortenixToolsRegistryMan"))) root = root.Parent;
            var exe = Path.Combine(root.FullName, "019_QuaroFenTortenixToolsRegistryMan", "bin", bin.Parent.Name, "net48", "regman.exe");
            var start = new ProcessStartInfo("mono", $"\"{exe}\" {arguments}") { RedirectStandardOutput = true };
            start.Environment["MONO_REGISTRY_PATH"] = _registry;
            start.Environment["HOME"] = _registry;
            using var process = Process.Start(start);
            // Output is read to the end before waiting, so a full pipe cannot block the child
            // process.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return (process.ExitCode, output.Trim());
        }

        [Fact]
        public void UpdatedValueIsReadBack()
        {
            Assert.Equal(0, Regman("update --sm 5").Item1);
            Assert.Equal((0, "[{\"Name\":\"ReaderOperatingMode\",\"Value\":5,\"Status\":0}]"), Regman("get --gm"));
        }

        [Fact]
        public void UnknownKeyIsReportedAsNotFoundAndUnknownOptionFails()
        {
            // A value never set still exits 0; the miss shows only as Status 4.
            Assert.Equal((0, "[{\"Name\":\"DriverVoltageSequence\",\"Value\":0,\"Status\":4}]"), Regman("get --gd"));
            // An unknown option fails the whole run with exit code 3.
            Assert.Equal(3, Regman("get --zz").Item1);
        }
    }
}
