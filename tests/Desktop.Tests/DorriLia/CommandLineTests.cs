using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using DorriLia;
using GarnoBex;
using MeltaLor;
using RentaNex;
using Desktop.Tests.RentaNexTests;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    public class CommandLineTests
    {
        // The files the program's start hands on (032 App) reach the main tab's FileClickedEvent
        // handler under the cases it opens them with. The facade's constructor builds the WPF
        // reports, which Mono can't load; this job needs none of its fields.
        [Fact]
        public void FilesGivenOnTheCommandLineReachTheCasesThatOpenThem()
        {
            ApplicationManager manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            string folder = Path.Combine(Path.GetTempPath(), "cmdline-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string config = Path.Combine(folder, "Lobby.scncfg");
            File.WriteAllText(config, "<configuration version='1.0'><scanner model='DS8178'/></configuration>");
            Validator.AddSelfHash(config);
            string plugin = Path.Combine(folder, "DS8178-012.scnplg");
            File.WriteAllBytes(plugin, new byte[] { 0x50, 0x4b, 5, 6 });
            // A package as 038 saves it through 037: a zip archive, not a signed XML file.
            SMSPackageManager packages = SMSPackageManager.GetManager(SMSPackageManagerTests.DataDef);
            SMSPackage package = packages.GetSMSPackage();
            package.Name = "Lobby";
            package.Filename = Path.Combine(folder, "Lobby.smspkg");
            Assert.Equal(GlobalEnumerations.IOReturnCodes.NoError, packages.SaveSMSPackage(package));
            string sms = package.Filename;
            string missing = Path.Combine(folder, "Gone.scncfg");
            string rules = Path.Combine(folder, "Rules.adflib");
            // The rules file is a bare library root; the test checks only the case it opens under,
            // DLSSYNTAXLIBRARY.
            File.WriteAllText(rules, "<adf-library/>");
            Validator.AddSelfHash(rules);
            // A statistics file in the layout 025's SaveScannerStatistics writes and hashes (its
            // StatScanner holds WPF types, which Mono can't load).
            string stats = Path.Combine(folder, "DS8178_S123.scnstc");
            File.WriteAllText(stats, "<?xml version='1.0'?><scanner-statistics><metadata><plug-in>DS8178-012-S-1</plug-in><model>DS8178</model>" +
                "<serial-number>S123</serial-number><firmware>PAAFNS00</firmware><config-name/><date-of-manu/><time-stamp>05/03/2021 14:07:09</time-stamp><notes/></metadata>" +
                "<attrib_list><attribute><id>20000</id><datatype>D</datatype><value>42</value></attribute></attrib_list></scanner-statistics>");
            Validator.AddSelfHash(stats);

            List<FileClickedEventArgs> clicked = new List<FileClickedEventArgs>();
            // The manager is shared across the process, so only events for files in this test's
            // folder are kept.
            EventHandler<FileClickedEventArgs> onClick = (s, e) => { if (e.Filename.StartsWith(folder)) clicked.Add(e); };
            IxmeRel.GetManager().FileClickedEvent += onClick;
            try
            {
                manager.CommandLineParameterRecieved(config);
                manager.CommandLineParameterRecieved(plugin);
                manager.CommandLineParameterRecieved(sms);
                // A file that doesn't exist still raises one event, asserted below as
                // GSF_TAB_FILE.
                manager.CommandLineParameterRecieved(missing);
                manager.CommandLineParameterRecieved(rules);
                manager.CommandLineParameterRecieved(stats);
            }
            finally
            {
                // The handler is removed even when a call throws, so it can't collect events
                // raised by later tests.
                IxmeRel.GetManager().FileClickedEvent -= onClick;
                Directory.Delete(folder, true);
            }

            // The asserts run only after the calls have returned, so each call must already have
            // raised exactly one event, in call order.
            Assert.Equal(new[] { GlobalEnumerations.FileTypes.CONFIG_FILE, GlobalEnumerations.FileTypes.PLUGIN, GlobalEnumerations.FileTypes.RECENT_SMS, GlobalEnumerations.FileTypes.GSF_TAB_FILE,
                    GlobalEnumerations.FileTypes.DLSSYNTAXLIBRARY, GlobalEnumerations.FileTypes.RECENT_STAT },
                clicked.Select(e => e.Type).ToArray());
            // Only the configuration, plug-in and package are checked for not being rejected as
            // invalid.
            Assert.NotEqual(GlobalEnumerations.IOReturnCodes.INVALID_FILE, clicked[0].IOCode);
            Assert.NotEqual(GlobalEnumerations.IOReturnCodes.INVALID_FILE, clicked[1].IOCode);
            Assert.NotEqual(GlobalEnumerations.IOReturnCodes.INVALID_FILE, clicked[2].IOCode);
        }
    }
}
