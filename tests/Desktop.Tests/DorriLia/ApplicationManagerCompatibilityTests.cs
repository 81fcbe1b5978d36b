using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using DorriLia;
using GarnoBex;
using MeltaLor;
using NGScannerCommunication;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    [Collection("WMI_ENTRIES")]
    public class ApplicationManagerCompatibilityTests
    {
        // The facade's constructor starts the plug-in store, web and scanner services; these
        // checks need none of them.
        private static ApplicationManager Manager()
        {
            return (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
        }

        [Fact]
        public void ConfigurationFitsConnectedScannerByModelAndFirmwareBase()
        {
            Scanner configuration = new Scanner("DS8178", "001", "DS81");
            configuration.Plugin = new ScannerPlugInVersion { Models = new List<string> { "DS8178" }, Firmware = "CAACLS00-002-R01" };
            RSMScanner scanner = new RSMScanner("S1", "DS8178", IPAddress.Loopback) { Firmware = "CAACLS00-002-R05" };

            Assert.Equal(GlobalEnumerations.ConfigurationCompatibilities.FULLY_COMPATIBLE, Manager().RSMScannerCompatibility(scanner, configuration));
            scanner.Firmware = "PAACLS00-002-R05";
            Assert.Equal(GlobalEnumerations.ConfigurationCompatibilities.PARTIAL_COMPATIBLE, Manager().RSMScannerCompatibility(scanner, configuration));
            Assert.Equal(GlobalEnumerations.ConfigurationCompatibilities.INCOMPATIBLE,
                Manager().RSMScannerCompatibility(new RSMScanner("S2", "LS2208", IPAddress.Loopback) { Firmware = "CAACLS00-002-R05" }, configuration));
        }

        // The configuration-load list (029 FindScannerMulti) leaves out what this rates _DENY: a scanner on a cradle
        // whose secondary model the configuration's plug-in doesn't list.
        [Fact]
        public void LoadListLeavesOutAScannerWhoseSecondaryModelTheConfigurationDoesNotFit()
        {
            Scanner configuration = new Scanner("DS8178", "001", "DS81");
            configuration.Plugin = new ScannerPlugInVersion { Models = new List<string> { "DS8178" }, Firmware = "CAACLS00-002-R01" };
            RSMScanner scanner = new RSMScanner("S1", "DS8178", IPAddress.Loopback) { Firmware = "CAACLS00-002-R05", SecondaryModel = "CR8178" };

            Assert.Equal(GlobalEnumerations.ConfigurationCompatibilities._DENY, Manager().RSMScannerCompatibility(scanner, configuration));
        }

        // The load dialog's USB search (029 FindScannerSelectConnection) takes the facade's RSMControl.GetLocalScanners,
        // one scanner found or several, to the list (029 FindScannerMulti.CreateBinder), which holds those not rated
        // _DENY; both panels are WPF, so their list is built here as they build it, from the WMI stand-in's scanners.
        [Fact]
        public void LoadListHoldsTheFoundScannersTheConfigurationFits()
        {
            string entries = Path.GetTempFileName();
            File.WriteAllLines(entries, new[]
            {
                "Symbol_BarcodeScanner\tSerialNumber=C1\tPartNumber=DS8178-SR",
                "Symbol_BarcodeScanner\tSerialNumber=C2\tPartNumber=LS2208-SR",
            });
            Environment.SetEnvironmentVariable("WMI_ENTRIES", entries);
            ApplicationManager manager = Manager();
            Scanner configuration = new Scanner("DS8178-SR", "001", "DS81");
            configuration.Plugin = new ScannerPlugInVersion { Models = new List<string> { "DS8178-SR" }, Firmware = "CAACLS00-002-R01" };
            try
            {
                List<RSMScanner> found;
                Assert.Equal(RSMStatus.OK, RSMControl.Instance(manager).GetLocalScanners(out found));
                Assert.Equal(2, found.Count);
                Assert.Equal(new[] { "C1" }, found.Where(s => manager.RSMScannerCompatibility(s, configuration) != GlobalEnumerations.ConfigurationCompatibilities._DENY).Select(s => s.SerialNumber));
            }
            finally
            {
                Environment.SetEnvironmentVariable("WMI_ENTRIES", null);
                File.Delete(entries);
            }
        }

        [Fact]
        public void FirmwareCompareOrdersVersionsWithinOneBase()
        {
            ApplicationManager manager = Manager();
            Assert.Equal(GlobalEnumerations.FirmwareCompareReturnCodes.CurrentFirmwareIsNewer, manager.CompareFirmware("NBRPUAAM", "NBRPUAAK"));
            Assert.Equal(GlobalEnumerations.FirmwareCompareReturnCodes.CurrentFirmwareIsOlder, manager.CompareFirmware("CAACLS00-002-R01", "CAACLS00-003-R00"));
            Assert.Equal(GlobalEnumerations.FirmwareCompareReturnCodes.MajorVersionsDifferent, manager.CompareFirmware("NBRPUAAM", "PAAPUAAM"));
            Assert.Equal(GlobalEnumerations.FirmwareCompareReturnCodes.InvalidFirmware, manager.CompareFirmware("", "NBRPUAAM"));
        }

        // The incompatible-MDF dialogs show the plug-in and firmware of the configuration file.
        [Fact]
        public void IncompatibleMdfDetailsComeFromAValidConfigurationFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "mdf-" + Guid.NewGuid().ToString("N") + ".scncfg");
            File.WriteAllText(file, "<scannerconfig version='1.0.0'><metadata><plug-in>DS81-DS8178-012</plug-in><firmware>CAACLS00-002-R01</firmware></metadata></scannerconfig>");
            Validator.AddSelfHash(file);
            try
            {
                Dictionary<GlobalEnumerations.IncompatibleMDFInfo, string> info = Manager().GetIncompatibleMDFData(file);
                Assert.Equal("DS81-DS8178-012", info[GlobalEnumerations.IncompatibleMDFInfo.PluginName]);
                Assert.Equal("CAACLS00-002-R01", info[GlobalEnumerations.IncompatibleMDFInfo.Firmware]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
