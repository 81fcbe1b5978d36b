/*
 * Builds a single ApolloSEProcessor model for the SAM slot of a 5427 or 5127 Apollo reader,
 * tagging it with the matching ReaderType value. Its IsApplicable mirrors
 * OK5x27ReaderModelProvider but requires IsSAMSlot to be true. For a matching Apollo name, exactly
 * one of the two providers applies, depending on the slot's ATR.
 */
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ModelService
{
    internal class SEProcessorSlotModelProvider : BaseOK5x27ReaderModelProvider
    {
        public override BaseReaderModel GetModel(string readerName, string serialNumber,
                                                 ICommunicationProvider communicationProvider,
                                                 IReaderApisFactory readerApiFactory,
                                                 IReaderCapabilitiesFactory capabilitiesFactory)
        {
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            var api = readerApiFactory.CreateApolloReaderApi(readerName, communicationProvider);

            // As in OK5x27ReaderModelProvider, 5427 is tested before 5127. A name holding both
            // becomes OK5427SE.
            if (readerName.Contains(OK5427Reader, System.StringComparison.OrdinalIgnoreCase))
            {
                // The ReaderType enum value is passed as a uint rather than as the enum.
                return new ApolloSEProcessor(api, capabilitiesFactory, (uint) ReaderType.OK5427SE, serialNumber);
            }

            if (readerName.Contains(OK5127Reader, System.StringComparison.OrdinalIgnoreCase))
            {
                return new ApolloSEProcessor(api, capabilitiesFactory, (uint) ReaderType.OK5127SE, serialNumber);
            }

            // Unreachable through IsApplicable, which already requires one of the two fragments.
            // It covers direct calls with another name.
            return new NotRecognizedQuaroFenReaderModel(api);
        }

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName,
                                          ICommunicationProvider communicationProvider)
        {
            // IsSAMSlot reads the ATR again here, so a slot checked by both providers is queried
            // twice.
            return base.IsApplicable(vendorName, readerPlatform, readerName, communicationProvider) &&
                   readerPlatform == ReaderPlatform.Apollo && IsSAMSlot(readerName, communicationProvider);
        }
    }
}
