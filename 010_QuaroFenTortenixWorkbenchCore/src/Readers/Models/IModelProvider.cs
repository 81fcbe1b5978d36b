/*
 * Declares the two steps of choosing a reader model: a check of whether this provider knows the
 * reader, and the building of its model.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    /// <summary>
    /// Decides whether it knows a reader and builds the model for it.
    /// </summary>
    internal interface IModelProvider
    {
        bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider);

        /// <summary>
        /// Builds the model using the given factories for the reader's command set and for its
        /// capabilities.
        /// </summary>
        BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory);
    }
}
