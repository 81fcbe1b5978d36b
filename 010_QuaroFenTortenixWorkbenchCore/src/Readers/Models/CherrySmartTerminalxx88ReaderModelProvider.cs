/*
 * Recognises one named reader model. IsApplicable requires vendor Cherry, platform Aviator and the
 * name fragment below. GetModel wraps an Aviator reader API for that reader in a
 * CherrySmartTerminalxx88ReaderModel, together with the capabilities factory and the serial
 * number.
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
    class CherrySmartTerminalxx88ReaderModelProvider : BaseConcreteModelProvider
    {
        #region Private-members

        /// <summary>
        /// Compared as a case-insensitive substring, so a name such as "SMART TERMINAL XX88 0"
        /// matches.
        /// </summary>
        private const string SmartTerminalName = "Smart Terminal xx";

        #endregion

        #region Public-methods

        public override BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            // Runs before CreateAviatorReaderApi, so no reader API is built when an argument is
            // null.
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            return new CherrySmartTerminalxx88ReaderModel(readerApiFactory.CreateAviatorReaderApi(readerName, communicationProvider), capabilitiesFactory, serialNumber);
        }

        #endregion

        #region BaseConcreteModelProvider-Overrides

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider)
        {
            // Runs before the vendor and platform tests, so a null name throws even for readers of
            // other vendors.
            ArgumentIsNull(readerName, nameof(readerName));

            return vendorName == VendorName.Cherry && readerPlatform == ReaderPlatform.Aviator && readerName.Contains(SmartTerminalName, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
