/*
 * Calls ApplicationManager's private CSV plug-in attribute report by reflection for a scanner with
 * one group holding one list parameter. Checks that a comma in the value shows as a space in the
 * report, while the parameter's own value object stays unchanged.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using DorriLia;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    public class PluginAttributeReportTests
    {
        // The CSV report lists each value with its commas made spaces; the scanner's own value
        // keeps its commas.
        [Fact]
        public void CsvReportLeavesTheScannersParameterValuesAsTheyWere()
        {
            ApplicationManager manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            Scanner scanner = new Scanner("DS8178", "001", "DS81");
            scanner.Plugin = new ScannerPlugInVersion { Models = new List<string> { "DS8178" }, Firmware = "CAACLS00-002-R01" };
            Parameter parameter = new Parameter { Name = "Delimiters", ID = "140", UIType = "List" };
            // The value ",." has a comma, so the report is expected to show it as " ." inside the
            // brackets.
            ParameterValue value = new ParameterValue("Comma and dot", ",.");
            parameter.ParaValues.Add(value.Value, value);
            RawParameterGroup group = new RawParameterGroup("Symbologies", "Symbologies");
            group.Parameters.Add(parameter);
            scanner.RawParameterGroups.Add("Symbologies", group);

            // The method is non-public, so it is found through reflection and invoked on the
            // uninitialized manager.
            StringBuilder report = (StringBuilder)typeof(ApplicationManager)
                .GetMethod("CreatePluginAttributeReportForCSV", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(manager, new object[] { scanner });

            Assert.Contains("[ .] - Comma and dot", report.ToString());
            // This fails if the report rewrote the value in place rather than a copy of its text.
            Assert.Equal(",.", value.Value);
        }
    }
}
