using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager
{
    /// <summary>
    /// An updater that serves the reader models it reports as supported.
    /// </summary>
    internal interface IReaderUpdateManager
    {
        bool IsReaderModelSupported(IReaderModel readerModel);
    }
}
