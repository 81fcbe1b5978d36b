using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using DorriLia;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    public class ApplicationManagerAdfLibraryTests
    {
        [Fact]
        public void RuleIsExportedAsLibraryFileAndReadOnlyFileIsNotOverwritten()
        {
            var library = new ADFActionLibrary();
            ADFAction sendRest = new ADFAction(0x21, "Send", 0, "", 0x21, "NONE", "NONE", "", 0, "", new List<string> { "BYTE" }, "", "", false);
            library.AddADFAction(sendRest, 1, "Send", 0);
            var criteria = new AdfCriteriaLibrary { CriteriaGroupList = new Dictionary<int, AdfCriteriaGroup> { { 200, new AdfCriteriaGroup() }, { 700, new AdfCriteriaGroup() } } };
            IAdfGlobalData globalData = new ADFGlobalData(new Dictionary<int, ADFBarcode>(), null, library, 55, 256, 120, 120, 0, 0, "1.0", criteria);
            var rule = new ADFRule(ref globalData) { Name = "Send rest", Notes = "" };
            rule.AddAction(sendRest);
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".adf");
            try
            {
                Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ExportADFRule(rule, path));
                XElement libraryNode = XDocument.Load(path).Root.Element("library");
                Assert.Equal("1.0", (string)libraryNode.Attribute("version"));
                Assert.Equal("Send rest", (string)libraryNode.Element("rule-names").Element("rule-name"));
                Assert.NotEmpty((string)libraryNode.Element("adf-buffer"));

                File.SetAttributes(path, FileAttributes.ReadOnly);
                Assert.Equal(GlobalEnumerations.IOReturnCodes.OverWriteRefused, manager.ExportADFRule(rule, path));
            }
            finally
            {
                File.SetAttributes(path, FileAttributes.Normal);
                File.Delete(path);
            }
        }
    }
}
