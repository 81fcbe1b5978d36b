using System.IO;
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
    }
}
