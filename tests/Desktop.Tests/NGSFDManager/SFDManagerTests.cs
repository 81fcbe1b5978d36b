using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BelveDex;
using Desktop.Tests.BelveDexTests;
using Desktop.Tests.RentaNexTests;
using MeltaLor;
using NGSFDManager;
using Xunit;

namespace Desktop.Tests.NGSFDManagerTests
{
    [Collection(PluginStore.Collection)]
    public class SFDManagerTests
    {
        [Fact]
        public void StagingPackageIsSavedOpenedBackRefusedOnceChangedAndWrittenToAFlashDrive()
        {
            // Rules that flash firmware or load a configuration take the firmware out of the plug-in
            // through NGVendor's VendorInfo, which needs WPF and doesn't load under Mono: these two
            // rules take the plug-ins alone.
            PluginStore.Package("MP60", "MP6000", "r1", "1", "CAACLS00-002-R01", "MP6000", null);
            PluginStore.Package("DS22", "DS2208", "r1", "1", "PAABLS00-005-R02", "DS2208", null);
            PluginManager plugins = PluginStore.Manager();
            XmlDocument dataDef = new XmlDocument();
            dataDef.Load(SMSPackageManagerTests.DataDef);
            SMSGlobalData globalData = new SMSGlobalData();
            globalData.Populate(dataDef);
            SFDManager manager = SFDManager.GetManager(new SMSPackage(globalData), null);
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(work);

            SMSPackage package = manager.GetSDFPackage();
            package.Name = "Lobby";
            package.Version = "3";
            SMSRule first, second;
            package.AddNewRule(out first);
            first.Plugin = SMSPackageManagerTests.Listed(plugins, "MP60");
            package.AddNewRule(out second);
            second.Plugin = SMSPackageManagerTests.Listed(plugins, "DS22");
            string file = Path.Combine(work, "Lobby.sfdpkg");

            // 040 takes NO_ERRORS for a good save, 025 Success.
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, manager.SaveSFDPackageToFile(package, file, new Dictionary<int, string>()));
            Assert.Subset(new HashSet<string>(SMSPackageManagerTests.Entries(file)), new HashSet<string> { "Resources/Plug-ins/MP6000.scnplg", "Resources/Plug-ins/DS2208.scnplg" });

            SMSPackage read = manager.GetSDFPackage(file);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.OpenSuccess, read.Status);
            Assert.Equal("Lobby", read.Name);
            Assert.Equal(new[] { first.Plugin.FullNameEx, second.Plugin.FullNameEx }, new[] { read.Rules[0].PluginFullname, read.Rules[1].PluginFullname });

            SMSPackageManagerTests.ChangeOneByte(file, "metadata.xml", "Lobby", "Lobbz");
            Assert.Equal(GlobalEnumerations.SMSPackageStates.INVALID, manager.GetSDFPackage(file).Status);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.MISSING, manager.GetSDFPackage(Path.Combine(work, "none.sfdpkg")).Status);

            // The flash drive: its folder is checked, then written; once there, the screen asks before overwriting it.
            string drive = Path.Combine(work, "drive");
            Directory.CreateDirectory(drive);
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, SFDManager.IsSDFFolderExist(package, drive));
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NO_ERRORS, manager.SaveSFDPackage(package, drive, new Dictionary<int, string>()));
            Assert.True(Directory.Exists(drive + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH + "\\Staging_Files-MAACLS00"));
            Assert.True(Directory.Exists(drive + GlobalConstants.STAGING_FLASH_DRIVE_STAGING_FILEPATH_OLD + "\\Staging_Files-MAACLS00"));
            Assert.Equal(GlobalEnumerations.IOReturnCodes.FILE_FOLDER_ALREADY_EXIST, SFDManager.IsSDFFolderExist(package, drive));

            Directory.Delete(work, true);
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "MP60"), true);
            Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "DS22"), true);
        }
    }
}
