using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using BelveDex;
using DorriLia;
using GarnoBex;
using NGSFDManager;
using Xunit;

namespace Desktop.Tests.BelveDexTests
{
    // 042's plug-in manager and the lists under it are one instance per process, over one store:
    // the tests that list plug-ins lay their packages out here and run in this collection, one at a time.
    [CollectionDefinition(PluginStore.Collection)]
    public class PluginStore
    {
        public const string Collection = "042 plug-in store";
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "belvedex-" + Guid.NewGuid().ToString("N"));

        private static void Sealed(string path, string xml)
        {
            File.WriteAllText(path, xml);
            Validator.AddSelfHash(path);
        }

        // A plug-in package as 042 keeps it: Plug-ins\<family>\<family>-<name>-S\<folder>\ with its metadata, scanner
        // definition and .scnplg; when a firmware file is given, the metadata names it with its MD5 and the .scnplg
        // is a package holding it beside a copy of the metadata (042 lists that .scnplg as the firmware file).
        public static string Package(string family, string name, string folder, string build, string firmware, string model, string firmwareFile)
        {
            string dir = Path.Combine(Root, "Plug-ins", family, family + "-" + name + "-S", folder);
            byte[] image = Files(dir, family, name, build, firmware, model, firmwareFile);
            if (firmwareFile == null)
            {
                File.WriteAllText(Path.Combine(dir, name + ".scnplg"), "zip");
                return dir;
            }
            string inner = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(inner);
            File.Copy(Path.Combine(dir, "metadata.xml"), Path.Combine(inner, "metadata.xml"));
            File.WriteAllBytes(Path.Combine(inner, firmwareFile), image);
            CompressionHandler.CreatePackage(inner, Path.Combine(dir, name + ".scnplg"));
            Directory.Delete(inner, true);
            return dir;
        }

        // The package's metadata and scanner definition (naming a safe firmware download), sealed, in dir; returns the
        // firmware image the metadata hashes.
        public static byte[] Files(string dir, string family, string name, string build, string firmware, string model, string firmwareFile, string revision = "1")
        {
            Directory.CreateDirectory(dir);
            byte[] image = Encoding.ASCII.GetBytes("firmware " + firmware);
            string hash = string.Concat(MD5.Create().ComputeHash(image).Select(b => b.ToString("x2")));
            Sealed(Path.Combine(dir, "metadata.xml"),
                "<metadata><family>" + family + "</family><name>" + name + "</name><revision>" + revision + "</revision><build>" + build + "</build>"
                + "<releasetype>standard</releasetype><firmware>" + firmware + "</firmware><models><model>" + model + "</model></models>"
                + "<files><files_scanner_def>" + name + ".scndef</files_scanner_def>"
                + (firmwareFile == null ? "" : "<files_firmware hash='" + hash + "'>" + firmwareFile + "</files_firmware>") + "</files></metadata>");
            Sealed(Path.Combine(dir, name + ".scndef"),
                "<scanner-def><capabilities><cap-programming><protocol id='XUA-1' title='USB'><cap id='SCN-FW-DWLD-SAFE' title='Firmware'/></protocol></cap-programming>"
                + "<cap-triggers><cap id='T1' title='Trigger'/></cap-triggers></capabilities>"
                + "<parameters><group name='Beeper' title='Beeper'><parameter id='140' name='volume' data-type='BYTE' default='1'>"
                + "<value caption='Low'>0</value><value caption='High'>1</value></parameter></group></parameters></scanner-def>");
            return image;
        }

        // The store's manager; packages laid out since the last listing are found because the list file is
        // dropped first, so the next listing rebuilds it.
        public static PluginManager Manager()
        {
            File.Delete(Path.Combine(Root, "Plug-ins", "PluginListConfig.xml"));
            return PluginManager.GetPluginManager(Path.Combine(Root, "Plug-ins"), Path.Combine(Root, "temp"), Root, true, null);
        }

        // The facade over the given plug-in manager; its constructor builds the WPF reports, which Mono can't load.
        public static ApplicationManager Facade(PluginManager plugins)
        {
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            typeof(ApplicationManager).GetField("pluginManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, plugins);
            return manager;
        }
    }
}
