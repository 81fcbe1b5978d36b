/*
 * Presents the reader's ISO 15693 enable flag as a cached nullable property. It is read lazily and
 * written through to the capability only when the new value differs from the cache.
 */
using System;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules.BaseClasses;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules
{
    public class Iso15693ConfigurationModule : BaseConfigurationModule, IIso15693ConfigurationModule
    {
        private bool? _isIso15693Enabled;

        public bool? IsIso15693Enabled
        {
            get => _isIso15693Enabled ?? (_isIso15693Enabled = GetIsIso15693Enabled());
            set => SetIsIso15693Enabled(value);
        }

        public Iso15693ConfigurationModule(IReaderModel readerModel)
            : base(readerModel)
        {
        }

        private bool? GetIsIso15693Enabled()
        {
            return ReaderModel.GetCapabilities<IIso15693CardConfigurationCapabilities>()?.GetIso15693Enable();
        }

        private void SetIsIso15693Enabled(bool? isEnabled)
        {
            // Null cannot be written: it raises ArgumentNullException before the reader is
            // touched.
            if (!isEnabled.HasValue)
            {
                throw new ArgumentNullException(nameof(isEnabled));
            }

            if (_isIso15693Enabled == isEnabled)
            {
                return;
            }

            var iso15693CardConfigurationCapabilities = ReaderModel.GetCapabilities<IIso15693CardConfigurationCapabilities>();
            if (iso15693CardConfigurationCapabilities != null)
            {
                iso15693CardConfigurationCapabilities.SetIso15693Enable(isEnabled.Value);
                _isIso15693Enabled = isEnabled;
            }
            else
            {
                // Clearing the cache when the capability is missing makes the getter query again,
                // instead of keeping a value the reader never took.
                _isIso15693Enabled = null;
            }
        }
    }
}
