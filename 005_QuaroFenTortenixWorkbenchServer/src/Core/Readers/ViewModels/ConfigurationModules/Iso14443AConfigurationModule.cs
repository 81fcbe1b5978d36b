/*
 * Exposes a reader's ISO 14443A settings through its ISO 14443A card configuration capabilities:
 * the enable flag, the MIFARE preferred and key cache switches, and the receive/transmit baud
 * rates. Only the enable flag is cached and null-checked; the other three properties call the
 * capabilities on every get and set.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class Iso14443AConfigurationModule : BaseConfigurationModule, IIso14443AConfigurationModule
    {
        /// <summary>
        /// Holds the last known enable state; null means unknown and forces a fresh read.
        /// </summary>
        private bool? _isIso14443AEnabled;

        public Iso14443AConfigurationModule(IReaderModel readerModel) : base(readerModel)
        {
        }

        public bool? IsIso14443AEnabled
        {
            get => _isIso14443AEnabled ?? (_isIso14443AEnabled = GetIsIso14443AEnabled());
            set => SetIsIso14443AEnabled(value);
        }

        public bool IsMifareEmulationEnabled
        {
            // Reads and writes the capabilities' MIFARE preferred setting directly, with nothing
            // cached.
            get => ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>().GetMifarePreferred();
            set => ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>().SetMifarePreferred(value);
        }

        public bool IsMifareKeyCacheEnabled
        {
            get => ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>().GetMifareKeyCache();
            set => ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>().SetMifareKeyCache(value);
        }

        public Iso14443BaudRates Iso14443ARxTxBaudRates
        {
            get => ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>().GetIso14443ARxTxBaudRates();
            set => ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>().SetIso14443ARxTxBaudRates(value);
        }

        private bool? GetIsIso14443AEnabled()
        {
            var capabilities = ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>();
            return capabilities?.GetIso14443AEnable();
        }

        private void SetIsIso14443AEnabled(bool? isEnabled)
        {
            if (isEnabled == null)
            {
                throw new ArgumentNullException(nameof(isEnabled));
            }

            // Example: after a get returned false, setting false returns here with no device
            // write, while setting true falls through to the write.
            if (_isIso14443AEnabled == isEnabled)
            {
                return;
            }

            var capabilities = ReaderModel.GetCapabilities<IIso14443ACardConfigurationCapabilities>();
            if (capabilities == null)
            {
                _isIso14443AEnabled = null;
            }
            else
            {
                // The cache is updated only after the capability call returns, so if that call
                // throws, the old value stays cached.
                capabilities.SetIso14443AEnable(isEnabled.Value);
                _isIso14443AEnabled = isEnabled;
            }
        }
    }
}
