/*
 * Exposes a reader's iCLASS 15693 enable flag through its iClass card configuration capabilities.
 * The getter caches the first non-null result; the setter rejects null, skips the write when the
 * cache already matches, and otherwise writes through and updates the cache.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class IClassCardConfigurationModule : BaseConfigurationModule, IiClassCardConfigurationModule
    {
        private bool? _isiClass15693Enabled;

        public IClassCardConfigurationModule(IReaderModel readerModel) : base(readerModel)
        {
        }

        public bool? IsiClass15693Enabled
        {
            // A null result, which happens when there are no capabilities, is not kept as an
            // answer, so each get retries until capabilities appear.
            get => _isiClass15693Enabled ?? (_isiClass15693Enabled = GetIsiClass15693Enabled());
            set => SetIsiClass15693Enabled(value);
        }

        private bool? GetIsiClass15693Enabled()
        {
            var capabilities = ReaderModel.GetCapabilities<IiClassCardConfigurationCapabilities>();
            return capabilities?.GetiCLASS15693Enable();
        }

        private void SetIsiClass15693Enabled(bool? isEnabled)
        {
            // Null is refused because the capability setter takes a plain bool.
            if (isEnabled == null)
            {
                throw new ArgumentNullException(nameof(isEnabled));
            }

            if (_isiClass15693Enabled == isEnabled)
            {
                return;
            }

            var capabilities = ReaderModel.GetCapabilities<IiClassCardConfigurationCapabilities>();
            if (capabilities == null)
            {
                // With no capabilities nothing is sent, and the cache is reset to null.
                _isiClass15693Enabled = null;
            }
            else
            {
                capabilities.SetiCLASS15693Enable(isEnabled.Value);
                _isiClass15693Enabled = isEnabled;
            }
        }
    }
}
