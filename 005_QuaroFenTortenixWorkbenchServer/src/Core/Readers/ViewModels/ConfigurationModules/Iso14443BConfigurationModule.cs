/*
 * Presents the reader's ISO 14443 type B settings. The enable flag is cached in a nullable field
 * and written to the reader only when it changes. The baud rates go to the capability on every
 * access.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class Iso14443BConfigurationModule : BaseConfigurationModule, IIso14443BConfigurationModule
    {
        private bool? _isIso14443BEnabled;

        public bool? IsIso14443BEnabled
        {
            // A null answer is not cached, so reads repeat the query until the capability returns
            // a value.
            get => _isIso14443BEnabled ?? (_isIso14443BEnabled = GetIsIso14443BEnabled());
            set => SetIsIso14443BEnabled(value);
        }

        public Iso14443BaudRates Iso14443BRxTxBaudRates
        {
            get => ReaderModel.GetCapabilities<IIso14443BCardConfigurationCapabilities>().GetIso14443BRxTxBaudRates();
            set => ReaderModel.GetCapabilities<IIso14443BCardConfigurationCapabilities>().SetIso14443BRxTxBaudRates(value);
        }

        public Iso14443BConfigurationModule(IReaderModel readerModel)
            : base(readerModel)
        {
        }

        private bool? GetIsIso14443BEnabled()
        {
            return ReaderModel.GetCapabilities<IIso14443BCardConfigurationCapabilities>()?.GetIso14443BEnable();
        }

        private void SetIsIso14443BEnabled(bool? isEnabled)
        {
            if (!isEnabled.HasValue)
            {
                throw new ArgumentNullException(nameof(isEnabled));
            }

            // The comparison uses only the cached value and does not read the device. If nothing
            // was cached yet, null differs from the new value and the write goes ahead.
            if (_isIso14443BEnabled == isEnabled)
            {
                return;
            }

            var iso14443BCardConfigurationCapabilities = ReaderModel.GetCapabilities<IIso14443BCardConfigurationCapabilities>();
            if (iso14443BCardConfigurationCapabilities != null)
            {
                iso14443BCardConfigurationCapabilities.SetIso14443BEnable(isEnabled.Value);
                _isIso14443BEnabled = isEnabled;
            }
            else
            {
                // With no capability the write is dropped and the cache cleared, so the next get
                // asks the reader again.
                _isIso14443BEnabled = null;
            }
        }
    }
}
