using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using GarnoBex;
using MeltaLor;
using NGSFDManager;
using Xunit;

namespace Desktop.Tests.NGSFDManagerTests
{
    public class SFDManagerTests
    {
        // An open-packaging file as the staging tool writes it (its own writer opens files by
        // upper-cased path, which only a case-insensitive file system finds).
        private static void Zip(string folder, string file)
        {
            File.Delete(file);
            using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                using (StreamWriter types = new StreamWriter(zip.CreateEntry("[Content_Types].xml").Open()))
                    types.Write("<Types xmlns='http://schemas.openxmlformats.org/package/2006/content-types'><Default Extension='xml' ContentType='text/xml'/><Default Extension='scncfg' ContentType='text/xml'/></Types>");
                zip.CreateEntryFromFile(Path.Combine(folder, "metadata.xml"), "metadata.xml");
                zip.CreateEntryFromFile(Path.Combine(folder, "Resources", "a.scncfg"), "Resources/a.scncfg");
            }
        }

        [Fact]
        public void StagingPackageReadsBackItsMetadataAndDevices()
        {
            XmlDocument dataDef = new XmlDocument();
            dataDef.Load(RentaNexTests.SMSPackageManagerTests.DataDef);
            SMSGlobalData globalData = new SMSGlobalData();
            globalData.Populate(dataDef);
            SFDManager manager = SFDManager.GetManager(new SMSPackage(globalData), null);

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Resources"));
            File.WriteAllText(Path.Combine(folder, "Resources", "a.scncfg"), "<config/>");
            string metadata = Path.Combine(folder, "metadata.xml");
            File.WriteAllText(metadata, "<staging-package version='1.0'><metadata><name>Lobby</name><notes>n</notes><version>3</version><hash>0</hash></metadata>"
                + "<devices><device><plugin>FAM-P1-S-1</plugin><firmware enabled='YES'>x</firmware><config enabled='NO'>Resources\\a.scncfg</config></device></devices></staging-package>");
            Validator.AddSelfHash(metadata);
            string file = folder + ".sfd";
            Zip(folder, file);

            SMSPackage read = manager.GetSDFPackage(file);

            Assert.Equal(GlobalEnumerations.SMSPackageStates.OK, read.Status);
            Assert.Equal("Lobby", read.Name);
            SMSRule rule = Assert.Single(read.Rules);
            Assert.Equal("FAM-P1-S-1", rule.PluginFullname);
            Assert.True(rule.EnableFirmwareDownload);
            Assert.False(rule.EnableConfigureScanner);

            File.WriteAllText(metadata, File.ReadAllText(metadata).Replace("Lobby", "Hall"));
            Zip(folder, file);
            Assert.Equal(GlobalEnumerations.SMSPackageStates.INVALID, manager.GetSDFPackage(file).Status);
            Directory.Delete(folder, true);
            File.Delete(file);
        }
    }
}
