/*
 * Exposes a reader's FeliCa settings as properties backed by its FeliCa configuration
 * capabilities. The enable flag is cached after the first successful read, and the setter writes
 * to the device only when the requested value differs from the cache. The baud-rate property goes
 * to the capabilities on every access.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class FelicaCardConfigurationModule : BaseConfigurationModule, IFelicaCardConfigurationModule
    {
        /// <summary>
        /// Null means either not yet read or no capabilities were available; in both cases the next
        /// get queries the reader again.
        /// </summary>
        private bool? _isFelicaEnabled;

        public FelicaCardConfigurationModule(IReaderModel readerModel) : base(readerModel)
        {
        }

        public bool? IsFelicaEnabled
        {
            get => _isFelicaEnabled ?? (_isFelicaEnabled = GetIsFelicaEnabled());
            set => SetIsFelicaEnabled(value);
        }

        public FelicaBaudRates FelicaRxTxBaudRates
        {
            get => ReaderModel.GetCapabilities<IFelicaCardConfigurationCapabilities>().GetFelicaRxTxBaudRates();
            set => ReaderModel.GetCapabilities<IFelicaCardConfigurationCapabilities>().SetFelicaRxTxBaudRates(value);
        }

        private bool? GetIsFelicaEnabled()
        {
            var capabilities = ReaderModel.GetCapabilities<IFelicaCardConfigurationCapabilities>();
            return capabilities?.GetFelicaEnable();
        }

        private void SetIsFelicaEnabled(bool? isEnabled)
        {
            if (isEnabled == null)
            {
                throw new ArgumentNullException(nameof(isEnabled));
            }

            // Skips the device write when the cache already holds this value; when the cache is
            // null, for example never read, null == true is false and the write goes ahead.
            if (_isFelicaEnabled == isEnabled)
            {
                return;
            }

            var capabilities = ReaderModel.GetCapabilities<IFelicaCardConfigurationCapabilities>();
            if (capabilities == null)
            {
                // Without capabilities nothing is written, and the cache is cleared so later reads
                // retry the lookup.
                _isFelicaEnabled = null;
            }
            else
            {
                capabilities.SetFelicaEnable(isEnabled.Value);
                _isFelicaEnabled = isEnabled;
            }
        }
    }
}
