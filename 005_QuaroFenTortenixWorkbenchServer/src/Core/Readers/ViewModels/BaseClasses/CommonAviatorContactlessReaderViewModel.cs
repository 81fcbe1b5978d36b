/*
 * Exposes three contactless-slot settings of an Aviator reader as read/write properties:
 * sleep-mode card detection, EMD suppression and sleep-mode polling frequency. Every get and set
 * goes straight to the contactless-slot configuration capability with nothing cached, so each
 * access is a call to the reader.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class CommonAviatorContactlessReaderViewModel : CommonAviatorReaderViewModel, ICommonAviatorContactlessReaderViewModel
    {
        /// <summary>
        /// The capability is looked up again on every access with no null check, so the property
        /// works only while the reader model supplies it.
        /// </summary>
        public bool IsSleepModeCardDetectionEnable
        {
            get
            {
                return ReaderModel.GetCapabilities<IContactlessSlotCommonConfigurationCapabilities>().GetSleepModeCardDetectionEnable();
            }

            set
            {
                ReaderModel.GetCapabilities<IContactlessSlotCommonConfigurationCapabilities>().SetSleepModeCardDetectionEnable(value);
            }
        }

        public bool IsEmdSupressionEnable
        {
            get
            {
                return ReaderModel.GetCapabilities<IContactlessSlotCommonConfigurationCapabilities>().GetEmdSupressionEnable();
            }

            set
            {
                ReaderModel.GetCapabilities<IContactlessSlotCommonConfigurationCapabilities>().SetEmdSupressionEnable(value);
            }
        }

        public PollingFrequency SleepModePollingFrequency
        {
            get
            {
                return ReaderModel.GetCapabilities<IContactlessSlotCommonConfigurationCapabilities>().GetSleepModePollingFrequency();
            }

            set
            {
                ReaderModel.GetCapabilities<IContactlessSlotCommonConfigurationCapabilities>().SetSleepModePollingFrequency(value);
            }
        }

        protected CommonAviatorContactlessReaderViewModel(IReaderModel readerModel)
            : base(readerModel)
        {
        }
    }
}
