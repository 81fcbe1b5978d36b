using System;
using System.IO;
using System.Linq;
using System.Xml;
using BelveDex;
using GarnoBex;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.BelveDexTests
{
    // The plug-in manager is one instance per process, so every job runs on one store.
    [Collection(PluginStore.Collection)]
    public class PluginManagerTests
    {
        private static string Package(string folder, string name, string build)
        {
            return PluginStore.Package("FAM", name, folder, build, "PAAB1-2", "M100", null);
        }

        [Fact]
        public void ListsValidPackagesBuildsTheirScannerAndRebuildsACorruptedList()
        {
            Package("r1", "P1", "7");
            string broken = Package("r2", "P2", "3");
            File.WriteAllText(Path.Combine(broken, "metadata.xml"), File.ReadAllText(Path.Combine(broken, "metadata.xml")).Replace(">3<", ">4<"));

            PluginManager manager = PluginStore.Manager();
            ScannerFamily family = manager.GetLocalPluginList().Single(f => f.Name == "FAM");
            ScannerPlugInVersion version = family.ScannerPlugInList.Single().LatestPlugIn;
            Assert.Equal("FAM", family.Name);
            Assert.Equal("P1", version.Name);
            Assert.False(Directory.Exists(broken));
            Assert.Equal("P1", manager.GetLocalPluginListByModel("M100").Single().Name);

            Scanner scanner = manager.GetScanner(version);
            Assert.Equal(GlobalEnumerations.ScannerObjectStates.NORMAL, scanner.State);
            Assert.Equal("High", scanner.RawParameterDictionary["140"].CurrentValue.Caption);
            Assert.Single(scanner.RawParameterGroups["Beeper"].Parameters);
            Assert.True(scanner.Capabilities.ContainsKey(GlobalEnumerations.NGScannerCapabilities.CAP_TRIGGERS));

            int corruptions = 0;
            manager.FileCorruptionErrorOccured += (s, e) => corruptions++;
            string config = Path.Combine(PluginStore.Root, "Plug-ins", "PluginListConfig.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("P1", "PX"));
            Assert.Equal("P1", manager.GetLocalPluginList().Single(f => f.Name == "FAM").ScannerPlugInList.Single().Name);
            Assert.Equal(1, corruptions);

            XmlDocument preferences = new XmlDocument();
            preferences.LoadXml("<m><group name='General'><parameter id='autosave' data-type='STRING' default='no'/></group></m>");
            var group = (ParameterGroup)manager.ReadParameters(preferences.DocumentElement.ChildNodes).Single().Item;
            var autosave = (Parameter)group.Items.Single().Item;
            autosave.SetCurrentValue("yes");
            Assert.Equal(1, autosave.ScannerParameterGroup.VariationFromDefault);
            // The store's tests run one at a time: with no plug-ins left, the list rebuilt from the empty store passes its
            // own seal, so only the missing file is reported.
            foreach (string familyDir in Directory.GetDirectories(Path.Combine(PluginStore.Root, "Plug-ins")))
                Directory.Delete(familyDir, true);
            File.Delete(config);
            manager.GetLocalPluginList();
            Assert.Empty(manager.GetLocalPluginList());
            Assert.Equal(2, corruptions);
        }

        // A sealed metadata file may hold its elements with nothing between them: each one is read, not every second.
        [Fact]
        public void ReadsEveryElementOfAMetadataWrittenOnOneLine()
        {
            string dir = PluginStore.Package("ONE", "O1", "r1", "2", "PAAO1-1", "O100", null);
            XmlDocument metadata = new XmlDocument();
            metadata.Load(Path.Combine(dir, "metadata.xml"));
            File.WriteAllText(Path.Combine(dir, "metadata.xml"), metadata.OuterXml);
            try
            {
                Assert.Equal("O1", PluginStore.Manager().GetLocalPluginListByModel("O100").Single().Name);
            }
            finally
            {
                Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "ONE"), true);
            }
        }

        // The main tab offers a firmware update for a plug-in whose version may download its firmware (its ROYALTY_FREE /
        // ROYALTY_REQUIRED test): one whose scanner definition names the download and which holds a firmware file.
        [Fact]
        public void VersionHoldingFirmwareItsDefinitionMayDownloadIsOfferedForUpdate()
        {
            PluginStore.Package("FWU", "F1", "r1", "2", "PAAF1-1", "F100", "PAAF1-1.DAT");
            PluginStore.Package("FWU", "F2", "r1", "2", "PAAF2-1", "F200", null);
            try
            {
                var plugins = PluginStore.Manager().GetLocalPluginList().Single(f => f.Name == "FWU").ScannerPlugInList;
                Assert.Equal(GlobalEnumerations.FirmwareDownloadCapabilities.ROYALTY_FREE, plugins.Single(p => p.Name == "F1").LatestPlugIn.FirmwareDownloadCapability);
                Assert.Equal(GlobalEnumerations.FirmwareDownloadCapabilities.NO_FIRMWARE, plugins.Single(p => p.Name == "F2").LatestPlugIn.FirmwareDownloadCapability);
            }
            finally
            {
                Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "FWU"), true);
            }
        }
    }
}
