/*
 * Checks that the shared ADF rule library writes rules to a file with ExportToFile and reads them
 * back with GetADFRuleLibrary, keeping each rule's name, notes, report name and default flag. Each
 * test points LibraryPath and DefaultRuleLibraryPath into its own new temporary folder before any
 * export or read, since every test works on the one Instance. The rules come from the rule machine
 * tests' helpers, so building them also initialises that singleton. The shared collection makes
 * xUnit run these two classes one after another.
 */
using System.Collections.Generic;
using System.IO;
using MeltaLor;
using PelveMex;
using Xunit;

namespace Desktop.Tests.PelveMexTests
{
    [Collection("ADF singletons")]
    public class ADFRuleLibraryTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Builds count rules on one global data set and numbers each rule's name, notes and report
        /// name by its position. Odd positions are default library rules, so Rules(3) flags only
        /// Rule 1.
        /// </summary>
        private static List<IAdfRule> Rules(int count)
        {
            IAdfGlobalData globalData = ADFRuleMachineTests.InitialiseAdf1();
            var rules = new List<IAdfRule>();
            for (int i = 0; i < count; i++)
            {
                ADFRule rule = ADFRuleMachineTests.SendAndPause(globalData);
                rule.Name = "Rule " + i;
                rule.Notes = "Note " + i;
                rule.DefaultAdfLibraryReportName = "Report " + i;
                rule.IsDefaultLibraryRule = i % 2 == 1;
                rules.Add(rule);
            }
            return rules;
        }

        [Fact]
        public void LibraryOfMoreThanAHundredRulesKeepsEachRulesNotesAndFlags()
        {
            string dir = NewFolder();
            ADFRuleLibrary library = ADFRuleLibrary.Instance;
            library.LibraryPath = Path.Combine(dir, "AdfRuleLibrary.adf");
            // The default library path names a file the test never writes.
            library.DefaultRuleLibraryPath = Path.Combine(dir, "none.adf");
            library.ExportToFile(Rules(102), library.LibraryPath);

            List<IAdfRule> loaded = library.GetADFRuleLibrary(library.LibraryPath);

            Assert.Equal(102, loaded.Count);
            // Only the three rules past the hundredth are checked. Rule 101, for example, must
            // come back as the last item with its flag true, since 101 % 2 == 1.
            for (int i = 99; i < 102; i++)
            {
                Assert.Equal("Rule " + i, loaded[i].Name);
                Assert.Equal("Note " + i, loaded[i].Notes);
                Assert.Equal("Report " + i, loaded[i].DefaultAdfLibraryReportName);
                Assert.Equal(i % 2 == 1, loaded[i].IsDefaultLibraryRule);
            }
        }

        [Fact]
        public void DefaultLibraryWithoutRulesKeepsTheLoadedRules()
        {
            string dir = NewFolder();
            ADFRuleLibrary library = ADFRuleLibrary.Instance;
            library.LibraryPath = Path.Combine(dir, "AdfRuleLibrary.adf");
            library.DefaultRuleLibraryPath = Path.Combine(dir, "AdfRuleDefaultLibrary.adf");
            // A default library file that holds the root element and no rules.
            File.WriteAllText(library.DefaultRuleLibraryPath, "<ADFRuleLibrary version=\"1.0\" />");
            library.ExportToFile(Rules(2), library.LibraryPath);

            Assert.Equal(new[] { "Rule 0", "Rule 1" }, library.GetADFRuleLibrary(library.LibraryPath).ConvertAll(r => r.Name));
            // A second read of the same file still gives two rules, not four.
            Assert.Equal(2, library.GetADFRuleLibrary(library.LibraryPath).Count);
        }

        // Import reads the import file through GetADFRuleLibrary before it merges and saves; until
        // that save the library file keeps its own rules.
        [Fact]
        public void ReadingAnotherLibraryFileLeavesTheLibraryFileAsItWas()
        {
            string dir = NewFolder();
            ADFRuleLibrary library = ADFRuleLibrary.Instance;
            library.LibraryPath = Path.Combine(dir, "AdfRuleLibrary.adf");
            library.DefaultRuleLibraryPath = Path.Combine(dir, "none.adf");
            library.ExportToFile(Rules(2), library.LibraryPath);
            string import = Path.Combine(dir, "Import.adf");
            List<IAdfRule> imported = Rules(1);
            imported[0].Name = "Imported";
            library.ExportToFile(imported, import);

            Assert.Equal(new[] { "Imported" }, library.GetADFRuleLibrary(import).ConvertAll(r => r.Name));

            Assert.Equal(new[] { "Rule 0", "Rule 1" }, library.GetADFRuleLibrary(library.LibraryPath).ConvertAll(r => r.Name));
        }
    }
}
