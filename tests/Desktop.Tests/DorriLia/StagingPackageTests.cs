/*
 * Runs a staging package round trip on the shared PluginStore. It imports a generated RS50
 * plug-in, saves an SFD package with one rule that uses it and a scanner config, then removes the
 * installed plug-in and reopens the package. Opening the full package must reinstall the plug-in
 * from it, while a copy without the plug-in entry must open as INVALID. The facade gets its
 * sfdManager field by reflection, and that SFD manager was built with the facade itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using BelveDex;
using Desktop.Tests.BelveDexTests;
using Desktop.Tests.RentaNexTests;
using DorriLia;
using MeltaLor;
using NGSFDManager;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    /// <summary>
    /// The collection keeps tests that share the plug-in store folder from running at the same
    /// time.
    /// </summary>
    [Collection(PluginStore.Collection)]
    public class StagingPackageTests
    {
        // The main window's open of a staging package whose plug-in isn't installed here: the plug-in is imported
        // from the package, the rule takes it, and a re-save keeps the rule's configuration; a package without the
        // plug-in's file no longer matches the folder hash it was saved with and is refused as invalid.
        [Fact]
        public void OpeningImportsThePackagesPluginAndReSavingKeepsItsConfiguration()
        {
            PluginManager plugins = PluginStore.Manager();
            ApplicationManager manager = PluginStore.Facade(plugins);
            XmlDocument dataDef = new XmlDocument();
            dataDef.Load(SMSPackageManagerTests.DataDef);
            SMSGlobalData globalData = new SMSGlobalData();
            globalData.Populate(dataDef);
            SFDManager sfd = SFDManager.GetManager(new SMSPackage(globalData), manager);
            // The SFD manager was given the facade, and here the facade is given the SFD manager,
            // so each refers to the other.
            typeof(ApplicationManager).GetField("sfdManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, sfd);
            string work = Path.Combine(Path.GetTempPath(), "staging-" + Guid.NewGuid().ToString("N"));
            string files = Path.Combine(work, "files");
            // Files returns the bytes written here as the plug-in's DAT file, so that file is in
            // the folder before CreatePackage packs it.
            File.WriteAllBytes(Path.Combine(files, "PAARS50-001-R00.DAT"), PluginStore.Files(files, "RS50", "RS5000", "5", "PAARS50-001-R00", "RS5000", "PAARS50-001-R00.DAT"));
            CompressionHandler.CreatePackage(files, Path.Combine(work, "RS50-RS5000-001.scnplg"));
            string name = string.Empty, firmware = string.Empty;
            // The import installs RS50, so the rule below can pick it from the installed list.
            Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ImportPlugin(Path.Combine(work, "RS50-RS5000-001.scnplg"), ref name, ref firmware));
            string config = Path.Combine(work, "Dock.scncfg");
            File.WriteAllText(config, "<scannerconfig version='1.0.0'><metadata><config-name>Dock</config-name></metadata><attrib_list/></scannerconfig>");
            SMSPackage package = sfd.GetSDFPackage();
            package.Name = "Dock";
            SMSRule rule;
            package.AddNewRule(out rule);
            rule.Plugin = SMSPackageManagerTests.Listed(plugins, "RS50");
            rule.EnableConfigureScanner = true;
            rule.ConfigFileSource = config;
            string file = Path.Combine(work, "Dock.sfdpkg");
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, sfd.SaveSFDPackageToFile(package, file, new Dictionary<int, string>()));
            // This is the entry where the saved package holds the rule's plug-in; deleting it from
            // a copy gives the package without the plug-in.
            string pluginEntry = "Resources/Plug-ins/" + rule.Plugin.FullNameEx + ".SCNPLG";
            string noPlugin = Path.Combine(work, "NoPlugin.sfdpkg");
            File.Copy(file, noPlugin);
            using (ZipArchive zip = ZipFile.Open(noPlugin, ZipArchiveMode.Update))
                zip.GetEntry(pluginEntry).Delete();
            // Deleting the installed RS50 and making a new manager means the reopen finds no local
            // RS50, so the plug-in can only come from the package.
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "RS50"), true);
            plugins = PluginStore.Manager();
            try
            {
                // The copy without the plug-in is opened while RS50 is still absent, and it comes
                // back INVALID.
                Assert.Equal(GlobalEnumerations.SMSPackageStates.INVALID, manager.GetSFDPackage(noPlugin, false).Status);

                SMSPackage read = manager.GetSFDPackage(file, false);
                Assert.Equal(GlobalEnumerations.SMSPackageStates.OpenSuccess, read.Status);
                Assert.Equal(rule.Plugin.FullNameEx, read.Rules[0].Plugin.FullNameEx);
                // Single fails if opening the package installed RS50 twice or not at all.
                Assert.Single(plugins.GetLocalPluginList().Where(f => f.Name == "RS50"));
                string again = Path.Combine(work, "Again.sfdpkg");
                Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, sfd.SaveSFDPackageToFile(read, again, new Dictionary<int, string>()));
                // The re-save contains the config file entry, so the reopened rule kept its
                // configuration.
                Assert.Contains("Resources/ConfigFiles/Dock.scncfg", SMSPackageManagerTests.Entries(again));
            }
            finally
            {
                Directory.Delete(work, true);
                // The RS50 folder exists only if an open reinstalled it, so it is checked before
                // deleting.
                if (Directory.Exists(Path.Combine(PluginStore.Root, "Plug-ins", "RS50")))
                    Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "RS50"), true);
            }
        }
    }
}
