/*
 * Checks ApplicationManager's ADF rule export and library import. The first test builds a
 * one-action rule from hand-made global data, exports it as an XML file, and then checks that a
 * read-only target is refused. The second test sets up the process-wide ADFRuleMachine from the
 * specification files in the test output, exports two rules as a library and imports that file
 * back. In both tests the manager is created without running its constructor, so its fields keep
 * their default values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using DorriLia;
using MeltaLor;
using PelveMex;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    /// <summary>
    /// Tests in this collection run one at a time, because ADFRuleMachine.Instance is shared by the
    /// whole process and its paths are reset here.
    /// </summary>
    [Collection("ADF singletons")]
    public class ApplicationManagerAdfLibraryTests
    {
        [Fact]
        public void RuleIsExportedAsLibraryFileAndReadOnlyFileIsNotOverwritten()
        {
            var library = new ADFActionLibrary();
            ADFAction sendRest = new ADFAction(0x21, "Send", 0, "", 0x21, "NONE", "NONE", "", 0, "", new List<string> { "BYTE" }, "", "", false);
            library.AddADFAction(sendRest, 1, "Send", 0);
            var criteria = new AdfCriteriaLibrary { CriteriaGroupList = new Dictionary<int, AdfCriteriaGroup> { { 200, new AdfCriteriaGroup() }, { 700, new AdfCriteriaGroup() } } };
            // The "1.0" passed here is what the exported library node carries as its version
            // attribute.
            IAdfGlobalData globalData = new ADFGlobalData(new Dictionary<int, ADFBarcode>(), null, library, 55, 256, 120, 120, 0, 0, "1.0", criteria);
            var rule = new ADFRule(ref globalData) { Name = "Send rest", Notes = "" };
            rule.AddAction(sendRest);
            // GetUninitializedObject gives an instance whose fields are all default and whose
            // constructor never ran.
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".adf");
            try
            {
                Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ExportADFRule(rule, path));
                XElement libraryNode = XDocument.Load(path).Root.Element("library");
                Assert.Equal("1.0", (string)libraryNode.Attribute("version"));
                Assert.Equal("Send rest", (string)libraryNode.Element("rule-names").Element("rule-name"));
                Assert.NotEmpty((string)libraryNode.Element("adf-buffer"));

                // With the file read-only, the second export goes down the overwrite path and
                // returns OverWriteRefused instead of Success.
                File.SetAttributes(path, FileAttributes.ReadOnly);
                Assert.Equal(GlobalEnumerations.IOReturnCodes.OverWriteRefused, manager.ExportADFRule(rule, path));
            }
            finally
            {
                // File.Delete throws on a read-only file, so the attribute is reset first.
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }

        // The library screen's export and the import of that file (library screen and File > Open):
        // both rules come back, under the code the callers show the success message for.
        [Fact]
        public void ExportedLibraryImportsBothRulesWithTheSuccessCode()
        {
            string specs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", "ADF");
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "adflib-" + Guid.NewGuid().ToString("N"))).FullName;
            // The codec and help definitions come from the Specifications folder beside the tests;
            // the two library paths point into the new temp directory, which is deleted in
            // finally.
            ADFRuleMachine.Instance.ADFCodecDefPath = Path.Combine(specs, "ADF_CODEC_DEF_1_0.xml");
            ADFRuleMachine.Instance.ADFHelpContentPath = Path.Combine(specs, "ADF_DEFINITIONS.xml");
            ADFRuleMachine.Instance.ADFLibraryPath = Path.Combine(dir, "ADF_RULE_LIBRARY.ADFLIB");
            ADFRuleMachine.Instance.ADFDefaultLibraryPath = Path.Combine(dir, "ADF_DEFAULT_RULE_LIBRARY.ADFLIB");
            IAdfGlobalData globalData = ADFRuleMachine.Instance.InitialiseADF("1.0");
            var rules = new List<AdfRuleViewModel>();
            foreach (string name in new[] { "Send all", "Skip three" })
            {
                var rule = new ADFRule(ref globalData) { Name = name, Notes = "" };
                // Single throws unless exactly one ungrouped action has the value, so this also
                // checks that the loaded action library holds each of 0x21 and 0xE5 once.
                rule.AddAction(globalData.ActionLibrary.ActionListUngrouped.Single(a => a.ADFValue == (name == "Send all" ? 0x21 : 0xE5)));
                rules.Add(new AdfRuleViewModel(rule));
            }
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            string file = Path.Combine(dir, "Exported.adflib");
            try
            {
                Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ExportADFLibrary(rules, file));
                Dictionary<int, IAdfRule> imported;
                // A successful import reports IOC_ERROR_NONE rather than Success. The order of the
                // dictionary's values is checked below, so the import must keep the export's
                // order.
                Assert.Equal(GlobalEnumerations.IOReturnCodes.IOC_ERROR_NONE, manager.ImportADFRule(file, false, out imported));
                Assert.Equal(new[] { "Send all", "Skip three" }, imported.Values.Select(o => o.Name).ToArray());
                Assert.Equal(new[] { 0x21, 0xE5 }, imported.Values.Select(o => o.ADFActions[0].ADFValue).ToArray());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
