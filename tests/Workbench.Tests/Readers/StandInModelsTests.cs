using System.Diagnostics;
using System.Text.Json;
using Xunit;

namespace Workbench.Tests.Readers
{
    // The reader models the server has a controller for, played on the stand-in's other reader
    // slots (readerdevice.conf; pcscd and its readers as .ci/run starts them): each test plays the
    // models of one controller family, starts a server that lists them and runs their jobs through
    // their routes. It runs apart from the other tests that use the readers.
    [CollectionDefinition(nameof(StandInModels), DisableParallelization = true)]
    public class StandInModels
    {
    }

    // Plays each model on its slot's port (`readerdevice.py <model> <port>`, as the README does) and
    // starts a server, which lists them; both end on dispose.
    internal sealed class PlayedReaders : IDisposable
    {
        private readonly List<Process> _cards = new();

        public StandInReadersServer Server { get; }

        public PlayedReaders(params (string Model, int Port)[] readers)
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(root.FullName, "stubs", "ReaderDevice"))) root = root.Parent;
            foreach (var (model, port) in readers)
            {
                var card = Process.Start(new ProcessStartInfo("python3",
                    $"\"{Path.Combine(root.FullName, "stubs", "ReaderDevice", "readerdevice.py")}\" {model} {port}") { RedirectStandardOutput = true });
                card.OutputDataReceived += (_, _) => { };
                card.BeginOutputReadLine();
                _cards.Add(card);
            }
            Thread.Sleep(500);
            Server = new StandInReadersServer();
        }

        public void Dispose()
        {
            Server.Dispose();
            _cards.ForEach(card => { card.Kill(); card.WaitForExit(); card.Dispose(); });
        }
    }

    [Collection(nameof(StandInModels))]
    public class StandInModelsTests
    {
        // The stand-in's slots (readerdevice.conf): the name each holds and its vpcd port.
        private const int Slot5427 = 0x8C8F, Slot5127A = 0x8C91, Slot5127B = 0x8C93, Slot5122 = 0x8C95, Slot5122Dual = 0x8C97,
            Slot5422 = 0x8C99, Slot3x21 = 0x8C9B, Slot6121 = 0x8C9D, SlotGenericSC = 0x8C9F, SlotCherry = 0x8CA1, SlotD323 = 0x8CA3;

        // Apollo models, told apart by board type and BLE module: each is listed under its own model and
        // its diagnostic gives its product id and BLE module; on one, the password changes, a changed
        // setting reads back and the factory defaults bring the first setting (and password) back.
        [Fact]
        public void ApolloModelsRunTheirJobs()
        {
            RunApollo(("OK5427Gen2Ble", Slot5427, "0x5427", "01.02"), ("OK5127Core", Slot5127A, "0x5127", "01.02"),
                ("OK5127IPCModularMini", Slot5127B, "0x5127", "01.02"));
            RunApollo(("OK5427Gen1", Slot5427, "0x5427", "n/a"), ("OK5127Gen1", Slot5127A, "0x5127", "n/a"),
                ("OK5127Gen2Mini", Slot5127B, "0x5127", "01.02"));
        }

        private static void RunApollo(params (string Type, int Port, string ProductId, string Ble)[] models)
        {
            using var played = new PlayedReaders(models.Select(m => (m.Type, m.Port)).ToArray());
            var server = played.Server;
            foreach (var (type, _, productId, ble) in models)
            {
                var diagnostic = server.Get($"/api/readers/{type}/readerDiagnostic?readerId={server.Id(type)}");
                Assert.Equal((productId, ble), (diagnostic.GetProperty("ProductId").GetString(), diagnostic.GetProperty("BLEVersion").GetString()));
            }

            var route = $"/api/readers/{models[0].Type}";
            // The password change and the factory defaults restart the server's reader service.
            string Settings() => $"{route}/readerSettings?serialNumber={server.Reader(models[0].Type).GetProperty("SerialNumber").GetString()}";
            Assert.Equal("Password settings applied successfully", server.Post($"{route}/passwordSettings?readerId={server.Id(models[0].Type)}",
                new { CurrentPassword = "", NewPassword = "Secret12" }).GetProperty("Message").GetString());
            server.Post(Settings(), new { IsEemInterfaceEnabled = true, OperatingMode = 0 });
            Assert.True(server.Get(Settings()).GetProperty("IsEemInterfaceEnabled").GetBoolean());
            server.Get($"{route}/restoreFactoryDefault?readerId={server.Id(models[0].Type)}");
            Assert.False(server.Get(Settings()).GetProperty("IsEemInterfaceEnabled").GetBoolean());
        }

        // Contact readers with an exchange level (OkXX21 controllers), the 3021 told from the 3121 by
        // its product name and the Cherry and Fujitsu readers by their vendor: each is listed under its
        // own model, and its settings change and read back; the factory defaults bring back the first.
        [Fact]
        public void ContactModelsWithExchangeLevelRunTheirJobs()
        {
            using var played = new PlayedReaders(("OK3021", Slot3x21), ("OK6121", Slot6121), ("GenericSC", SlotGenericSC),
                ("CherrySmartTerminalxx88", SlotCherry), ("D323Smartcard", SlotD323));
            foreach (var (type, vendor) in new[] { ("OK3021", "HID"), ("OK6121", "HID"), ("GenericSC", "HID"),
                ("CherrySmartTerminalxx88", "Cherry"), ("D323Smartcard", "Fujitsu") })
            {
                Assert.Equal(vendor, played.Server.Get($"/api/readers/{type}/readerDiagnostic?readerId={played.Server.Id(type)}")
                    .GetProperty("VendorName").GetString());
                ChangeReadsBack(played.Server, type, $"{type}/readerSettings", new { OperatingMode = 1, ExchangeLevel = 4, VoltageSequenceView = new { } },
                    s => (s.GetProperty("OperatingMode").GetInt32(), s.GetProperty("ExchangeLevel").GetInt32()), (0, 2), (1, 4));
            }
            DefaultsBringBack(played.Server, "D323Smartcard", "D323Smartcard/readerSettings", s => s.GetProperty("ExchangeLevel").GetInt32(), 2);
        }

        // Contact readers with a contact slot to enable (Ok5X22 controllers, the 3121's among them),
        // the 5122 Dual told from the 5122 by its name and both from the contactless ones by the probe.
        [Fact]
        public void ContactModelsWithContactSlotRunTheirJobs()
        {
            using var played = new PlayedReaders(("OK5122", Slot5122), ("OK5122Dual", Slot5122Dual), ("OK5422", Slot5422), ("OK3121", Slot3x21));
            foreach (var type in new[] { "OK5122", "OK5122Dual", "OK5422" })
            {
                ChangeReadsBack(played.Server, type, $"{type}/readerSettings", new { OperatingMode = 1, IsContactSlotEnabled = false, VoltageSequenceView = new { } },
                    s => (s.GetProperty("OperatingMode").GetInt32(), s.GetProperty("IsContactSlotEnabled").GetBoolean()), (0, true), (1, false));
            }
            ChangeReadsBack(played.Server, "OK3121", "OK3121/readerSettings", new { OperatingMode = 1, VoltageSequenceView = new { } },
                s => s.GetProperty("OperatingMode").GetInt32(), 0, 1);
            DefaultsBringBack(played.Server, "OK5122Dual", "OK5122Dual/readerSettings", s => s.GetProperty("IsContactSlotEnabled").GetBoolean(), true);
        }

        // Contactless 5122 and 5422 (Ok5X22CL controllers): the reader settings and the card settings,
        // one changed in each technology family, read back; the factory defaults bring back the first.
        [Fact]
        public void ContactlessModelsRunTheirJobs()
        {
            using var played = new PlayedReaders(("OK5122CL", Slot5122), ("OK5122DualCL", Slot5122Dual), ("OK5422CL", Slot5422));
            Func<JsonElement, (bool, bool, bool)> cards = s => (s.GetProperty("IsiClass15693Enabled").GetBoolean(),
                s.GetProperty("IsIso14443BEnabled").GetBoolean(), s.GetProperty("Iso14443ARxBaudRates").GetProperty("Rate424").GetBoolean());
            foreach (var type in new[] { "OK5122CL", "OK5122DualCL", "OK5422CL" })
            {
                ChangeReadsBack(played.Server, type, $"{type}/readerSettings", new { SleepModePollingFrequency = 2, SleepModeCardDetectionEnable = false, EmdSupressionEnable = true },
                    s => (s.GetProperty("SleepModePollingFrequency").GetInt32(), s.GetProperty("EmdSupressionEnable").GetBoolean()), (5, false), (2, true));
                ChangeReadsBack(played.Server, type, $"{type}/cardSettings", new
                {
                    IsiClass15693Enabled = false, IsIso14443AEnabled = true, IsMifareEmulationEnabled = true, IsMifareKeyCacheEnabled = true,
                    Iso14443ARxBaudRates = new { Rate212 = true }, Iso14443ATxBaudRates = new { Rate212 = true },
                    IsIso14443BEnabled = false, Iso14443BRxBaudRates = new { }, Iso14443BTxBaudRates = new { }
                }, cards, (true, true, true), (false, false, false));
            }
            DefaultsBringBack(played.Server, "OK5122DualCL", "OK5122DualCL/cardSettings", cards, (true, true, true));
        }

        // The generic Aviator and Apollo readers (a reader of that platform no other model claims) run
        // the common Aviator jobs, each under its own model.
        [Fact]
        public void GenericModelsRunTheirJobs()
        {
            using var played = new PlayedReaders(("GenericAviator", Slot5127A), ("GenericApollo", Slot5122));
            foreach (var (type, platform) in new[] { ("GenericAviator", "AVIATOR"), ("GenericApollo", "APOLLO") })
            {
                Assert.Equal(platform, played.Server.Get($"/api/readers/{type}/readerDiagnostic?readerId={played.Server.Id(type)}")
                    .GetProperty("ProductPlatform").GetString());
            }
            DefaultsBringBack(played.Server, "GenericAviator", "GenericAviator/readerDiagnostic", s => s.GetProperty("ProductPlatform").GetString(), "AVIATOR");
        }

        // An Apollo reader that needs logging in first is listed as LoggableApollo: its login route
        // refuses a wrong password, and with its password gives the id under which the server lists it
        // again, now under its own model.
        [Fact]
        public void LoggableApolloLogsIn()
        {
            using var played = new PlayedReaders(("LoggableApollo", Slot5427));
            var server = played.Server;
            server.Post($"/api/readers/LoggableApollo/login?readerId={server.Id("LoggableApollo")}", new { Password = "wrong" },
                System.Net.HttpStatusCode.InternalServerError);
            var id = server.PostText($"/api/readers/LoggableApollo/login?readerId={server.Id("LoggableApollo")}", new { Password = "Tortenix1" });
            Assert.Equal("OK5427Gen2", server.Get("/api/readers/list").GetProperty("ReaderInfoViews").EnumerateArray()
                .Single(r => r.GetProperty("Id").GetString() == id).GetProperty("Type").GetString());
        }

        // An Aviator model's settings (`route/settings`) read their first values, and a change reads back.
        private static void ChangeReadsBack<T>(StandInReadersServer server, string type, string settings, object changed,
            Func<JsonElement, T> read, T first, T expected)
        {
            var path = $"/api/readers/{settings}?readerId={server.Id(type)}";
            Assert.Equal(first, read(server.Get(path)));
            server.Post(path, changed);
            Assert.Equal(expected, read(server.Get(path)));
        }

        // The factory defaults (the reader restarts) bring an Aviator model's first values back.
        private static void DefaultsBringBack<T>(StandInReadersServer server, string type, string settings, Func<JsonElement, T> read, T first)
        {
            var id = server.Id(type);
            server.Post($"/api/readers/{settings.Split('/')[0]}/restoreFactoryDefaults?readerId={id}", null);
            server.WaitForRestart(type, id);
            Assert.Equal(first, read(server.Get($"/api/readers/{settings}?readerId={server.Id(type)}")));
        }
    }
}
