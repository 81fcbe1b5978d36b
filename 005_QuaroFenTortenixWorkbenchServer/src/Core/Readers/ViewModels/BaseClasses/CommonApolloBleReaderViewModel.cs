/*
 * Adds a lazily read BLE version to the Apollo reader view model, fetched through the reader's BLE
 * capability.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class CommonApolloBleReaderViewModel : CommonApolloReaderViewModel, ICommonApolloBleReaderVewModel
    {
        private string _bleVersion;

        /// <summary>
        /// A null result is not cached, so the capability is queried again on the next read.
        /// </summary>
        public string BLEVersion => _bleVersion ?? (_bleVersion = GetBLEVersion());

        protected CommonApolloBleReaderViewModel(IReaderModel readerModel)
            : base(readerModel)
        {
        }

        private string GetBLEVersion()
        {
            return ReaderModel.GetCapabilities<IBleCapabilities>()?.GetBleVersion();
        }
    }
}
