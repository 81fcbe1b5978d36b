using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BelveDex;
using Desktop.Tests.BelveDexTests;
using DorriLia;
using GarnoBex;
using MeltaLor;
using NGVendor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    // Configurations the program saves, opened back as the main window opens them (command line, recent
    // list, File > Open: GetScanner(file, true, true)), on a plug-in whose definition has MDF and UDI
    // capability. The facade's constructor builds the WPF reports, which Mono can't load: the facade is
    // built without it, with the fields Init fills that these jobs read, and stands as the instance the
    // code reaches through GetManager(); the program's data folder (Paths.ApplicationData) is a temp
    // folder holding the parts' Specifications, as the installer lays them out.
    [Collection(PluginStore.Collection)]
    public class ConfigurationFileTests : IDisposable
    {
        /// <summary>
        /// The plug-in definition the package gets. MDF and UDI each declare a 4096 buffer size.
        /// Parameter 834 holds the formatting buffer, whose default "0x00 " is the empty buffer.
        /// 881 to 883 are on/off flags, and the trigger's VERSION attribute is the "2" the second
        /// test expects.
        /// </summary>
        private static readonly string Definition = "<scanner-def><capabilities>"
            + "<cap-barcode-decoding><cap id='CODE39' title='Code 39'/><cap id='CODE128' title='Code 128'/></cap-barcode-decoding>"
            + "<cap-formatting><cap id='MDF' title='MDF'><attribute id='MDF-BUFF-SIZE' value='4096'/></cap>"
            + "<cap id='UDI' title='UDI'><attribute id='UDI-BUFF-SIZE' value='4096'/></cap></cap-formatting>"
            + "<cap-triggers><cap id='PARAMETER-TRIGGER' title='Trigger'><attribute id='VERSION' value='2'/></cap></cap-triggers>"
            + "</capabilities><parameters><group name='Beeper' title='Beeper'>"
            + "<parameter id='140' name='volume' data-type='BYTE' default='1'><value caption='Low'>0</value><value caption='High'>1</value></parameter></group>"
            + "<group name='Formatting' title='Formatting'><parameter id='834' name='script' data-type='STRING' default='0x00 '/>"
            + Flags(881) + Flags(882) + Flags(883) + "</group></parameters></scanner-def>";

        /// <summary>
        /// An on/off BYTE parameter named "p" plus its id, defaulting to Off (0).
        /// </summary>
        private static string Flags(int id)
        {
            return "<parameter id='" + id + "' name='p" + id + "' data-type='BYTE' default='0'><value caption='Off'>0</value><value caption='On'>1</value></parameter>";
        }

        /// <summary>
        /// A fresh folder per test instance, so runs never share files; Dispose deletes it.
        /// </summary>
        private readonly string work = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Paths keeps its data folder in a private singleton field, so it is reached by reflection
        /// both here and in Dispose.
        /// </summary>
        private readonly object paths = typeof(Paths).GetField("singleton", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        private readonly FieldInfo appData = typeof(Paths).GetField("_appDataPath", BindingFlags.NonPublic | BindingFlags.Instance);
        private readonly FieldInfo instance = typeof(ApplicationManager).GetField("_AppManager", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string keptAppData;
        private readonly object keptInstance;
        private readonly ApplicationManager manager;
        private readonly ScannerPlugInVersion plugin;

        public ConfigurationFileTests()
        {
            // The current values are kept first so Dispose can put them back for the other tests
            // in the collection.
            keptAppData = (string)appData.GetValue(paths);
            keptInstance = instance.GetValue(null);
            // The specifications are copied before the data folder is redirected to this copy,
            // because the scanner's MDF and UDI categories are read from there.
            foreach (string part in new[] { "MDF", "UDI" })
            {
                Directory.CreateDirectory(Path.Combine(work, "Specifications", part));
                foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Specifications", part)))
                    File.Copy(file, Path.Combine(work, "Specifications", part, Path.GetFileName(file)));
            }
            appData.SetValue(paths, work);

            // The definition is replaced after packaging and self-hashed only after this last
            // write. FoundationTests shows that any edit after the hash fails the check.
            string dir = PluginStore.Package("DS99", "DS9908", "r1", "5", "PAADS99-001-R00", "DS9908", null);
            File.WriteAllText(Path.Combine(dir, "DS9908.scndef"), Definition);
            Validator.AddSelfHash(Path.Combine(dir, "DS9908.scndef"));
            PluginManager plugins = PluginStore.Manager();
            // Single fails unless exactly one DS99 family with one plug-in is installed, so a DS99
            // left behind by another test shows up here.
            plugin = plugins.GetLocalPluginList().Single(f => f.Name == "DS99").ScannerPlugInList.Single().LatestPlugIn;

            // GetUninitializedObject skips the constructor. Every field stays null until set
            // below, so any field a tested path reads must be set here.
            manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            Set("pluginManager", plugins);
            Set("_AppResource", ApplicationResource.GetManager());
            Set("fsm", FlexiScriptManager.Instance);
            // The display names are the captions the MDF rules select barcodes by. The ids are the
            // definition's capability ids.
            manager.BarcodeListObj = new List<BarcodeList>
            {
                new BarcodeList("CODE39", "Code 39", 2000000000, "1", 1, 0, ""),
                new BarcodeList("CODE128", "Code 128", 2000000001, "2", 2, 1, ""),
            };
            // as Init reads the configuration versions from the settings
            Set("_defaultConfigVersion", new Version(manager.Resources.GetSettingNode("/appconfig/settings/config-file/default-version")));
            // Empty entries are dropped so that a trailing comma in the setting does not reach new
            // Version("") and throw.
            Set("_compatibleConfigVersions", manager.Resources.GetSettingNode("/appconfig/settings/config-file/compatible-versions")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => new Version(v)).ToList());
            // The facade becomes the singleton only once all its fields are set.
            instance.SetValue(null, manager);
        }

        public void Dispose()
        {
            // Restores the state the constructor changed, in reverse order.
            instance.SetValue(null, keptInstance);
            appData.SetValue(paths, keptAppData);
            // Removes the DS99 plug-in folder so the next test's package is the only one and
            // Single still holds.
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "DS99"), true);
            Directory.Delete(work, true);
        }

        private void Set(string field, object value)
        {
            typeof(ApplicationManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, value);
        }

        // Saves the scanner as the program does and opens the file back as the main window does.
        private Scanner SaveAndOpen(Scanner scanner, string name)
        {
            string file = Path.Combine(work, name + ".scncfg");
            // The save result is asserted here so that a failed save reports itself rather than as
            // a failed open.
            Assert.Equal(GlobalEnumerations.IOReturnCodes.Completed, manager.SaveScannerConfiguration(scanner, file));
            // These are the main window's open arguments. This open also adds the file to the
            // recent list.
            return manager.GetScanner(file, true, true);
        }

        private static string Buffer(Scanner scanner)
        {
            // Parameter 834 carries the MDF or UDI rules as a hex buffer.
            return scanner.RawParameterDictionary["834"].CurrentValue.Value;
        }

        [Fact]
        public void ASavedConfigurationOpensBackWithItsSettingsAndJoinsTheRecentList()
        {
            Scanner scanner = manager.GetScanner(plugin);
            // 0 is "Low", while the default is 1 ("High"), so only a saved change can make the
            // reopened caption "Low".
            scanner.RawParameterDictionary["140"].SetCurrentValue("0");

            Scanner opened = SaveAndOpen(scanner, "Lobby");
            Assert.Equal(GlobalEnumerations.ScannerObjectStates.NORMAL, opened.State);
            Assert.Equal("Low", opened.RawParameterDictionary["140"].CurrentValue.Caption);
            Assert.Contains(manager.GetRecentFileList().Values, f => f.FilenameWithPath == Path.Combine(work, "Lobby.scncfg"));
        }

        [Fact]
        public void APluginWithMdfAndUdiCapabilityGetsBothCategories()
        {
            Scanner scanner = manager.GetScanner(plugin);
            Assert.NotNull(scanner.MDFParameterCat);
            Assert.NotNull(scanner.UdiParameterCat);
            // The order follows the definition's cap-barcode-decoding list.
            Assert.Equal(new[] { "CODE39", "CODE128" }, scanner.SupportedBarcodes);
            Assert.Equal("2", scanner.TriggerParameterVersion);
        }

        [Fact]
        public void AConfigurationWithTwoMdfRulesOpensBackWithThemAndSavesThemAgain()
        {
            Scanner scanner = manager.GetScanner(plugin);
            MDFGlobalData globalData = scanner.MDFParameterCat.GlobalData;
            foreach (int set in new[] { 0, 1 })
            {
                // One rule in each of the two sets: Code 39 in set 0 and Code 128 in set 1.
                var rule = new MDFRule(ref globalData);
                scanner.MDFParameterCat.RuleSets[set].AddRule(ref rule);
                rule.SetSelectedBarcodes(new List<string> { set == 0 ? "Code 39" : "Code 128" });
                rule.AddAction(globalData.ActionLibrary.ActionListUngrouped.Single(o => o.MDFTag == "ALL_THAT_REMAINS"));
            }

            Scanner opened = SaveAndOpen(scanner, "Rules");
            // Rules read back from a file are kept as the buffer's script rather than decoded.
            Assert.True(opened.MDFParameterCat.UndecodableRulesPresent);
            Assert.Equal(Buffer(scanner), Buffer(opened));
            // saved again, the rules are written as they were read (the builder drops the spaces ending lines)
            SaveAndOpen(opened, "Again");
            // Compares scripts rather than raw buffers, because the builder trims trailing spaces
            // from lines.
            var builder = new FlexiScriptBuilder.MDFScriptBuilder();
            Func<string, string[]> lines = b => builder.GetFlexiScriptFromHexBuffer(b).Split('\n').Select(o => o.Trim()).ToArray();
            // The Code 128 rule of the second set.
            Assert.Contains("If r==2 And S[n]==2", lines(Buffer(opened)));
            Assert.Equal(lines(Buffer(scanner)), lines(Buffer(opened)));
        }

        [Fact]
        public void AConfigurationWithAUdiConfigurationOpensBackWithItAndSavesTheSameBuffer()
        {
            Scanner scanner = manager.GetScanner(plugin);
            UDIParsingParaCat udi = scanner.UdiParameterCat;
            udi.UDISetting = GlobalEnumerations.DataFormattingSettings.UDI;
            // Standard 0 is enabled and parentheses are added, so the buffer differs from the
            // empty "0x00 ".
            udi.SelectedParsingStandardIndex = 0;
            udi.SelectedParsingStandard.IsEnabled = true;
            udi.IncludeParanthesisInAI = true;

            Scanner opened = SaveAndOpen(scanner, "Udi");
            Assert.True(opened.UdiParameterCat.IsRulesPresentInHexBuffer);
            Assert.Equal(Buffer(scanner), Buffer(opened));
            // Saving the opened scanner must leave its buffer byte for byte as first written.
            SaveAndOpen(opened, "Again");
            Assert.Equal(Buffer(scanner), Buffer(opened));
        }
    }
}
