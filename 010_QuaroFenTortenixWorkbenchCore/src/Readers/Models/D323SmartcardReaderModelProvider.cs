/*
 * Follows the same pattern as the Cherry provider for a different model. IsApplicable accepts
 * VendorName.Fujitsu on the Aviator platform when the name contains "D323". GetModel returns a
 * D323SmartcardReaderModel built over an Aviator reader API.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Aviator;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    class D323SmartcardReaderModelProvider : BaseConcreteModelProvider
    {
        #region Private-members

        /// <summary>
        /// Matched case-insensitively anywhere in the name, so "usb d323 reader 0" qualifies, and
        /// so does any longer name that contains these four characters.
        /// </summary>
        private const string D323Name = "D323";

        #endregion

        #region Public-methods

        public override BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            return new D323SmartcardReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider), capabilitiesFactory, serialNumber);
        }

        #endregion

        #region BaseConcreteModelProvider-Overrides

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider)
        {
            ArgumentIsNull(readerName, nameof(readerName));

            // communicationProvider is not consulted; the decision rests only on the three values.
            // The name test runs last because && stops at the first false.
            return vendorName == VendorName.Fujitsu && readerPlatform == ReaderPlatform.Aviator && readerName.Contains(D323Name, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
