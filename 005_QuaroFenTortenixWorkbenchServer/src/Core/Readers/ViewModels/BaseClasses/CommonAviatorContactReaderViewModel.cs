/*
 * Exposes two contact-slot settings of an Aviator reader, operating mode and voltage sequence, as
 * read/write properties. Every get and set goes to the contact-slot configuration capability, with
 * no caching.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class CommonAviatorContactReaderViewModel : CommonAviatorReaderViewModel, ICommonAviatorContactReaderViewModel
    {
        /// <summary>
        /// Each get queries the reader anew, so a read right after a set shows what the reader
        /// reports, not a stored copy.
        /// </summary>
        public OperatingMode OperatingMode
        {
            get
            {
                return ReaderModel.GetCapabilities<IContactSlotCommonConfigurationCapabilities>().GetOperatingMode();
            }

            set
            {
                ReaderModel.GetCapabilities<IContactSlotCommonConfigurationCapabilities>().SetOperatingMode(value);
            }
        }

        public VoltageSequence VoltageSequence
        {
            get
            {
                return ReaderModel.GetCapabilities<IContactSlotCommonConfigurationCapabilities>().GetVoltageSequence();
            }

            set
            {
                ReaderModel.GetCapabilities<IContactSlotCommonConfigurationCapabilities>().SetVoltageSequence(value);
            }
        }

        protected CommonAviatorContactReaderViewModel(IReaderModel readerModel)
            : base(readerModel)
        {
        }
    }
}
