using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using DorriLia;
using GarnoBex;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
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

            // The model matches and the firmware differs from the plug-in's only in the last part
            // (R05 against R01), which rates FULLY_COMPATIBLE. A different first letter (PAACLS00)
            // gives PARTIAL_COMPATIBLE, and a model the plug-in doesn't list gives INCOMPATIBLE.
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

            // The primary model and firmware match as in the test above; only the unlisted cradle
            // model CR8178 turns the rating to _DENY.
            Assert.Equal(GlobalEnumerations.ConfigurationCompatibilities._DENY, Manager().RSMScannerCompatibility(scanner, configuration));
        }

        [Fact]
        public void FirmwareCompareOrdersVersionsWithinOneBase()
        {
            ApplicationManager manager = Manager();
            // The first argument is the current firmware. For NBRPUAAM against NBRPUAAK, M comes
            // after K, so the current one is newer. CAACLS00-002-R01 against CAACLS00-003-R00 is
            // older because the middle number outranks the revision. A different leading part (NBR
            // against PAA) gives MajorVersionsDifferent, and an empty string gives
            // InvalidFirmware.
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
            // The test calls for a valid file, so the hash is added only after the last write to
            // it.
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
