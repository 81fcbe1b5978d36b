/*
 * Builds the model for the main slot of Apollo-platform readers whose names contain "5427" or
 * "5127". It first reads the board type from diagnostic capabilities and asks for a BLE version.
 * Then the name chooses the family and the board type chooses the model class. For 5427 Gen2
 * boards, BLE support also picks between two classes. A name and board combination with no match
 * gives NotRecognizedQuaroFenReaderModel.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Utilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.Apollo;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Exceptions;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.ModelService
{
    internal class OK5x27ReaderModelProvider : BaseOK5x27ReaderModelProvider
    {
        public override BaseReaderModel GetModel(string readerName, string serialNumber,
                                                 ICommunicationProvider communicationProvider,
                                                 IReaderApisFactory readerApiFactory,
                                                 IReaderCapabilitiesFactory capabilitiesFactory)
        {
            ValidateArguments(readerName, communicationProvider, readerApiFactory, capabilitiesFactory);
            // The board type and BLE version are both read from the reader before the name is
            // checked, so every call makes these requests.
            var api = readerApiFactory.CreateApolloReaderApi(readerName, communicationProvider);

            var boardType = capabilitiesFactory.CreateApolloDiagnosticCapabilities(api).GetBoardType();

            var bleSupportCapabilities = capabilitiesFactory.CreateBleSupportReaderCapabilities(api);
            // HasBleSupport is used only in the OK5427Gen2 branch, but the query is sent for every
            // reader.
            var hasBleSupport = HasBleSupport(bleSupportCapabilities);

            // The 5427 test comes first, so a name containing both fragments never reaches the
            // 5127 branch.
            if (readerName.Contains(OK5427Reader, StringComparison.OrdinalIgnoreCase))
            {
                if (boardType == BoardType.OX5427CK)
                {
                    return new Ok5427Gen1ApolloReaderModel(api, capabilitiesFactory, serialNumber);
                }

                if (boardType == BoardType.OK5427Gen2)
                {
                    if (hasBleSupport)
                    {
                        return new Ok5427Gen2ApolloBleReaderModel(api, capabilitiesFactory, serialNumber);
                    }

                    return new Ok5427Gen2ApolloReaderModel(api, capabilitiesFactory, serialNumber);
                }
            }
            else if (readerName.Contains(OK5127Reader, StringComparison.OrdinalIgnoreCase))
            {
                if (boardType == BoardType.OK5127CK)
                {
                    return new Ok5127Gen1ApolloReaderModel(api, capabilitiesFactory, serialNumber);
                }

                // Two board types map to the same Mini model. The same holds for the Core model
                // below.
                if (boardType == BoardType.OK5127MiniUART || boardType == BoardType.OK5127Mini)
                {
                    return new OK5127Gen2MiniReaderModel(api, capabilitiesFactory, serialNumber);
                }

                if (boardType == BoardType.OK5127Core || boardType == BoardType.OK5127CoreUART)
                {
                    return new OK5127CoreReaderModel(api, capabilitiesFactory, serialNumber);
                }

                if (boardType == BoardType.OK5127IPCModularMini)
                {
                    return  new OK5127IPCModularMiniReaderModel(api, capabilitiesFactory, serialNumber);
                }
            }

            // Reached when the name matches a family but the board type has no branch, for example
            // a 5427 name with a 5127 board type.
            return new NotRecognizedQuaroFenReaderModel(api);
        }

        public override bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName,
                                          ICommunicationProvider communicationProvider)
        {
            // The checks run in order: name first, then platform, then the ATR. Because && stops
            // at the first false, the ATR is read only for Apollo readers with a matching name.
            // The negated IsSAMSlot sends SAM-slot readers to SEProcessorSlotModelProvider
            // instead.
            return base.IsApplicable(vendorName, readerPlatform, readerName, communicationProvider) &&
                   readerPlatform == ReaderPlatform.Apollo && !IsSAMSlot(readerName, communicationProvider);
        }

        private bool HasBleSupport(IBleCapabilities bleSupportCapabilities)
        {
            try
            {
                var result = bleSupportCapabilities.GetBleVersion();
                // A null, empty or whitespace-only version means no BLE.
                return !string.IsNullOrWhiteSpace(result);
            }
            catch (MibAccessException)
            {
                return false;
            }
        }
    }
}
