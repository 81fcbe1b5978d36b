/*
 * Exercises ChangeCOMPort against two fake serial devices listed in a temp file that the
 * WMI_ENTRIES variable points to. The constructor writes that file and sets the variable before
 * each test, and Dispose clears both. The move tests preset the private CurrentCOMPorts array by
 * reflection and keep a reference to it, so their assertions see the changes ChangeCOMPort makes
 * to that same array. The last test puts a shell script in the ChangeComPort folder to check that
 * the rename finishes before the move returns.
 */
using System;
using System.IO;
using System.Reflection;
using COMPortReset;
using Xunit;

namespace Desktop.Tests.COMPortReset
{
    // Device entries come from the System.Management stand-in (WMI_ENTRIES); no ChangeComPort
    // batch file sits in the test output, so no move starts one.
    [Collection("WMI_ENTRIES")]
    public class ChangeCOMPortTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own temp file, which
        /// GetTempFileName creates empty.
        /// </summary>
        private readonly string entries = Path.GetTempFileName();

        public ChangeCOMPortTests()
        {
            File.WriteAllLines(entries, new[]
            {
                "Win32_PnPEntity\tDeviceID=USB\\VID_04E2&PID_1422&MI_02\\1\tName=USB Serial Device (COM7)",
                "Win32_PnPEntity\tDeviceID=USB\\VID_04E2&PID_1422&MI_00\\1\tName=USB Serial Device (COM9)",
            });
            Environment.SetEnvironmentVariable("WMI_ENTRIES", entries);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WMI_ENTRIES", null);
            File.Delete(entries);
        }

        /// <summary>
        /// MI_00 matches the COM9 entry; MI_01 matches neither entry, so the lookup gives an empty
        /// string.
        /// </summary>
        [Theory]
        [InlineData("VID_04E2&PID_1422&MI_00", "COM9")]
        [InlineData("VID_04E2&PID_1422&MI_01", "")]
        public void SearchComPortGivesThePortOfTheDevice(string deviceId, string port)
        {
            Assert.Equal(port, new ChangeCOMPort().searchComPort(deviceId));
        }

        [Fact]
        public void MovetoUnusedCOMTakesTheNextFreeNumber()
        {
            var change = new ChangeCOMPort();
            string[] ports = Snapshot(change, "COM1", "COM2", "COM3");
            change.MovetoUnusedCOM("COM2");
            // COM1 to COM3 are taken, so COM2's slot becomes COM4, the first number not in the
            // list; the test sees this because ports is the array the object holds.
            Assert.Equal(new[] { "COM1", "COM4", "COM3" }, ports);
        }

        [Fact]
        public void MovetoTatgetCOMRenamesThePort()
        {
            var change = new ChangeCOMPort();
            string[] ports = Snapshot(change, "COM1", "COM9");
            change.MovetoTatgetCOM("COM9", "COM2");
            Assert.Equal(new[] { "COM1", "COM2" }, ports);
        }

        // A rename script of the test's own in the ChangeComPort folder that takes a second: the
        // move goes on only once it has finished.
        [Fact]
        public void MovetoTatgetCOMWaitsForTheRename()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChangeComPort");
            string done = Path.Combine(folder, "done");
            Directory.CreateDirectory(folder);
            try
            {
                // The script sleeps one second and then writes its arguments to done; if the move
                // returned without waiting, done would not exist yet and the assertion would get
                // null.
                File.WriteAllText(Path.Combine(folder, "COMPortNumberChanger.bat"), "#!/bin/sh\nsleep 1\necho \"$@\" > \"" + done + "\"\n");
                // The script needs the execute bit before it can be started, since it runs as a
                // shell script on a Unix host.
                System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, "COMPortNumberChanger.bat") + "\"").WaitForExit();
                var change = new ChangeCOMPort();
                Snapshot(change, "COM1", "COM9");
                change.MovetoTatgetCOM("COM9", "COM2");
                Assert.Equal("COM9 COM2", File.Exists(done) ? File.ReadAllText(done).Trim() : null);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static string[] Snapshot(ChangeCOMPort change, params string[] ports)
        {
            // The same array that is stored is returned, so the caller can see in-place changes.
            typeof(ChangeCOMPort).GetField("CurrentCOMPorts", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(change, ports);
            return ports;
        }
    }
}
