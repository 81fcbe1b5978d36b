using System.IO;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager
{
    /// <summary>
    /// Loads a configuration image into a reader.
    /// </summary>
    internal interface IConfigurationUpdateManager : IReaderUpdateManager
    {
        void UpgradeConfiguration(IReaderModel readerModel, Stream source, CancellationToken cancellationToken, IActionProgress progressReporter);
    }
}
