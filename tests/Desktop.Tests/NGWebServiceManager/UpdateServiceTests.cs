using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MeltaLor;
using NGWebServiceManager;
using UpdateService;
using Xunit;

namespace Desktop.Tests.NGWebServiceManagerTests
{
    public class UpdateServiceTests
    {
        private static readonly string Folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "NGWebServiceManager", "UpdateFiles");

        private static string FreeAddress()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return "http://127.0.0.1:" + port + "/UpdateService";
        }

        private static DownLoadListEventArgs Download(WebServiceManager ws, string url, string target, long size)
        {
            DownLoadListEventArgs end = null;
            var finished = new ManualResetEvent(false);
            WebServiceManager.DownLoadListEventHandler onStage = (s, a) =>
            {
                if (a.downloadListStatus != DownloadStage.Start) { end = a; finished.Set(); }
            };
            ws.DownLoadListEvent += onStage;
            ws.DownloadList(new Dictionary<string, string> { { url, target } }, size);
            Assert.True(finished.WaitOne(20000));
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
                ws.AuthenticateServer("", "");
                Assert.True(ws.CheckServiceAvailability("", "Desktop"));

                PluginsListAvailableEventArgs found = null;
                var answered = new ManualResetEvent(false);
                WebServiceManager.PluginListAvailableEventHandler onList = (s, a) => { found = a; answered.Set(); };
                ws.PluginListByModelAvailableEvent += onList;
                ws.GetPluginListByModel("DS8178-HC", "en");
                Assert.True(answered.WaitOne(20000));
                ws.PluginListByModelAvailableEvent -= onList;

                Assert.Equal(WebServiceQueryStatus.Success, found.uRLAvailableStatus);
                ScannerPlugInVersion plugin = Assert.Single(found.PluginVersionList);
                Assert.Equal("012", plugin.Revision);
                string source = Path.Combine(Folder, "DS8178-012.scnplg");
                Assert.Equal(new FileInfo(source).Length, plugin.Size);

                string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "DS8178-012.scnplg");
                Assert.Equal(DownloadStage.End, Download(ws, plugin.DownloadURL, target, plugin.Size).downloadListStatus);
                Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(target));
            }
        }

        [Fact]
        public void AnAddressTheServiceDoesNotHaveIsReportedAndNothingWritten()
        {
            string address = FreeAddress();
            using (new UpdateServer(Folder, address + "/"))
            {
                WebServiceManager ws = WebServiceManager.GetWebServiceManager();
                string missing = address + "/files/none.scnplg";
                string target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "none.scnplg");

                DownLoadListEventArgs end = Download(ws, missing, target, 100);

                Assert.Equal(new List<string> { missing }, end.InvalidUrls);
                Assert.False(File.Exists(target));
            }
        }
    }
}
