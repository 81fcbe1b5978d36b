using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using MeltaLor;
using RentaNex;
using Xunit;

namespace Desktop.Tests.RentaNexTests
{
    public class SMSPackageManagerTests
    {
        internal static string DataDef
        {
            get
            {
                DirectoryInfo dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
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
            Assert.Equal(GlobalEnumerations.SMSPackageStates.FileError, SMSPackageManager.GetManager().GetSMSPackage(DataDef + ".none").Status);
        }

        // The package file as the writer packs its folder (open-packaging zip of sms.ldf and hashing.xml).
        private static void Pack(string folder, string file)
        {
            File.Delete(file);
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                using (StreamWriter types = new StreamWriter(zip.CreateEntry("[Content_Types].xml").Open()))
                    types.Write("<Types xmlns='http://schemas.openxmlformats.org/package/2006/content-types'><Default Extension='xml' ContentType='text/xml'/><Default Extension='ldf' ContentType='text/xml'/></Types>");
                zip.CreateEntryFromFile(Path.Combine(folder, "sms.ldf"), "sms.ldf");
                zip.CreateEntryFromFile(Path.Combine(folder, "hashing.xml"), "hashing.xml");
            }
        }

        [Fact]
        public void SavedPackageReadsBackAndATamperedOneIsRefused()
        {
            SMSPackageManager manager = SMSPackageManager.GetManager(DataDef);
            SMSPackage package = manager.GetSMSPackage();
            package.Name = "Lobby";
            package.Version = "3";
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".smspkg");
            package.Filename = file;
            string[] before = Directory.GetDirectories(Path.GetTempPath(), "*.sms");

            manager.SaveSMSPackage(package);
            // The writer opens what it packs by upper-cased path, found only on a case-insensitive file
            // system: here it stops before packing and leaves its signed folder, packed below.
            string folder = Directory.GetDirectories(Path.GetTempPath(), "*.sms").Except(before).Single();
            Pack(folder, file);
            SMSPackage read = manager.GetSMSPackage(file);

            // Past the hash check the metadata is read back (under Mono the read then stops at
            // VendorInfo, which needs WPF, so the final status isn't asserted).
            Assert.Equal("Lobby", read.Name);
            Assert.Equal("3", read.Version);

            string ldf = Path.Combine(folder, "sms.ldf");
            File.WriteAllText(ldf, File.ReadAllText(ldf).Replace("Lobby", "Hall"));
            Pack(folder, file);
            SMSPackage tampered = manager.GetSMSPackage(file);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.Invalid, tampered.Status);
            Assert.NotEqual("Hall", tampered.Name);
            Directory.Delete(folder, true);
            File.Delete(file);
        }
    }
}
