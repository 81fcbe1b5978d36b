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
    public class PluginManagerTests
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), "belvedex-" + Guid.NewGuid().ToString("N"));

        private static void Sealed(string path, string xml)
        {
            File.WriteAllText(path, xml);
            Validator.AddSelfHash(path);
        }

        private static string Package(string folder, string name, string build)
        {
            string dir = Path.Combine(Root, "Plug-ins", "FAM", "FAM-" + name + "-S", folder);
            Directory.CreateDirectory(dir);
            Sealed(Path.Combine(dir, "metadata.xml"),
                "<metadata><family>FAM</family><name>" + name + "</name><revision>1</revision><build>" + build + "</build>"
                + "<releasetype>standard</releasetype><firmware>PAAB1-2</firmware><models><model>M100</model></models>"
                + "<files><files_scanner_def>" + name + ".scndef</files_scanner_def></files></metadata>");
            Sealed(Path.Combine(dir, name + ".scndef"),
                "<scanner-def><capabilities><cap-triggers><cap id='T1' title='Trigger'/></cap-triggers></capabilities>"
                + "<parameters><group name='Beeper' title='Beeper'><parameter id='140' name='volume' data-type='BYTE' default='1'>"
                + "<value caption='Low'>0</value><value caption='High'>1</value></parameter></group></parameters></scanner-def>");
            File.WriteAllText(Path.Combine(dir, name + ".scnplg"), "zip");
            return dir;
        }

        [Fact]
        public void ListsValidPackagesBuildsTheirScannerAndRebuildsACorruptedList()
        {
            Package("r1", "P1", "7");
            string broken = Package("r2", "P2", "3");
            File.WriteAllText(Path.Combine(broken, "metadata.xml"), File.ReadAllText(Path.Combine(broken, "metadata.xml")).Replace(">3<", ">4<"));

            PluginManager manager = PluginManager.GetPluginManager(Path.Combine(Root, "Plug-ins"), Path.Combine(Root, "temp"), Root, true, null);
            ScannerFamily family = manager.GetLocalPluginList().Single();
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
            string config = Path.Combine(Root, "Plug-ins", "PluginListConfig.xml");
            File.WriteAllText(config, File.ReadAllText(config).Replace("P1", "PX"));
            Assert.Equal("P1", manager.GetLocalPluginList().Single().ScannerPlugInList.Single().Name);
            Assert.Equal(1, corruptions);

            XmlDocument preferences = new XmlDocument();
            preferences.LoadXml("<m><group name='General'><parameter id='autosave' data-type='STRING' default='no'/></group></m>");
            var group = (ParameterGroup)manager.ReadParameters(preferences.DocumentElement.ChildNodes).Single().Item;
            var autosave = (Parameter)group.Items.Single().Item;
            autosave.SetCurrentValue("yes");
            Assert.Equal(1, autosave.ScannerParameterGroup.VariationFromDefault);
            Directory.Delete(Root, true);
        }
    }
}
