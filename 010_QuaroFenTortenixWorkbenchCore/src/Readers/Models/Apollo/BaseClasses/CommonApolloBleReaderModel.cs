/*
 * Adds BLE support to the common Apollo reader base. It creates one BLE capability object from the
 * factory and forwards the version, read-enable and set-enable calls to it. The base constructor
 * runs first with the same reader API, factory, vid, pid and serial number, so the BLE object is
 * created only after all base setup is done.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo.BaseClasses
{
    internal abstract class CommonApolloBleReaderModel : CommonApolloReaderModel, IBleCapabilities, IReaderCapabilities
    {
        private readonly IBleCapabilities _bleCapabilities;

        #region constructor

        protected CommonApolloBleReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory,
            uint vid, uint pid, string serialNumber) : base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
        {
            // Derived models get BLE only through this field. The factory method is the same one
            // ApolloSEProcessor calls for its own BLE object.
            _bleCapabilities = capabilitiesFactory.CreateBleSupportReaderCapabilities(readerApi);
        }

        #endregion
        #region IBleCommandBasicSupport

        public string GetBleVersion()
        {
            return _bleCapabilities.GetBleVersion();
        }

        public bool GetBleEnable()
        {
            return _bleCapabilities.GetBleEnable();
        }

        public void SetBleEnable(bool value)
        {
            _bleCapabilities.SetBleEnable(value);
        }

        #endregion
    }
}
