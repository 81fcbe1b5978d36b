using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml.Linq;
using Desktop.Tests.BelveDexTests;
using DorriLia;
using MeltaLor;
using NGCheckForUpdates;
using NGVendor;
using NGWebServiceManager;
using UpdateService;
using Xunit;

namespace Desktop.Tests.NGCheckForUpdatesTests
{
    // The checks run against the stand-in with the facade's update service pointed at it: 025's InitAppUpdateService
    // would make Paths' folders, and the facade's constructor builds WPF reports Mono can't load, so the facade is
    // the store's plug-in manager, the update state and the service set up as InitAppUpdateService sets it.
    [Collection(PluginStore.Collection)]
    public class CheckForUpdatesTests
    {
        private const BindingFlags Field = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly string Served = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "NGWebServiceManager", "UpdateFiles", "plugins.xml");

        // The stand-in's folder: its plugins.xml, each plug-in's package as 042 installs it and an application update
        // manifest (the full check asks for both).
        private static string Service(string work)
        {
            string folder = Path.Combine(work, "service");
            Directory.CreateDirectory(folder);
            File.Copy(Served, Path.Combine(folder, "plugins.xml"));
            foreach (XElement p in XElement.Load(Served).Elements("plugin"))
            {
                string files = Path.Combine(work, (string)p.Attribute("name"));
                PluginStore.Files(files, (string)p.Attribute("family"), (string)p.Attribute("name"), (string)p.Attribute("build"),
                    (string)p.Attribute("firmware"), (string)p.Attribute("name"), null, (string)p.Attribute("revision"));
                ZipFile.CreateFromDirectory(files, Path.Combine(folder, (string)p.Attribute("file")));
            }
            string manifest = Path.Combine(folder, "AppUpdateManifest.xml");
            File.WriteAllText(manifest, "<NGUpdateMeta version='2.1.0.7'><File name='Scanner.exe' version='2.1.0.7' type='exe' fileType='Common'>"
                + "<SourceURI prefix='files'>Scanner.exe</SourceURI><TargetURI prefix='%AppRoot%'>Scanner.exe</TargetURI>"
                + "<FileSize>1024</FileSize><FileAttributes>Normal</FileAttributes><CheckSum>0123456789abcdef0123456789abcdef</CheckSum></File></NGUpdateMeta>");
            GarnoBex.Validator.AddSelfHash(manifest);
            return folder;
        }

        private static void Run(Action<ApplicationManager, string> job)
        {
            string work = Path.Combine(Path.GetTempPath(), "c4u-" + Guid.NewGuid().ToString("N"));
            string address = Desktop.Tests.NGWebServiceManagerTests.UpdateServiceTests.FreeAddress();
            var manager = (ApplicationManager)FormatterServices.GetUninitializedObject(typeof(ApplicationManager));
            foreach (string name in new[] { "allPlugins", "appUpdateManifest", "state" })
            {
                FieldInfo field = typeof(ApplicationManager).GetField(name, Field);
                field.SetValue(manager, Activator.CreateInstance(field.FieldType, true));
            }
            typeof(ApplicationManager).GetField("pluginManager", Field).SetValue(manager, PluginStore.Manager());
            typeof(ApplicationManager).GetMethod("InitWebService", Field).Invoke(manager, new object[] { address, "", "", work });
            typeof(ApplicationManager).GetField("APP_UPDATE_MANIFEST_FILE", Field).SetValue(null, Path.Combine(work, "AppUpdateManifest.xml"));
            typeof(ApplicationManager).GetField("_AppManager", Field).SetValue(null, manager);
            typeof(ApplicationResource).GetField("_AppResource", Field).SetValue(null, FormatterServices.GetUninitializedObject(typeof(ApplicationResource)));
            try
            {
                using (new UpdateServer(Service(work), address + "/"))
                {
                    job(manager, work);
                }
            }
            finally
            {
                typeof(ApplicationManager).GetField("_AppManager", Field).SetValue(null, null);
                typeof(ApplicationManager).GetField("APP_UPDATE_MANIFEST_FILE", Field).SetValue(null, null);
                typeof(ApplicationResource).GetField("_AppResource", Field).SetValue(null, null);
                foreach (string family in new[] { "DS8100", "LI4200" })
                {
                    string installed = Path.Combine(PluginStore.Root, "Plug-ins", family);
                    if (Directory.Exists(installed))
                        Directory.Delete(installed, true);
                }
                Directory.Delete(work, true);
            }
        }

        // The check the model starts (StartCheckForUpdates: its result handler, then 025's CheckForAllUpdatesAsync),
        // on this thread.
        private static CheckForUpdatesData Check(ApplicationManager manager, CheckForUpdatesData model)
        {
            var handler = (EventHandler<CheckForUpdatesCompleteEventArgs>)typeof(CheckForUpdatesData).GetField("chkUpdateCompleteEventHandler", Field).GetValue(model);
            IxmeRel.GetManager().CheckForUpdateCompleteEvent += handler;
            manager.CheckForAllUpdates();
            IxmeRel.GetManager().CheckForUpdateCompleteEvent -= handler;
            return model;
        }

        private static CheckForUpdatesData Model()
        {
            return new CheckForUpdatesData(new CheckForUpdatesInfo { UpdateType = GlobalEnumerations.CheckForUpdatesType.Version53All });
        }

        // The menu's check: the branding has the program check its plug-ins and itself; the dialog (029 CheckForUpdates)
        // starts the check at once, its Continue starting it from the model's first screen and going on to the download
        // from the report of what was found: both plug-ins and the application update of the manifest.
        [Fact]
        public void MenuCheckStartsAtOnceAndReportsThePluginsAndTheApplicationUpdate()
        {
            Assert.Equal(VendorInfo.UpdateTypes.GetAll, VendorInfo.UpdateTypeSelection);
            Assert.Equal(CheckForUpdatesInfo.CheckForUpdatesMode.CheckForUpdates, new CheckForUpdatesInfo().AutoInstallMode);
            Run((manager, work) =>
            {
                CheckForUpdatesData model = Model();
                Assert.Equal(GlobalEnumerations.CheckForUpdatesScreenState.Start, model.GetScreenState());

                Check(manager, model);

                Assert.Equal(GlobalEnumerations.CheckForUpdatesScreenState.Report, model.GetScreenState());
                WebUpdates found = model.UpdateInfo.AutoDownloadWebUpdates;
                Assert.Equal(new[] { "DS8178", "LI4278" }, found.NewPlugins.Select(p => p.Name).OrderBy(n => n).ToArray());
                Assert.Equal("2.1.0.7", Assert.Single(found.ApplicationUpdates).Version);
                Assert.True(File.Exists(Path.Combine(work, "AppUpdateManifest.xml")));
            });
        }

        // The install of what a check found: each plug-in downloaded from the service and imported (025's
        // installPluginsAsync, whose download folder is Paths'); the next check offers none of them again.
        [Fact]
        public void PluginsInstalledFromTheServiceAreNotOfferedAgain()
        {
            Run((manager, work) =>
            {
                List<ScannerPlugInVersion> found = Check(manager, Model()).UpdateInfo.AutoDownloadWebUpdates.NewPlugins;
                Assert.Equal(2, found.Count);
                WebServiceManager ws = WebServiceManager.GetWebServiceManager();
                foreach (ScannerPlugInVersion plugin in found)
                {
                    string target = Path.Combine(work, "download", Path.GetFileName(new Uri(plugin.DownloadURL).LocalPath));
                    var finished = new ManualResetEvent(false);
                    WebServiceManager.DownLoadListEventHandler onStage = (s, a) => { if (a.downloadListStatus != DownloadStage.Start) finished.Set(); };
                    ws.DownLoadListEvent += onStage;
                    ws.DownloadList(new Dictionary<string, string> { { plugin.DownloadURL, target } }, plugin.Size);
                    Assert.True(finished.WaitOne(20000));
                    ws.DownLoadListEvent -= onStage;
                    string md5;
                    Assert.Equal(GlobalEnumerations.IOReturnCodes.Completed, manager.ImportPlugin(target, out md5));
                }

                WebUpdates again = Check(manager, Model()).UpdateInfo.AutoDownloadWebUpdates;

                Assert.Empty(again.NewPlugins);
                Assert.Empty(again.PluginUpdates);
            });
        }

        // The automatic download (AutoCheckForUpdates) whose application download fails on the connection, with no
        // plug-in to download after it: the run ends as a failed update download, which the start tab shows as its
        // network error, not as APP_DOWNLOAD_COMPLETE.
        [Fact]
        public void AutoDownloadWhoseApplicationDownloadFailsEndsAsAFailedDownload()
        {
            typeof(ApplicationManager).GetField("_AppManager", Field).SetValue(null, FormatterServices.GetUninitializedObject(typeof(ApplicationManager)));
            try
            {
                var auto = new AutoCheckForUpdates { UpdateInfo = new CheckForUpdatesInfo { UpdateType = GlobalEnumerations.CheckForUpdatesType.AllUpdates } };
                FieldInfo flow = typeof(AutoCheckForUpdates).GetField("CurrentState", Field);
                flow.SetValue(auto, Enum.Parse(flow.FieldType, "DownloadingAppUpdates"));
                var done = new ManualResetEvent(false);
                typeof(AutoCheckForUpdates).GetField("autoDownloadCompleteEvent", Field).SetValue(auto, done);

                typeof(AutoCheckForUpdates).GetMethod("OnAutoUpdateWebDownloadEvent", Field)
                    .Invoke(auto, new object[] { null, new WebDownloadStatusEventArgs(GlobalEnumerations.WebDownloadStates.ConnectionError) });

                Assert.True(done.WaitOne(0));
                Assert.Equal(GlobalEnumerations.AutoUpdateState.UpdatedFileDownloadFailed, typeof(AutoCheckForUpdates).GetField("curState", Field).GetValue(auto));
            }
            finally
            {
                typeof(ApplicationManager).GetField("_AppManager", Field).SetValue(null, null);
            }
        }

        // A check that finds the service stopped (AutoCheckForUpdates: it doesn't answer at the start) shows the start
        // tab's service-unavailable state, which checks again.
        [Fact]
        public void StoppedServiceShowsTheStartTabsServiceErrorWhichChecksAgain()
        {
            Run((manager, work) =>
            {
                var tab = new CheckForUpdatesBackgroundProcess(new CheckForUpdatesInfo());
                int checks = 0;
                tab.RestartUpdateCheck += (s, e) => checks++;

                tab.SetAutoUpdateCheckError(GlobalEnumerations.AutoUpdateState.UPDATE_SERVICE_INIT_FAILED);

                Assert.Equal(1, checks);
            });
        }
    }
}
