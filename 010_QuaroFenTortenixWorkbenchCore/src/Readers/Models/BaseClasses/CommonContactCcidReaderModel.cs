using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses
{
    /// <summary>
    /// Contact-slot layer. It fixes the physical interface to Contact and adds operating-mode and
    /// voltage-sequence settings.
    /// </summary>
    internal abstract class CommonContactCcidReaderModel : CommonCcidReaderModel, IContactSlotCommonConfigurationCapabilities
    {
        private readonly IContactSlotCommonConfigurationCapabilities _contactSlotCommonConfigurationCapabilities;

        /// <summary>
        /// This type always reports Contact, and subclasses inherit that.
        /// </summary>
        public override ReaderPhysicalInterface SupportedInterfaces
        {
            get { return ReaderPhysicalInterface.Contact; }
        }

        protected CommonContactCcidReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber)
            : base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
        {
            // The factory is already null-checked by the base constructor, which runs before this
            // line.
            _contactSlotCommonConfigurationCapabilities = capabilitiesFactory.CreateContactSlotConfigurationCapabilities(readerApi);
        }

        /// <summary>
        /// Gets and sets forward to the contact-slot helper, which holds no cached value here.
        /// </summary>
        public OperatingMode GetOperatingMode()
        {
            return _contactSlotCommonConfigurationCapabilities.GetOperatingMode();
        }

        public void SetOperatingMode(OperatingMode mode)
        {
            _contactSlotCommonConfigurationCapabilities.SetOperatingMode(mode);
        }

        public VoltageSequence GetVoltageSequence()
        {
            return _contactSlotCommonConfigurationCapabilities.GetVoltageSequence();
        }

        public void SetVoltageSequence(VoltageSequence sequence)
        {
            _contactSlotCommonConfigurationCapabilities.SetVoltageSequence(sequence);
        }
    }
}
