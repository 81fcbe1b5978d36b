/*
 * Base for providers that recognise one specific reader model. Each subclass answers IsApplicable
 * from the vendor, platform and reader name, and builds its model in GetModel after calling
 * ValidateArguments. GetCardAttrib lets a subclass read a smart card attribute through the same
 * communication provider that the model will use.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.Api;
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Connectors.PcSc.CommunicationProvider;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.ModelService;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;
using static QuaroFen.Tortenix.Workbench.Core.Utilities.Guard.ThrowIf;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models
{
    abstract class BaseConcreteModelProvider: IConcreteModelProvider
    {
        #region IModelProvider implementations

        public abstract BaseReaderModel GetModel(string readerName, string serialNumber, ICommunicationProvider communicationProvider, IReaderApisFactory readerApiFactory, IReaderCapabilitiesFactory capabilitiesFactory);

        public abstract bool IsApplicable(VendorName vendorName, ReaderPlatform readerPlatform, string readerName, ICommunicationProvider communicationProvider);

        #endregion

        #region Protected-methods

        /// <summary>
        /// Checks readerName, communicationProvider, readerApisFactory and capabilitiesFactory in
        /// that order through the ArgumentIsNull guard. serialNumber is not checked, so subclasses
        /// pass it to the model as given.
        /// </summary>
        protected void ValidateArguments(string readerName, ICommunicationProvider communicationProvider, IReaderApisFactory readerApisFactory, IReaderCapabilitiesFactory capabilitiesFactory)
        {
            ArgumentIsNull(readerName, nameof(readerName));
            ArgumentIsNull(communicationProvider, nameof(communicationProvider));
            ArgumentIsNull(readerApisFactory, nameof(readerApisFactory));
            ArgumentIsNull(capabilitiesFactory, nameof(capabilitiesFactory));
        }

        protected byte[] GetCardAttrib(string readerName, ICommunicationProvider communicationProvider, SmartCardAttributeId attrId)
        {
            // Forwards readerName and attrId unchanged. Nothing checks communicationProvider
            // first, so a null one raises NullReferenceException here.
            return communicationProvider.GetAttrib(readerName, attrId);
        }

        #endregion
    }
}
