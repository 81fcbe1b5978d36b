using System.IO;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update
{
    /// <summary>
    /// Provides service for reader update actions; each call prepares an action that runs once
    /// started.
    /// </summary>
    public interface IReaderUpdateService
    {
        /// <summary>
        /// uniqueId identifies the reader. The stream feeds an action that runs later, so it must
        /// stay readable until that action has run.
        /// </summary>
        IActionProgressController CreateUpdateFirmwareAction(string uniqueId, Stream source);
        IActionProgressController CreateUpdateBleFirmwareAction(string uniqueId, Stream source);
        IActionProgressController CreateUpdateSeProcessorAction(string uniqueId, Stream firmwareSource, Stream assembliesSource);
        /// <summary>
        /// The three streams are separate inputs, in this order: firmware, assemblies, then
        /// bootloader.
        /// </summary>
        IActionProgressController CreateUpdateSeProcessorWithBootloaderAction(string uniqueId, Stream firmwareSource, Stream assembliesSource, Stream bootloaderSource);
        IActionProgressController CreateUpdateCustomConfigurationAction(string uniqueId, Stream source);
        IActionProgressController CreateUpdateConfigurationAction(string uniqueId, Stream source);
    }
}
