using System.IO;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager
{
    /// <summary>
    /// Updates the SE processor of a reader: optional loader, firmware and assemblies.
    /// </summary>
    internal interface ISEProcessorUpdateManager : IReaderUpdateManager
    {
        void UpdateSEProcessor(IReaderModel readerModel, ProtocolsState protocolsState, Stream firmwareSource, Stream assembliesSource, Stream bootloaderSource, CancellationToken cancellationToken, IActionProgress progressReporter);
    }
}
