using System.Collections.Concurrent;
using System.Diagnostics;
using QuaroFen.Tortenix.Workbench.Core;
using QuaroFen.Tortenix.Workbench.Core.DiagnosticLogs;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Interop;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.ResourceManager;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.SmartCardConnection;
using Xunit;

namespace Workbench.Tests.Core
{
    // Needs pcscd with vsmartcard-vpcd running and `vicc` able to start (see .ci/run). The virtual
    // reader is not one of the maker's readers, so the service reports it, and the card events on
    // it, through the log service instead of adding it to Readers. It runs apart from the other tests
    // that start this process's reader service.
    [Collection(nameof(Readers.StandInReaders))]
    public class ReadersServiceTests : ILogHandler
    {
        private const string Reader = "Virtual PCD 00 00";
        private readonly ConcurrentQueue<string> _log = new();

        [Fact]
        public void ReportsVirtualReaderAndCardInsertedAndRemoved()
        {
            Services.LogService.RegisterLogHandler(this);
            var readers = Services.ReadersService;
            readers.Start();
            try
            {
                WaitForLog($"New reader {Reader} recognized as Unknown");
                Assert.DoesNotContain(readers.Readers, r => r.Name == Reader);

                using var card = Process.Start("vicc", "-t iso7816");
                try
                {
                    WaitForLog($"Card presented on readerName={Reader}, ATR=0x3B");
                }
                finally
                {
                    card.Kill();
                }
                WaitForLog($"Card withdrawn on readerName={Reader}");
            }
            finally
            {
                readers.Stop();
                Services.LogService.UnregisterLogHandler(this);
            }
        }

        // libpcsclite's lengths are 64-bit here: the length it gives back fills the caller's
        // 32-bit slot and leaves what lies beside it as it was.
        [Fact]
        public void ListingReadersWritesOnlyTheLength()
        {
            var api = new PcScApiFactory();
            using var context = new SmartCardResourceManagerContextSafeHandle(api, new SmartCardConnectionFactory(api, new DefaultProtocolControlInformationProvider()));
            var lengths = new uint[] { 0, 0xFFFFFFFF };

            Assert.Equal(PcScError.ScardSSuccess, new PcScLite().ListReaders(context, null, ref lengths[0]));
            Assert.Equal((true, 0xFFFFFFFF), (lengths[0] > 0, lengths[1]));
        }

        private void WaitForLog(string start)
        {
            var watch = Stopwatch.StartNew();
            while (!_log.Any(line => line.StartsWith(start)))
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), $"No log line starting with '{start}'.");
                Thread.Sleep(100);
            }
        }

        void ILogHandler.HandleDebugMessage(LogMessage message) => _log.Enqueue(message.Content);
        void ILogHandler.HandleInfoMessage(LogMessage message) => _log.Enqueue(message.Content);
        void ILogHandler.HandleWarningMessage(LogMessage message) => _log.Enqueue(message.Content);
        void ILogHandler.HandleErrorMessage(LogMessage message) => _log.Enqueue(message.Content);
        void ILogHandler.HandleFatalMessage(LogMessage message) => _log.Enqueue(message.Content);
    }
}
