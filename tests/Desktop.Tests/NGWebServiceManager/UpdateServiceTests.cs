using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Desktop.Tests.BelveDexTests;
using MeltaLor;
using NGWebServiceManager;
using UpdateService;
using Xunit;

namespace Desktop.Tests.NGWebServiceManagerTests
{
    // 015's manager is one per process too (its service address, events and one download at a time), which the
    // checks of NGCheckForUpdates use as well: the two classes run in one collection.
    [Collection(PluginStore.Collection)]
    public class UpdateServiceTests
    {
        /// <summary>
        /// The path goes three levels up from the output folder, into the test project's own
        /// NGWebServiceManager\UpdateFiles.
        /// </summary>
        private static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "NGWebServiceManager", "UpdateFiles");

        internal static string FreeAddress()
        {
            // Port 0 lets the system pick a free port. The probe is stopped so the server can take
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // There is no trailing slash here; the server below is given the address with one
            // added.
            return "http://127.0.0.1:" + port + "/UpdateService";
        }

        private static DownLoadListEventArgs Download(WebServiceManager ws, string url, string target, long size)
        {
            return Download(ws, new Dictionary<string, string> { { url, target } }, size);
        }

        /// <summary>
        /// Waits up to 20 seconds for the first stage after Start, whatever it is, and returns its
        /// arguments.
        /// </summary>
        private static DownLoadListEventArgs Download(WebServiceManager ws, Dictionary<string, string> list, long size)
        {
            DownLoadListEventArgs end = null;
            var finished = new ManualResetEvent(false);
            WebServiceManager.DownLoadListEventHandler onStage = (s, a) =>
            {
                if (a.downloadListStatus != DownloadStage.Start) { end = a; finished.Set(); }
            };
            ws.DownLoadListEvent += onStage;
            ws.DownloadList(list, size);
            Assert.True(finished.WaitOne(20000));
            // The handler is removed because the manager stays the same across tests and would
            // otherwise keep setting this event.
            ws.DownLoadListEvent -= onStage;
            return end;
        }

        [Fact]
        public void QueriesTheUpdatesOfAModelAndDownloadsOne()
        {
            string address = FreeAddress();
            using (new UpdateServer(Folder, address + "/"))
            {
                WebServiceManager ws = WebServiceManager.GetWebServiceManager();
                ws.SetServiceUrl(address);
                // The test server takes empty credentials.
                ws.AuthenticateServer("", "");
                Assert.True(ws.CheckServiceAvailability("", "Desktop"));

                PluginsListAvailableEventArgs found = null;
                var answered = new ManualResetEvent(false);
                WebServiceManager.PluginListAvailableEventHandler onList = (s, a) => { found = a; answered.Set(); };
                ws.PluginListByModelAvailableEvent += onList;
                // The answer comes by event, so the test waits on it before reading found.
                ws.GetPluginListByModel("DS8178-HC", "en");
                Assert.True(answered.WaitOne(20000));
                ws.PluginListByModelAvailableEvent -= onList;

                Assert.Equal(WebServiceQueryStatus.Success, found.uRLAvailableStatus);
                ScannerPlugInVersion plugin = Assert.Single(found.PluginVersionList);
                Assert.Equal("012", plugin.Revision);
                string source = Path.Combine(Folder, "DS8178-012.scnplg");
                // The reported size must equal the served file's length; it is passed on as the
                // download's expected size.
                Assert.Equal(new FileInfo(source).Length, plugin.Size);

                // The target's folder isn't created here, so the download has to make it.
                string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "DS8178-012.scnplg");
                Assert.Equal(DownloadStage.End, Download(ws, plugin.DownloadURL, target, plugin.Size).downloadListStatus);
                Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(target));
            }
        }

        // The queries the all-updates check sends (025 GetApplicationUpdates, GetAllPluginUpdates):
        // the manifest's address, the manifest as 039 reads it, and every plug-in.
        [Fact]
        public void TheAllUpdatesQueriesGiveTheManifestAndEveryPlugin()
        {
            // The files are copied so the manifest written below stays out of the shared folder.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(Folder))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            string manifest = Path.Combine(folder, "AppUpdateManifest.xml");
            File.WriteAllText(manifest, "<NGUpdateMeta version='2.1.0.7'><File name='Scanner.exe' version='2.1.0.7' type='exe' fileType='Common'>"
                + "<SourceURI prefix='files'>Scanner.exe</SourceURI><TargetURI prefix='app'>Scanner.exe</TargetURI>"
                + "<FileSize>1024</FileSize><FileAttributes>Normal</FileAttributes><CheckSum>0123456789abcdef0123456789abcdef</CheckSum></File></NGUpdateMeta>");
            // The manifest is hashed once its text is final, and the file isn't changed again
            // before it is served.
            GarnoBex.Validator.AddSelfHash(manifest);
            string address = FreeAddress();
            using (new UpdateServer(folder, address + "/"))
            {
                WebServiceManager ws = WebServiceManager.GetWebServiceManager();
                ws.SetServiceUrl(address);

                URLAvailableEventArgs located = null;
                var answered = new ManualResetEvent(false);
                WebServiceManager.URLAvailableEventHandler onUrl = (s, a) => { located = a; answered.Set(); };
                ws.AppUpdateManifestURLAvailableEvent += onUrl;
                ws.GetAppUpdateManifestFileURL(string.Empty, "en");
                Assert.True(answered.WaitOne(20000));
                ws.AppUpdateManifestURLAvailableEvent -= onUrl;
                Assert.Equal(WebServiceQueryStatus.Success, located.URLAvailableStatus);

                string target = Path.Combine(folder, "client", "AppUpdateManifest.xml");
                // 25 * 1000 = 25000 is the size passed for the manifest, since no query reports
                // its length.
                Assert.Equal(DownloadStage.End, Download(ws, located.AvailableURL, target, 25 * 1000).downloadListStatus);
                NGAppUpdateManifest read = new NGAppUpdateManifest();
                Assert.True(read.LoadManifest(target));
                Assert.Equal("2.1.0.7", read.Version);
                Assert.Equal("Scanner.exe", Assert.Single(read.FileUpdates).Name);

                PluginsListAvailableEventArgs all = null;
                // The same event is reused for the next query, so it is reset first.
                answered.Reset();
                WebServiceManager.PluginListAvailableEventHandler onList = (s, a) => { all = a; answered.Set(); };
                ws.AllPluginsListAvailableEvent += onList;
                ws.GetAllPlugins("en");
                Assert.True(answered.WaitOne(20000));
                ws.AllPluginsListAvailableEvent -= onList;
                // Every served plug-in appears once, in this order.
                Assert.Equal(new[] { "DS8178", "LI4278" }, all.PluginVersionList.Select(p => p.Name).ToArray());
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AnAddressTheServiceDoesNotHaveIsReportedAndNothingWritten()
        {
            string address = FreeAddress();
            using (new UpdateServer(Folder, address + "/"))
            {
                WebServiceManager ws = WebServiceManager.GetWebServiceManager();
                // This file is not in the served folder.
                string missing = address + "/files/none.scnplg";
                string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "none.scnplg");

                DownLoadListEventArgs end = Download(ws, missing, target, 100);

                // The missing address is listed once in InvalidUrls, and no file is left at its
                // target.
                Assert.Equal(new List<string> { missing }, end.InvalidUrls);
                Assert.False(File.Exists(target));
            }
        }

        // A plug-in download (025 DownloadPlugInsAsync) whose middle address the service doesn't have: each other
        // file is saved to its own target.
        [Fact]
        public void TheFilesAfterAMissingAddressKeepTheirOwnTargets()
        {
            string address = FreeAddress();
            using (new UpdateServer(Folder, address + "/"))
            {
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                var list = new Dictionary<string, string>
                {
                    { address + "/files/DS8178-012.scnplg", Path.Combine(folder, "DS8178-012.scnplg") },
                    { address + "/files/none.scnplg", Path.Combine(folder, "none.scnplg") },
                    { address + "/files/LI4278-005.scnplg", Path.Combine(folder, "LI4278-005.scnplg") },
                };
                // The expected size counts only the two files the service has.
                long size = new FileInfo(Path.Combine(Folder, "DS8178-012.scnplg")).Length + new FileInfo(Path.Combine(Folder, "LI4278-005.scnplg")).Length;

                Assert.Equal(DownloadStage.End, Download(WebServiceManager.GetWebServiceManager(), list, size).downloadListStatus);

                // The missing file's target isn't written, and the third file still lands at its
                // own target with the served bytes.
                Assert.False(File.Exists(Path.Combine(folder, "none.scnplg")));
                Assert.Equal(File.ReadAllBytes(Path.Combine(Folder, "LI4278-005.scnplg")), File.ReadAllBytes(Path.Combine(folder, "LI4278-005.scnplg")));
                Directory.Delete(folder, true);
            }
        }
    }
}
