using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BelveDex;
using Desktop.Tests.BelveDexTests;
using Desktop.Tests.RentaNexTests;
using DorriLia;
using MeltaLor;
using RentaNex;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    /// <summary>
    /// Shares the plug-in store collection, so it never runs alongside other tests that install or
    /// delete plug-ins.
    /// </summary>
    [Collection(PluginStore.Collection)]
    public class SMSPackageTests
    {
        // The SMS screen's open of a saved two-rule package whose plug-in isn't installed here: the plug-in is
        // imported from the package, and the package saves again with its rules and configuration and opens again.
        [Fact]
        public void OpeningImportsThePackagesPluginAndReSavingKeepsItsRules()
        {
            PluginManager plugins = PluginStore.Manager();
            ApplicationManager manager = PluginStore.Facade(plugins);
            typeof(ApplicationManager).GetField("smsPackageManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, SMSPackageManager.GetManager(SMSPackageManagerTests.DataDef));
            string work = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N"));
            string files = Path.Combine(work, "files");
            File.WriteAllBytes(Path.Combine(files, "PAAMP72-001-R00.DAT"), PluginStore.Files(files, "MP72", "MP7200", "5", "PAAMP72-001-R00", "MP7200", "PAAMP72-001-R00.DAT"));
            // The plug-in is packed and imported as a user would, so the package save can pick it
            // up.
            CompressionHandler.CreatePackage(files, Path.Combine(work, "MP72-MP7200-001.scnplg"));
            string name = string.Empty, firmware = string.Empty;
            Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ImportPlugin(Path.Combine(work, "MP72-MP7200-001.scnplg"), ref name, ref firmware));
            string config = Path.Combine(work, "Till.scncfg");
            // Only needs to exist as a file. The package carries it under ConfigFiles.
            File.WriteAllText(config, "<scannerconfig/>");
            SMSPackage package = manager.GetSMSPackage();
            package.Name = "Till";
            package.IsGlobalTriggersSelected = false;
            SMSRule first, second;
            package.AddNewRule(out first);
            first.Plugin = SMSPackageManagerTests.Listed(plugins, "MP72");
            first.EnableConfigureScanner = true;
            first.ConfigFileSource = config;
            package.AddNewRule(out second);
            // Both rules name the same plug-in. Opening must then list it twice yet install it
            // once.
            second.Plugin = first.Plugin;
            second.EnableFirmwareDownload = true;
            string file = Path.Combine(work, "Till.smspkg");
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NoError, manager.SaveSMSPackage(package, file, false));
            // The installed plug-in is removed after saving, so opening can only succeed by
            // importing it from the package.
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "MP72"), true);
            // A new manager reads the store as it now is on disk.
            plugins = PluginStore.Manager();
            try
            {
                SMSPackage read = manager.GetSMSPackage(file, false);
                Assert.Equal(GlobalEnumerations.SMSPackageStates.Valid, read.Status);
                Assert.Equal(new[] { first.Plugin.FullNameEx, first.Plugin.FullNameEx }, read.Rules.Select(r => r.Plugin.FullNameEx));
                // One MP72 family, although two rules name the plug-in.
                Assert.Single(plugins.GetLocalPluginList().Where(f => f.Name == "MP72"));

                string again = Path.Combine(work, "Again.smspkg");
                Assert.Equal(GlobalEnumerations.IOReturnCodes.NoError, manager.SaveSMSPackage(read, again, false));
                Assert.Contains("ConfigFiles/Till.scncfg", SMSPackageManagerTests.Entries(again));
                SMSPackage reread = manager.GetSMSPackage(again, false);
                Assert.Equal(GlobalEnumerations.SMSPackageStates.Valid, reread.Status);
                // The rules come back in saved order with their own options.
                Assert.Equal(new[] { true, false }, reread.Rules.Select(r => r.EnableConfigureScanner));
                Assert.Equal(new[] { false, true }, reread.Rules.Select(r => r.EnableFirmwareDownload));
            }
            finally
            {
                // Runs even when an assertion fails, so that no MP72 stays installed for later
                // tests.
                Directory.Delete(work, true);
                if (Directory.Exists(Path.Combine(PluginStore.Root, "Plug-ins", "MP72")))
                    Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "MP72"), true);
            }
        }
    }
}
