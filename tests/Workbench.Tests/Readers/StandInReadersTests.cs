using System.Diagnostics;
using System.Net;
using System.Text;
using System.Text.Json;
using Hid.Tortenix.Workbench.Wbo;
using Hid.Tortenix.Workbench.Wbo.Data.Apollo;
using Microsoft.AspNetCore.SignalR.Client;
using QuaroFen.Tortenix.Workbench.Server.Communication.ProgressTracking;
using Workbench.Tests.Server;
using Xunit;

namespace Workbench.Tests.Readers
{
    // Needs pcscd with the stand-in readers of stubs/ReaderDevice and their card programs running
    // (see .ci/run): "Tortenix Workbench Apollo 5427" (a 5427 Gen2) and "Tortenix Workbench Aviator
    // 5022". The jobs go through the server, started as the README does, and its per-model routes.
    [CollectionDefinition(nameof(StandInReaders), DisableParallelization = true)]
    public class StandInReaders : ICollectionFixture<StandInReadersServer>
    {
    }

    public sealed class StandInReadersServer : IDisposable
    {
        /// <summary>
        /// Started once for the whole collection; the tests change the same readers, hence no
        /// parallel runs.
        /// </summary>
        private readonly ServerProcess _server = ServerProcess.Start().GetAwaiter().GetResult();
        /// <summary>
        /// Its own client, with a 2-minute timeout instead of HttpClient's 100-second default.
        /// </summary>
        private readonly HttpClient _client = new() { Timeout = TimeSpan.FromMinutes(2) };

        // The reader of that model as /api/readers/list gives it (its id changes when the server
        // restarts its reader service), waiting for it to be listed.
        public JsonElement Reader(string type)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                // Connection errors are retried while the server starts; once its process has
                // exited they propagate.
                try
                {
                    var readers = Get("/api/readers/list").GetProperty("ReaderInfoViews").EnumerateArray();
                    var reader = readers.FirstOrDefault(r => r.GetProperty("Type").GetString() == type);
                    // FirstOrDefault on JsonElement gives default, whose kind is Undefined, when
                    // no reader matches.
                    if (reader.ValueKind != JsonValueKind.Undefined)
                    {
                        return reader;
                    }
                }
                catch (HttpRequestException) when (!_server.HasExited)
                {
                }
                // Gives up after 60 seconds, polling every 300 ms.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(60), $"No {type} reader listed.");
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Fetched anew on each call, since a restart changes the id.
        /// </summary>
        public string Id(string type) => Reader(type).GetProperty("Id").GetString();

        // Waits for a reader that restarts (and leaves pcscd's list) to be listed again, under a new id.
        public void WaitForRestart(string type, string id) =>
            Assert.True(SpinWait.SpinUntil(() => Id(type) != id, TimeSpan.FromSeconds(60)), $"{type} did not restart.");

        public Uri BaseAddress => _server.Client.BaseAddress;

        public JsonElement Get(string path) => Parse(Send(HttpMethod.Get, path, null, HttpStatusCode.OK));

        public JsonElement Post(string path, object body, HttpStatusCode expected = HttpStatusCode.OK) =>
            Parse(Send(HttpMethod.Post, path, body, expected));

        // The answer of a route that gives plain text (a string result).
        public string PostText(string path, object body) => Send(HttpMethod.Post, path, body, HttpStatusCode.OK);

        private string Send(HttpMethod method, string path, object body, HttpStatusCode expected)
        {
            var request = new HttpRequestMessage(method, new Uri(_server.Client.BaseAddress, path));
            if (body != null)
            {
                request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
            }
            using var response = _client.Send(request);
            var text = response.Content.ReadAsStringAsync().Result;
            // The failure message carries the status and the body, so a failed call shows the
            // server's answer.
            Assert.True(expected == response.StatusCode, $"{method} {path}: {(int)response.StatusCode} {text}");
            return text;
        }

        /// <summary>
        /// An empty body gives default(JsonElement). Clone keeps the element usable apart from its
        /// JsonDocument.
        /// </summary>
        private static JsonElement Parse(string text) =>
            text.Length == 0 ? default : JsonDocument.Parse(text).RootElement.Clone();

        public void Dispose()
        {
            _client.Dispose();
            _server.Dispose();
        }
    }

    [Collection(nameof(StandInReaders))]
    public class StandInReadersTests
    {
        private const string Apollo = "/api/readers/OK5427Gen2", Aviator = "/api/readers/OK5022";
        private readonly StandInReadersServer _server;

        // The 5022's settings carry its polling search order: the stand-in's first one.
        private static readonly object FirstOrder = new { FirstProtocol = 2, SecondProtocol = 3, ThirdProtocol = 4, FourthProtocol = 6, FifthProtocol = 1 };

        public StandInReadersTests(StandInReadersServer server) => _server = server;

        /// <summary>
        /// Read fresh each time through the reader list.
        /// </summary>
        private string ApolloSerial => _server.Reader("OK5427Gen2").GetProperty("SerialNumber").GetString();

        [Fact]
        public void BothReadersAreListedWithTheirModels()
        {
            // pcscd adds two numbers to each reader's name.
            Assert.Equal("Tortenix Workbench Apollo 5427 00 00", _server.Reader("OK5427Gen2").GetProperty("Name").GetString());
            Assert.Equal("Tortenix Workbench Aviator 5022 00 00", _server.Reader("OK5022").GetProperty("Name").GetString());
        }

        [Fact]
        public void ChangedSettingsAreAppliedAndReadBack()
        {
            var apollo = $"{Apollo}/readerSettings?serialNumber={ApolloSerial}";
            // Starts from factory settings; the tests that change them restore the defaults at
            // their end.
            Assert.False(_server.Get(apollo).GetProperty("IsEemInterfaceEnabled").GetBoolean());
            _server.Post(apollo, new { IsEemInterfaceEnabled = true, OperatingMode = 0 });
            Assert.True(_server.Get(apollo).GetProperty("IsEemInterfaceEnabled").GetBoolean());

            // For its settings, the 5022 is addressed by reader id and the 5427 by serial number.
            var aviator = $"{Aviator}/readerSettings?readerId={_server.Id("OK5022")}";
            Assert.Equal(5, _server.Get(aviator).GetProperty("SleepModePollingFrequency").GetInt32());
            _server.Post(aviator, new { SleepModePollingFrequency = 3, SleepModeCardDetectionEnable = true, EmdSupressionEnable = true, PollingSearchOrderView = FirstOrder });
            // Posted first, then applied with a separate call.
            _server.Post($"{Aviator}/applySettings?readerId={_server.Id("OK5022")}", null);
            var read = _server.Get(aviator);
            Assert.Equal((3, true), (read.GetProperty("SleepModePollingFrequency").GetInt32(), read.GetProperty("EmdSupressionEnable").GetBoolean()));

            RestoreFactoryDefaults();
        }

        [Fact]
        public void DiagnosticsShowWhatTheReadersReport()
        {
            var apollo = _server.Get($"{Apollo}/readerDiagnostic?readerId={_server.Id("OK5427Gen2")}");
            Assert.Equal(("01.03.013D", "0x5427", "n/a", 1), (apollo.GetProperty("FirmwareVersion").GetString(),
                apollo.GetProperty("ProductId").GetString(), apollo.GetProperty("BLEVersion").GetString(),
                apollo.GetProperty("NumberOfAntennas").GetInt32()));

            var aviator = _server.Get($"{Aviator}/readerDiagnostic?readerId={_server.Id("OK5022")}");
            Assert.Equal(("AVIATOR", "HID", "02.04.00.11", "RD-AVIATOR-35981", "USB"), (aviator.GetProperty("ProductPlatform").GetString(),
                aviator.GetProperty("VendorName").GetString(), aviator.GetProperty("FirmwareVersion").GetString(),
                aviator.GetProperty("SerialNumber").GetString(), aviator.GetProperty("CommunicationChannel").GetString()));
        }

        // The 5022's card settings, one changed in each technology family, and its polling search
        // order are applied and read back; factory defaults (the reader restarts) bring back the first ones.
        [Fact]
        public void CardSettingsOfThe5022AreAppliedAndRestored()
        {
            var (cards, settings) = ($"{Aviator}/cardSettings?readerId=", $"{Aviator}/readerSettings?readerId=");
            var id = _server.Id("OK5022");
            var (firstCards, firstSettings) = (_server.Get(cards + id), _server.Get(settings + id));
            // The tuple runs iClass, ISO 14443A, ISO 14443B, FeliCa, ISO 15693; all start enabled,
            // with the first search order.
            Assert.Equal((true, true, true, true, true), Enabled(firstCards));
            Assert.Equal("2,3,4,6,1", Order(firstSettings));

            _server.Post(cards + id, new
            {
                IsiClass15693Enabled = false, IsIso14443AEnabled = true, IsMifareEmulationEnabled = true, IsMifareKeyCacheEnabled = true,
                Iso14443ARxBaudRates = new { Rate212 = true }, Iso14443ATxBaudRates = new { Rate212 = true },
                IsIso14443BEnabled = false, Iso14443BRxBaudRates = new { }, Iso14443BTxBaudRates = new { },
                IsFelicaEnabled = false, FelicaRxTxBaudRates = new { Rate212 = true }, IsIso15693Enabled = false
            });
            _server.Post(settings + id, new
            {
                PollingSearchOrderView = new { FirstProtocol = 6, SecondProtocol = 1, ThirdProtocol = 2, FourthProtocol = 3, FifthProtocol = 4 },
                SleepModePollingFrequency = 5, SleepModeCardDetectionEnable = true, EmdSupressionEnable = false
            });
            var changed = _server.Get(cards + id);
            // Only ISO 14443A stays enabled.
            Assert.Equal((false, true, false, false, false), Enabled(changed));
            // Rates left out of the post read back false: 14443A Rx at 424 and FeliCa at 424.
            // FeliCa at 212 stays true.
            Assert.Equal((false, true, false), (changed.GetProperty("Iso14443ARxBaudRates").GetProperty("Rate424").GetBoolean(),
                changed.GetProperty("FelicaRxTxBaudRates").GetProperty("Rate212").GetBoolean(),
                changed.GetProperty("FelicaRxTxBaudRates").GetProperty("Rate424").GetBoolean()));
            // The new order reads back without an applySettings call.
            Assert.Equal("6,1,2,3,4", Order(_server.Get(settings + id)));

            _server.Post($"{Aviator}/restoreFactoryDefaults?readerId={id}", null);
            // The restart gives the reader a new id, so it is fetched again.
            _server.WaitForRestart("OK5022", id);

            id = _server.Id("OK5022");
            // The whole JSON text must match the first reading.
            Assert.Equal(firstCards.ToString(), _server.Get(cards + id).ToString());
            Assert.Equal(firstSettings.ToString(), _server.Get(settings + id).ToString());
        }

        private static (bool, bool, bool, bool, bool) Enabled(JsonElement cards) =>
            (cards.GetProperty("IsiClass15693Enabled").GetBoolean(), cards.GetProperty("IsIso14443AEnabled").GetBoolean(),
                cards.GetProperty("IsIso14443BEnabled").GetBoolean(), cards.GetProperty("IsFelicaEnabled").GetBoolean(),
                cards.GetProperty("IsIso15693Enabled").GetBoolean());

        /// <summary>
        /// Takes the ...Protocol properties in the order the JSON lists them, First to Fifth.
        /// </summary>
        private static string Order(JsonElement settings) =>
            string.Join(",", settings.GetProperty("PollingSearchOrderView").EnumerateObject().Where(p => p.Name.EndsWith("Protocol")).Select(p => p.Value.GetInt32()));

        // The 5427 Gen2's board is of the second generation, so switching it to keyboard-wedge mode is
        // validated with no warning (as root, as CI runs, the other checks pass too).
        [Fact]
        public void Gen2ApolloReaderPassesTheHardwareCheck()
        {
            var result = _server.Post($"{Apollo}/validateSettings?serialNumber={ApolloSerial}", new { IsEemInterfaceEnabled = true, OperatingMode = 1 });

            // 0 means validated with no warning.
            Assert.Equal(0, result.GetProperty("ErrorCode").GetInt32());
        }

        [Fact]
        public void PasswordChangesOnlyWithTheRightOldPassword()
        {
            // An empty current password stands for none set. The last post sets it back to empty
            // so later tests start the same way.
            var settings = new { CurrentPassword = "", NewPassword = "Secret12" };
            Assert.Equal("Password settings applied successfully",
                _server.Post($"{Apollo}/passwordSettings?readerId={_server.Id("OK5427Gen2")}", settings).GetProperty("Message").GetString());

            var wrong = new { CurrentPassword = "Wrong123", NewPassword = "Other123" };
            // A wrong old password fails with a 500 and leaves Secret12 in place, as the last post
            // shows.
            Assert.Equal("Failed to write new settings", _server.Post($"{Apollo}/passwordSettings?readerId={_server.Id("OK5427Gen2")}",
                wrong, HttpStatusCode.InternalServerError).GetProperty("Message").GetString());

            _server.Post($"{Apollo}/passwordSettings?readerId={_server.Id("OK5427Gen2")}", new { CurrentPassword = "Secret12", NewPassword = "" });
        }

        [Fact]
        public void FactoryDefaultsBringBackTheFirstSettings()
        {
            var apollo = $"{Apollo}/readerSettings?serialNumber={ApolloSerial}";
            _server.Post(apollo, new { IsEemInterfaceEnabled = true, OperatingMode = 0 });
            var aviator = $"{Aviator}/readerSettings?readerId={_server.Id("OK5022")}";
            // Card detection goes off here, so the restore has to bring it back on.
            _server.Post(aviator, new { SleepModePollingFrequency = 2, SleepModeCardDetectionEnable = false, EmdSupressionEnable = true, PollingSearchOrderView = FirstOrder });

            RestoreFactoryDefaults();

            Assert.False(_server.Get($"{Apollo}/readerSettings?serialNumber={ApolloSerial}").GetProperty("IsEemInterfaceEnabled").GetBoolean());
            var read = _server.Get($"{Aviator}/readerSettings?readerId={_server.Id("OK5022")}");
            // The 5022's defaults: polling frequency 5, card detection on, EMD suppression off.
            Assert.Equal((5, true, false), (read.GetProperty("SleepModePollingFrequency").GetInt32(),
                read.GetProperty("SleepModeCardDetectionEnable").GetBoolean(), read.GetProperty("EmdSupressionEnable").GetBoolean()));
        }

        /// <summary>
        /// The 5022's restart is waited out before the 5427's restore, whose route is a GET named
        /// in the singular.
        /// </summary>
        private void RestoreFactoryDefaults()
        {
            var id = _server.Id("OK5022");
            _server.Post($"{Aviator}/restoreFactoryDefaults?readerId={id}", null);
            _server.WaitForRestart("OK5022", id);
            Assert.Equal("Factory defaults restored",
                _server.Get($"{Apollo}/restoreFactoryDefault?readerId={_server.Id("OK5427Gen2")}").GetProperty("Message").GetString());
        }

        // A .wbo for the 5427 loads its firmware with the hub's progress; the reader then restarts
        // to flash it, leaving pcscd's list and coming back, and the update completes.
        [Fact]
        public void WboForTheApolloReaderIsUploadedAndFlashed()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllBytes(Path.Combine(folder, "core.bin"), new byte[3000]);
            var path = Path.Combine(folder, "5427.wbo");
            using (var output = File.Create(path))
            {
                WboArchiveBuilder.CreateApolloBuilder().AddComponent(Path.Combine(folder, "core.bin"), ApolloFileType.Core, "01.04.0000").Build(output);
            }
            // The hub is connected before the upload so that no progress notice is missed.
            var hub = new HubConnectionBuilder().WithUrl(new Uri(_server.BaseAddress, "progressNotification")).Build();
            var (progress, completed) = (new List<int>(), false);
            // A stage with no progress counts as 0.
            hub.On<StageProgress>("NotifyProgress", stage => progress.Add(stage.Progress ?? 0));
            hub.On("Complete", () => completed = true);
            hub.StartAsync().Wait();
            var id = _server.Id("OK5427Gen2");
            _server.Get($"{Apollo}/readerDiagnostic?readerId={id}");

            // The package path goes in the query, escaped.
            _server.Post($"{Apollo}/upload?readerId={id}&path={Uri.EscapeDataString(path)}", null);

            // The server reports progress through Progress<T>, on the thread pool: the last notice may follow Complete.
            Assert.True(SpinWait.SpinUntil(() => completed && progress.Contains(100), TimeSpan.FromSeconds(10)), string.Join(",", progress));
            hub.DisposeAsync().AsTask().Wait();
            // After flashing, the reader is listed again under its model.
            Assert.Equal("OK5427Gen2", _server.Reader("OK5427Gen2").GetProperty("Type").GetString());
        }

        // Another family's package (an Aurora .wbo) is refused before anything reaches the reader.
        [Fact]
        public void WboForAnotherModelIsRefused()
        {
            var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "other.wbo");
            using (var output = File.Create(path))
            {
                WboArchiveBuilder.CreateAuroraBuilder()
                    .AddFirmwareComponent(new MemoryStream(Encoding.UTF8.GetBytes("manifest")),
                        b => b.AddCoreFirmware(new MemoryStream(new byte[600]), "1"))
                    .Build(output);
            }
            var id = _server.Id("OK5427Gen2");
            _server.Get($"{Apollo}/readerDiagnostic?readerId={id}");

            // Refused with a 500.
            _server.Post($"{Apollo}/upload?readerId={id}&path={Uri.EscapeDataString(path)}", null, HttpStatusCode.InternalServerError);
        }

        // The server's route scans under the reader's own driver: the stand-in's driver bundle,
        // which .ci/run installs beside pcscd's CCID class driver.
        [Fact]
        public void CardTechnologiesAreDetectedOnTheApolloReader()
        {
            var technologies = _server.Get($"{Apollo}/detectCardTechnologies?readerId={_server.Id("OK5427Gen2")}").EnumerateArray();

            // Exactly one detected technology carries a CSN.
            var desfire = Assert.Single(technologies, t => t.GetProperty("Csn").GetString() != "n/a");
            Assert.Equal(("MIFARE DESFire", "0x04A1B2C3D4E580"),
                (desfire.GetProperty("Description").GetString(), desfire.GetProperty("Csn").GetString()));
        }
    }
}
