using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using Xunit;

namespace Desktop.Tests.EvraLin
{
    // Every report's constructor (Report) has ReportDef load Languages\en-us\ReportResData.xml beside the program, that is
    // beside the process's first argument (Application.StartupPath), which in a test run is the SDK's test host. Report holds
    // WPF types and doesn't load under Mono, so a small program built into the tests' folder, where the build puts EvraLin
    // and its Languages folder, runs ReportDef's load and lookups as the USB barcode sheet's print dialog asks for them.
    public class ReportResourceDataTests
    {
        [Fact]
        public void SingleBarcodeSheetFindsItsHeadingAndCaptionOnceLoaded()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(dir, "ReportResourceProbe.exe");
            var options = new CompilerParameters(new[] { "System.dll", Path.Combine(dir, "EvraLin.dll"), Path.Combine(dir, "MeltaLor.dll") }, exe) { GenerateExecutable = true };
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(options, @"
                class Probe
                {
                    static void Main()
                    {
                        var report = new EvraLin.ReportDef();
                        System.Console.WriteLine(report.GetReportResource(""single-barcode-report-USB/barcode-caption""));
                        report.LoadReportResourceData(null);
                        var info = new EvraLin.ResourceInfo();
                        report.LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.REPORTER_USB_COMM_SETTINGS, ref info);
                        System.Console.WriteLine(info.title[1]);
                        System.Console.WriteLine(report.GetReportResource(""single-barcode-report-USB/barcode-caption""));
                    }
                }");
            Assert.Empty(built.Errors);

            using (Process probe = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = probe.StandardOutput.ReadToEnd();
                probe.WaitForExit();
                Assert.Equal(new[] { "", "USB Communication Barcode", "Scan to communicate over USB", "" }, output.Split('\n'));
            }
        }
    }
}
