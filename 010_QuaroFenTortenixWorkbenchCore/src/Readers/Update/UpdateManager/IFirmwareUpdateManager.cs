/*
 * Declares the firmware step of the reader updaters; whether a reader model is served is asked
 * through IsReaderModelSupported of the base interface.
 */
using System.IO;
using System.Threading;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManagers.Base;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Update.UpdateManager
{
    /// <summary>
    /// Loads a core or BLE firmware image into a reader.
    /// </summary>
    internal interface IFirmwareUpdateManager : IReaderUpdateManager
    {
        /// <summary>
        /// A call without an upgradeType argument loads the Firmware upgrade type; progress goes to
        /// progressReporter.
        /// </summary>
        void UpdateFirmware(IReaderModel readerModel, Stream source, CancellationToken cancellationToken, IActionProgress progressReporter,
            BaseApolloUpdateManager.UpgradeType upgradeType = BaseApolloUpdateManager.UpgradeType.Firmware);
    }
}
