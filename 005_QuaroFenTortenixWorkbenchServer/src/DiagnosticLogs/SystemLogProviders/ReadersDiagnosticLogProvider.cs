namespace QuaroFen.Tortenix.Workbench.Server.DiagnosticLogs.SystemLogProviders
{
    using System;
    using System.Globalization;
    using System.Linq;
    using Core.Readers;
    using SystemLogWriters;

    /// <summary>
    /// Writes the readers the server currently lists, with their card state.
    /// </summary>
    internal class ReadersDiagnosticLogProvider : BaseSystemLogProvider
    {
        private readonly IReadersService _readersService;

        public ReadersDiagnosticLogProvider(IReadersService readersService)
        {
            _readersService = readersService ?? throw new ArgumentNullException(nameof(readersService));
        }

        public override string Name => "READERS DIAGNOSTIC";

        public override void Write(ISystemLogWriter systemLogWritter)
        {
            // The base part is written before the reader collection, so it comes first in the log.
            base.Write(systemLogWritter);
            // Readers is copied with ToList before projecting, so one snapshot is written even if
            // the list changes. "X4" gives at least four upper-case hex digits without a prefix.
            // For example, 255 becomes "00FF".
            systemLogWritter.WriteCollection(new SystemLogCollection
            {
                Name = "Connected readers",
                Elements = _readersService.Readers.ToList().Select(reader => new SystemLogElement
                {
                    Name = reader.Name,
                    Properties = new[]
                    {
                        new SystemLogNamedValue { Name = "Type", Value = reader.Type },
                        new SystemLogNamedValue { Name = "Serial number", Value = reader.SerialNumber },
                        new SystemLogNamedValue { Name = "Vendor ID", Value = reader.VendorId.ToString("X4", CultureInfo.InvariantCulture) },
                        new SystemLogNamedValue { Name = "Product ID", Value = reader.ProductId.ToString("X4", CultureInfo.InvariantCulture) },
                        new SystemLogNamedValue { Name = "Smart card available", Value = reader.IsSmartCardAvailable.ToString() },
                        new SystemLogNamedValue { Name = "ATR", Value = reader.Atr }
                    }
                }).ToList()
            });
        }
    }
}
