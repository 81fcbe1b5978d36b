using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using BelveDex;
using Desktop.Tests.BelveDexTests;
using DorriLia;
using MeltaLor;
using Xunit;

namespace Desktop.Tests.DorriLia
{
    [Collection(PluginStore.Collection)]
    public class PluginImportTests
    {
        // The main window's plug-in import: the package (a zip of the package's files) moves into the store
        // and joins its list, which stays sealed, so no corruption is reported; the facade's constructor
        // builds the WPF reports, which Mono can't load, so its plug-in manager is the store's.
        [Fact]
        public void ImportedPackageJoinsTheSealedListWithoutACorruptionReport()
        {
            PluginManager plugins = PluginStore.Manager();
            plugins.GetLocalPluginList();
            int corruptions = 0;
            plugins.FileCorruptionErrorOccured += (s, e) => corruptions++;
            ApplicationManager manager = PluginStore.Facade(plugins);
            string work = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
            PluginStore.Files(Path.Combine(work, "files"), "DS36", "DS3678", "5", "PAADS36-001-R00", "DS3678", null);
            string package = Path.Combine(work, "DS36-DS3678-001.scnplg");
            ZipFile.CreateFromDirectory(Path.Combine(work, "files"), package);
            try
            {
                string name = string.Empty, firmware = string.Empty;
                Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ImportPlugin(package, ref name, ref firmware));
                Assert.Equal("PAADS36-001-R00", firmware);
                Assert.Equal(0, corruptions);
                Assert.True(File.Exists(package));
            }
            finally
            {
                Directory.Delete(work, true);
                Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "DS36"), true);
            }
        }

        // The main window shows a message of its own for each refused import (ShowPluginImportMessage): a build installed
        // already (with its firmware), a file that is no zip and a package failing its seal (an invalid package).
        [Fact]
        public void RefusedImportsAnswerWithTheCodesOfTheMainWindowsMessages()
        {
            ApplicationManager manager = PluginStore.Facade(PluginStore.Manager());
            string work = Path.Combine(Path.GetTempPath(), "import-" + Guid.NewGuid().ToString("N"));
            PluginStore.Files(Path.Combine(work, "files"), "DS36", "DS3678", "5", "PAADS36-001-R00", "DS3678", null);
            string package = Path.Combine(work, "DS36-DS3678-001.scnplg");
            ZipFile.CreateFromDirectory(Path.Combine(work, "files"), package);
            string text = Path.Combine(work, "notes.scnplg");
            File.WriteAllText(text, "not a package");
            string metadata = Path.Combine(work, "files", "metadata.xml");
            File.WriteAllText(metadata, File.ReadAllText(metadata).Replace(">5<", ">6<"));
            string unsealed = Path.Combine(work, "DS36-DS3678-002.scnplg");
            ZipFile.CreateFromDirectory(Path.Combine(work, "files"), unsealed);
            try
            {
                string name = string.Empty, firmware = string.Empty;
                Assert.Equal(GlobalEnumerations.IOReturnCodes.Success, manager.ImportPlugin(package, ref name, ref firmware));
                firmware = string.Empty;
                Assert.Equal(GlobalEnumerations.IOReturnCodes.ALREADY_EXIST, manager.ImportPlugin(package, ref name, ref firmware));
                Assert.Equal("PAADS36-001-R00", firmware);
                Assert.Equal(GlobalEnumerations.IOReturnCodes.InvalidParameters, manager.ImportPlugin(text, ref name, ref firmware));
                Assert.Equal(GlobalEnumerations.IOReturnCodes.InvalidParameters, manager.ImportPlugin(unsealed, ref name, ref firmware));
            }
            finally
            {
                Directory.Delete(work, true);
                Directory.Delete(Path.Combine(PluginStore.Root, "Plug-ins", "DS36"), true);
            }
        }

        // A package the settings list as discontinued answers with the code the main window shows the
        // discontinued-plug-in message for.
        [Fact]
        public void DiscontinuedPackageGivesTheCodeOfTheMainWindowsDiscontinuedMessage()
        {
            FieldInfo discontinued = typeof(ApplicationManager).GetField("_discontinuedPlugins", BindingFlags.NonPublic | BindingFlags.Static);
            object kept = discontinued.GetValue(null);
            string package = Path.Combine(Path.GetTempPath(), "DS36-DS3678-000.scnplg");
            File.WriteAllText(package, string.Empty);
            discontinued.SetValue(null, new List<string> { "DS36-DS3678-000" });
            try
            {
                ApplicationManager manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
                string name = string.Empty, firmware = string.Empty;
                Assert.Equal(GlobalEnumerations.IOReturnCodes.PluginDeprecated, manager.ImportPlugin(package, ref name, ref firmware));
            }
            finally
            {
                discontinued.SetValue(null, kept);
                File.Delete(package);
            }
        }
    }
}
