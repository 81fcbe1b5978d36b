using System.IO;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager
{
    /// <summary>
    /// Sends a file of custom configuration commands to a reader.
    /// </summary>
    internal interface ICustomConfigurationUpdateManager : IReaderUpdateManager
    {
        void UpdateCustomConfiguration(IReaderModel readerModel, Stream source, CancellationToken cancellationToken, IActionProgress progressReporter);
    }
}
