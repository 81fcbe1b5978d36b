using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Models.BaseClasses
{
    /// <summary>
    /// Contactless-slot layer. It fixes the physical interface to Contactless and adds sleep-mode
    /// polling, card-detection and EMD settings.
    /// </summary>
    internal abstract class CommonContactlessCcidReaderModel : CommonCcidReaderModel, IContactlessSlotCommonConfigurationCapabilities
    {
        private readonly IContactlessSlotCommonConfigurationCapabilities _contactlessSlotCommonConfigurationCapabilities;

        /// <summary>
        /// This type always reports Contactless, and subclasses inherit that.
        /// </summary>
        public override ReaderPhysicalInterface SupportedInterfaces
        {
            get { return ReaderPhysicalInterface.Contactless; }
        }

        protected CommonContactlessCcidReaderModel(IReaderApi readerApi, IReaderCapabilitiesFactory capabilitiesFactory, uint vid, uint pid, string serialNumber)
            : base(readerApi, capabilitiesFactory, vid, pid, serialNumber)
        {
            // The factory is already null-checked by the base constructor, which runs before this
            // line.
            _contactlessSlotCommonConfigurationCapabilities = capabilitiesFactory.CreateContactlessCommonCapabilities(readerApi);
        }

        /// <summary>
        /// Every getter and setter below forwards straight to the contactless helper. Nothing is
        /// cached, so each call reaches the helper.
        /// </summary>
        public PollingFrequency GetSleepModePollingFrequency()
        {
            return _contactlessSlotCommonConfigurationCapabilities.GetSleepModePollingFrequency();
        }

        public void SetSleepModePollingFrequency(PollingFrequency value)
        {
            _contactlessSlotCommonConfigurationCapabilities.SetSleepModePollingFrequency(value);
        }

        public bool GetSleepModeCardDetectionEnable()
        {
            return _contactlessSlotCommonConfigurationCapabilities.GetSleepModeCardDetectionEnable();
        }

        public void SetSleepModeCardDetectionEnable(bool value)
        {
            _contactlessSlotCommonConfigurationCapabilities.SetSleepModeCardDetectionEnable(value);
        }

        public bool GetEmdSupressionEnable()
        {
            return _contactlessSlotCommonConfigurationCapabilities.GetEmdSupressionEnable();
        }

        public void SetEmdSupressionEnable(bool value)
        {
            _contactlessSlotCommonConfigurationCapabilities.SetEmdSupressionEnable(value);
        }
    }
}
