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
    // and its Languages folder, runs ReportDef's load and lookups as the reports and print dialogs ask for them.
    public class ReportResourceDataTests
    {
        [Fact]
        public void SingleBarcodeSheetFindsItsHeadingAndCaptionOnceLoaded()
        {
            Assert.Equal(new[] { "", "USB Communication Barcode", "Scan to communicate over USB", "" }, RunProbe(@"
                        System.Console.WriteLine(report.GetReportResource(""single-barcode-report-USB/barcode-caption""));
                        report.LoadReportResourceData(null);
                        var info = new EvraLin.ResourceInfo();
                        report.LoadReportResources(MeltaLor.GlobalEnumerations.ReportTypes.REPORTER_USB_COMM_SETTINGS, ref info);
                        System.Console.WriteLine(info.title[1]);
                        System.Console.WriteLine(report.GetReportResource(""single-barcode-report-USB/barcode-caption""));"));
        }

        // The report types the reports' constructors and 025's pairing sheet pass meet the case of their report.
        [Fact]
        public void ReportsFindTheTitlesOfTheirReport()
        {
            Assert.Equal(new[] { "Barcodes for ", "Bioptic Configuration", "Staging Report", "UDI Parsing Report", "Online Scanners",
                                 "Offline Scanners", "Scanner List", "Cradle Pairing Barcode", "" }, RunProbe(@"
                        report.LoadReportResourceData(null);
                        foreach (var type in new[] { T.Barcode, T.BiOptic, T.STAGING, T.UDI_MR_DOC, T.StagingScannerListReport,
                                                     T.StagingOfflineScannerListReport, T.INVENTORY_CSVIMP_STG, T.HID_PROFILE_MASTER })
                        {
                            var info = new EvraLin.ResourceInfo();
                            report.LoadReportResources(type, ref info);
                            System.Console.WriteLine(info.title[1]);
                        }"));
        }

        // Builds a program running the given statements on a new ReportDef (report; T names ReportTypes) and returns its output lines.
        private static string[] RunProbe(string statements)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(dir, "ReportResourceProbe.exe");
            var options = new CompilerParameters(new[] { "System.dll", Path.Combine(dir, "EvraLin.dll"), Path.Combine(dir, "MeltaLor.dll") }, exe) { GenerateExecutable = true };
            CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(options, @"
                using T = MeltaLor.GlobalEnumerations.ReportTypes;
                class Probe
                {
                    static void Main()
                    {
                        var report = new EvraLin.ReportDef();" + statements + @"
                    }
                }");
            Assert.Empty(built.Errors);

            using (Process probe = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = probe.StandardOutput.ReadToEnd();
                probe.WaitForExit();
                return output.Split('\n');
            }
        }
    }
}
