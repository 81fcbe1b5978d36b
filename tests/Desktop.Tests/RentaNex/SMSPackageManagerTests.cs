/*
 * Covers the SMS package manager from a new package to a saved archive and back. GetManager loads
 * the data dictionary that DataDef finds, and GetSMSPackage with no path gives a new package
 * filled from it. SaveSMSPackage writes the package as a zip archive with its plug-ins and config
 * files. GetSMSPackage with a path reads one back and sets its Status. Listed picks plug-ins from
 * the shared PluginStore fixture, while ChangeOneByte and Entries open the saved archive directly
 * to alter or list what it holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using BelveDex;
using Desktop.Tests.BelveDexTests;
using MeltaLor;
using RentaNex;
using Xunit;

namespace Desktop.Tests.RentaNexTests
{
    [Collection(PluginStore.Collection)]
    public class SMSPackageManagerTests
    {
        internal static string DataDef
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
                // Walks up from the test's base folder until one holds the 037_RentaNex folder. If
                // none does, dir becomes null above the root and the loop throws.
                while (!Directory.Exists(Path.Combine(dir.FullName, "037_RentaNex")))
                    dir = dir.Parent;
                return Path.Combine(dir.FullName, "037_RentaNex", "Resources", "SMS", "SMSDataDef.xml");
            }
        }

        [Fact]
        public void NewPackageTakesItsChoicesFromTheDataDictionary()
        {
            SMSPackage package = SMSPackageManager.GetManager(DataDef).GetSMSPackage();

            Assert.Equal("service", package.ExecutionMode.Value);
            Assert.Equal(16, package.MaxRuleCount);
            Assert.Equal(5, package.LogFileCount);
            Assert.Equal("Plug-ins", package.GlobalData.PluginFolder);
        }

        // The newest version of a family as 042 lists it from its store.
        internal static ScannerPlugInVersion Listed(PluginManager plugins, string family)
        {
            // Throws unless the store lists exactly one family by that name with exactly one
            // scanner in it.
            return plugins.GetLocalPluginList().Single(f => f.Name == family).ScannerPlugInList.Single().LatestPlugIn;
        }

        // Changes one byte of a file inside a saved package, leaving the rest as it was written.
        internal static void ChangeOneByte(string package, string entryName, string from, string to)
        {
            using (ZipArchive zip = ZipFile.Open(package, ZipArchiveMode.Update))
            {
                // The entry must exist, or the reader below throws on a null entry.
                ZipArchiveEntry entry = zip.GetEntry(entryName);
                string text;
                using (StreamReader reader = new StreamReader(entry.Open()))
                    text = reader.ReadToEnd();
                // The old entry is deleted before one of the same name is created, so the archive
                // keeps a single entry with the edited text. Replace changes every occurrence, not
                // only the first.
                entry.Delete();
                using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entryName).Open()))
                    writer.Write(text.Replace(from, to));
            }
        }

        // The files a saved package holds (Mono's part names keep the writer's backslash, Windows' a slash).
        internal static string[] Entries(string package)
        {
            using (ZipArchive zip = ZipFile.OpenRead(package))
                return zip.Entries.Select(e => e.FullName.Replace('\\', '/')).ToArray();
        }

        [Fact]
        public void PackageWithTwoRulesIsSavedOpenedBackAndRefusedOnceChanged()
        {
            PluginStore.Package("DS81", "DS8178", "r1", "1", "CAACLS00-002-R01", "DS8178", "CAACLS00-002-R01.DAT");
            PluginStore.Package("LI42", "LI4278", "r1", "1", "PAABLS00-005-R02", "LI4278", "PAABLS00-005-R02.DAT");
            PluginManager plugins = PluginStore.Manager();
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            // The space in the name comes back as an underscore, so the archive holds
            // ConfigFiles/Front_desk.scncfg.
            string config = Path.Combine(work, "Front desk.scncfg");
            File.WriteAllText(config, "<scannerconfig/>");

            SMSPackageManager manager = SMSPackageManager.GetManager(DataDef);
            SMSPackage package = manager.GetSMSPackage();
            package.Name = "Lobby";
            package.Version = "3";
            package.IsGlobalTriggersSelected = false;
            SMSRule first, second;
            package.AddNewRule(out first);
            // The first rule keeps its default events. Read back, it fires on scanner connect and
            // on service start but not on a date and time.
            first.Plugin = Listed(plugins, "DS81");
            first.EnableFirmwareDownload = true;
            first.EnableConfigureScanner = true;
            first.ConfigFileSource = config;
            package.AddNewRule(out second);
            second.Plugin = Listed(plugins, "LI42");
            second.EnableFirmwareDownload = true;
            second.EventOnScannerConnect = false;
            second.EventOnServiceStart = false;
            second.EventOnDateTime = true;
            second.OnDateTimeComplete = new DateTime(2026, 12, 24, 6, 30, 0);
            // Single needs exactly one recurrence interval valued daily in the dictionary.
            second.RecurrentPattern = package.GlobalData.RecurrentIntervals.Single(v => v.Value == "daily");
            package.Filename = Path.Combine(work, "Lobby.smspkg");

            // 025 takes NoError (and 038 None) for a good save.
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NoError, manager.SaveSMSPackage(package));

            // Subset lets the archive hold more entries than these three.
            Assert.Subset(new HashSet<string>(Entries(package.Filename)), new HashSet<string> { "Plug-ins/DS8178.scnplg", "Plug-ins/LI4278.scnplg", "ConfigFiles/Front_desk.scncfg" });

            // Past the hash check the package is read back with its rules (a rule is written once for
            // each of its events, the first on attach and on service start, and read back as one).
            SMSPackage read = manager.GetSMSPackage(package.Filename);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.Exctract, read.Status);
            Assert.Equal("Lobby", read.Name);
            Assert.Equal("3", read.Version);
            Assert.Equal(2, read.Rules.Count);
            SMSRule one = read.Rules[0], two = read.Rules[1];
            // Rules come back in the order they were added. Each names its plug-in by the same
            // full name as listed and by its file name in the archive.
            Assert.Equal(new[] { first.Plugin.FullNameEx, second.Plugin.FullNameEx }, new[] { one.PluginFullname, two.PluginFullname });
            Assert.Equal(new[] { "DS8178.scnplg", "LI4278.scnplg" }, new[] { one.PluginFilename, two.PluginFilename });
            Assert.Equal("USBIBMHID", one.ManagementProtocol.Value);
            Assert.True(one.EnableFirmwareDownload && one.EnableConfigureScanner && two.EnableFirmwareDownload && !two.EnableConfigureScanner);
            // The config path read back ends in a backslash-separated ConfigFiles path, whatever
            // separator the archive entry uses.
            Assert.EndsWith("ConfigFiles\\Front_desk.scncfg", one.ConfigFileSource);
            Assert.True(one.EventOnScannerConnect && one.EventOnServiceStart && !one.EventOnDateTime);
            Assert.True(two.EventOnDateTime && !two.EventOnScannerConnect && !two.EventOnServiceStart);
            Assert.Equal(new DateTime(2026, 12, 24, 6, 30, 0), two.OnDateTimeComplete);
            Assert.Equal("daily", two.RecurrentPattern.Value);
            // The firmware a rule flashes is written for the scanner's agent; the manager reads back only that it flashes.
            XmlDocument ldf = new XmlDocument();
            using (ZipArchive zip = ZipFile.OpenRead(package.Filename))
            using (Stream stream = zip.GetEntry("sms.ldf").Open())
                ldf.Load(stream);
            // The first rule element holds the firmware name that the first PluginStore.Package
            // call was given.
            Assert.Equal("CAACLS00-002-R01", ldf.SelectSingleNode("//ruleset/rule/model-block/firmware/@name").Value);

            // Editing the package name inside sms.ldf after saving makes the hash check fail. The
            // package is Invalid, and its name is not read from the edited file.
            ChangeOneByte(package.Filename, "sms.ldf", "Lobby", "Lobbz");
            SMSPackage changed = manager.GetSMSPackage(package.Filename);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.Invalid, changed.Status);
            Assert.NotEqual("Lobbz", changed.Name);
            // Only a package read in full keeps its unpacked folder.
            Assert.False(Directory.Exists(changed.ExtractedFilePath));

            // A path with no file behind it gives FileError.
            Assert.Equal(GlobalEnumerations.SMSPackageStates.FileError, manager.GetSMSPackage(Path.Combine(work, "none.smspkg")).Status);
            // Removes the work folder and the two plug-in families added to the shared store at
            // the start.
            Directory.Delete(work, true);
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "DS81"), true);
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "LI42"), true);
        }

        // 038 saves a package that is not complete once the user agrees: a rule with no plug-in chosen is left out.
        [Fact]
        public void RuleWithoutAPluginIsLeftOutOfTheSavedPackage()
        {
            // The work folder is never created here, so the save must create it to answer NoError.
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            SMSPackageManager manager = SMSPackageManager.GetManager(DataDef);
            SMSPackage package = manager.GetSMSPackage();
            package.Name = "Lobby";
            package.IsGlobalTriggersSelected = false;
            // The only rule gets no plug-in, so the saved package holds no rules and reads back as
            // Exctract with an empty list.
            SMSRule rule;
            package.AddNewRule(out rule);
            package.Filename = Path.Combine(work, "Lobby.smspkg");

            Assert.Equal(GlobalEnumerations.IOReturnCodes.NoError, manager.SaveSMSPackage(package));

            SMSPackage read = manager.GetSMSPackage(package.Filename);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.Exctract, read.Status);
            Assert.Empty(read.Rules);
            Directory.Delete(work, true);
        }
    }
}
