/*
 * Base for providers that match a whole reader family by platform and vendor instead of one named
 * model. Subclasses implement IsApplicable and GetModel as the concrete base does. They can use
 * the static helpers to test the vendor or the reader name, and ValidateArguments to guard
 * GetModel before any reader API is created.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ModelService;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    abstract class BaseGenericModelProvider : IGenericModelProvider
    {
        #region IModelProvider implementations

        public abstract BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory);

        public abstract bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider);

        #endregion

        #region Protected-methods

        /// <summary>
        /// Only the TORTENIX vendor counts here; HID is not accepted by this check.
        /// </summary>
        protected static bool IsXchipReader(VendorName vendorName)
        {
            return vendorName == VendorName.TORTENIX;
        }

        /// <summary>
        /// Case-insensitive substring match, so any name containing one of these words matches, for
        /// example "HID Tortenix 5422"; a null name throws.
        /// </summary>
        protected static bool IsQuaroFenReader(string readerName)
        {
            // The words are tried in turn and the first hit returns true, so "CardMan 3121"
            // matches on the second test without reaching the third. An empty name matches none of
            // them and gives false.
            return readerName.Contains("TORTENIX", StringComparison.OrdinalIgnoreCase)
                || readerName.Contains("CARDMAN", StringComparison.OrdinalIgnoreCase)
                || readerName.Contains("HID", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses the same guard order as the concrete base: readerName, communicationProvider, then
        /// both factories. serialNumber is left unchecked.
        /// </summary>
        protected void ValidateArguments(string readerName, ICommunicationProvider communicationProvider, IReaderApisFactory readerApisFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            ArgumentIsNull(readerName, nameof(readerName));
            ArgumentIsNull(communicationProvider, nameof(communicationProvider));
            ArgumentIsNull(readerApisFactory, nameof(readerApisFactory));
            ArgumentIsNull(capabilitiesFactory, nameof(capabilitiesFactory));
        }

        #endregion
    }
}
