/*
 * Runs a staging package through SFDManager from start to finish. Two plug-in packages are put
 * into the shared plug-in store, and a package with two rules is built and saved to a file. It is
 * then read back, refused once a packed file or its metadata changes, and written to a temporary
 * folder used as the flash drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using BelveDex;
using DorriLia;
using Desktop.Tests.BelveDexTests;
using Desktop.Tests.RentaNexTests;
using MeltaLor;
using NGSFDManager;
using Xunit;

namespace Desktop.Tests.NGSFDManagerTests
{
    /// <summary>
    /// Sharing the PluginStore collection keeps this test from running in parallel with other tests
    /// that install into the same plug-in root.
    /// </summary>
    [Collection(PluginStore.Collection)]
    public class SFDManagerTests
    {
        [Fact]
        public void StagingPackageIsSavedOpenedBackRefusedOnceChangedAndWrittenToAFlashDrive()
        {
            // The firmware names given here are the ones read back from the drive's staging files.
            PluginStore.Package("MP60", "MP6000", "r1", "1", "CAACLS00-002-R01", "MP6000", "CAACLS00-002-R01.DAT");
            PluginStore.Package("DS22", "DS2208", "r1", "1", "PAABLS00-005-R02", "DS2208", "PAABLS00-005-R02.DAT");
            PluginManager plugins = PluginStore.Manager();
            // The data definition from SMSPackageManagerTests fills the global data the package is
            // built on.
            XmlDocument dataDef = new XmlDocument();
            dataDef.Load(SMSPackageManagerTests.DataDef);
            SMSGlobalData globalData = new SMSGlobalData();
            globalData.Populate(dataDef);
            // The program hands 006 its ApplicationManager, which reads a plug-in's firmware through 042's manager.
            ApplicationManager application = PluginStore.Facade(plugins);
            SFDManager manager = SFDManager.GetManager(new SMSPackage(globalData), application);
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);
            // The configuration name "Front desk" has a space, which the package entry turns into
            // an underscore, as in Front_desk.scncfg.
            string config = Path.Combine(work, "Front desk.scncfg");
            File.WriteAllText(config, "<scannerconfig version='1.0.0'><metadata><config-name>Front desk</config-name></metadata>"
                + "<attrib_list><attribute><id>140</id><value>0</value></attribute></attrib_list></scannerconfig>");

            // With no path, GetSDFPackage hands out a new package to fill.
            SMSPackage package = manager.GetSDFPackage();
            package.Name = "Lobby";
            package.Version = "3";
            // The first rule downloads firmware and configures the scanner; the second only
            // downloads firmware.
            SMSRule first, second;
            package.AddNewRule(out first);
            first.Plugin = SMSPackageManagerTests.Listed(plugins, "MP60");
            first.EnableFirmwareDownload = true;
            first.EnableConfigureScanner = true;
            first.ConfigFileSource = config;
            package.AddNewRule(out second);
            second.Plugin = SMSPackageManagerTests.Listed(plugins, "DS22");
            second.EnableFirmwareDownload = true;
            string file = Path.Combine(work, "Lobby.sfdpkg");

            // 040 takes NO_ERRORS for a good save, 025 Success.
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, manager.SaveSFDPackageToFile(package, file, new Dictionary<int, string>()));
            // Each plug-in is packed under its FullNameEx with a .SCNPLG extension, next to the
            // renamed configuration.
            Assert.Subset(new HashSet<string>(SMSPackageManagerTests.Entries(file)), new HashSet<string> { "Resources/Plug-ins/" + first.Plugin.FullNameEx + ".SCNPLG", "Resources/Plug-ins/" + second.Plugin.FullNameEx + ".SCNPLG", "Resources/ConfigFiles/Front_desk.scncfg" });

            // Reading the saved file restores the name, the rule order, both rules' flags and the
            // configuration path under the unpacked folder.
            SMSPackage read = manager.GetSDFPackage(file);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.OpenSuccess, read.Status);
            Assert.Equal("Lobby", read.Name);
            Assert.Equal(new[] { first.Plugin.FullNameEx, second.Plugin.FullNameEx }, new[] { read.Rules[0].PluginFullname, read.Rules[1].PluginFullname });
            Assert.True(read.Rules[0].EnableFirmwareDownload && read.Rules[0].EnableConfigureScanner && read.Rules[1].EnableFirmwareDownload && !read.Rules[1].EnableConfigureScanner);
            Assert.EndsWith("Resources\\ConfigFiles\\Front_desk.scncfg", read.Rules[0].ConfigFileSource);
            // Each rule's plug-in is found in the package under the name rebuilt from its full name (025 imports it from there).
            Assert.EndsWith("Resources\\Plug-ins\\" + second.Plugin.FullNameEx + ".SCNPLG", read.Rules[1].PluginFilename);

            // A packed configuration changed after saving no longer matches the folder hash kept in metadata.xml.
            string changed = Path.Combine(work, "Changed.sfdpkg");
            // Changing one byte in the packed configuration of a copy makes that copy INVALID,
            // while the original stays readable.
            File.Copy(file, changed);
            string entry;
            using (ZipArchive zip = ZipFile.OpenRead(changed))
                entry = zip.Entries.Single(e => e.FullName.EndsWith("Front_desk.scncfg")).FullName;
            SMSPackageManagerTests.ChangeOneByte(changed, entry, "Front desk", "Front desz");
            SMSPackage refused = manager.GetSDFPackage(changed);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.INVALID, refused.Status);
            // Only a package read in full keeps its unpacked folder.
            Assert.False(Directory.Exists(refused.ExtractedFilePath));
            // Changing metadata.xml itself also makes the package INVALID, and a path that does
            // not exist gives MISSING.
            SMSPackageManagerTests.ChangeOneByte(file, "metadata.xml", "Lobby", "Lobbz");
            Assert.Equal(GlobalEnumerations.SMSPackageStates.INVALID, manager.GetSDFPackage(file).Status);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.MISSING, manager.GetSDFPackage(Path.Combine(work, "none.sfdpkg")).Status);

            // The flash drive: its folder is checked, then written; once there, the screen asks before overwriting it.
            string drive = Path.Combine(work, "drive");
            Directory.CreateDirectory(drive);
            // The drive folder is free before writing; once written, the same check returns
            // FILE_FOLDER_ALREADY_EXIST.
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, SFDManager.IsSDFFolderExist(package, drive));
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, manager.SaveSFDPackage(package, drive, new Dictionary<int, string>()));
            // Each rule's firmware is taken out of its plug-in; the first rule's configuration becomes a staging configuration.
            string staging = drive + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH + "\\Staging_Files-MAACLS00\\";
            Assert.Equal("firmware CAACLS00-002-R01", File.ReadAllText(staging + "MAACLS00.STGDAT"));
            Assert.Equal("firmware PAABLS00-005-R02", File.ReadAllText(staging + "MAABLS00.STGDAT"));
            XmlDocument stagingConfig = new XmlDocument();
            // The staging configuration takes the first rule's firmware name, the configuration
            // name and attribute 140.
            stagingConfig.Load(staging + "MAACLS00.STGCFG");
            Assert.Equal("CAACLS00-002-R01", stagingConfig.SelectSingleNode("/staging-config/metadata/firmware").InnerText);
            Assert.Equal("Front desk", stagingConfig.SelectSingleNode("/staging-config/metadata/config-name").InnerText);
            Assert.Equal("140", stagingConfig.SelectSingleNode("/staging-config/attrib_list/attribute/id").InnerText);
            // The second rule has configuring turned off, so it gets no staging configuration.
            Assert.False(File.Exists(staging + "MAABLS00.STGCFG"));
            // A copy of the first rule's firmware is also written under the old staging path.
            Assert.True(File.Exists(drive + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH_OLD + "\\Staging_Files-MAACLS00\\MAACLS00.STGDAT"));
            Assert.Equal(GlobalEnumerations.IOReturnCodes.FILE_FOLDER_ALREADY_EXIST, SFDManager.IsSDFFolderExist(package, drive));

            // Both installed plug-in folders are removed so later tests in the collection find the
            // store without them.
            Directory.Delete(work, true);
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "MP60"), true);
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "DS22"), true);
        }
    }
}
