/*
 * View model for a contactless reader that exposes iClass, ISO 14443A and ISO 14443B settings by
 * forwarding each property to a configuration module. The constructor asks the factory for three
 * modules, each built for the same reader model, and keeps them for the object's lifetime. No
 * value is read or cached here, so every get and set goes straight to a module. A and B each have
 * one rate set for both directions, unlike the separate receive and transmit sets on the card
 * settings view.
 */
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;
using QuaroFen.Tortenix.Workbench.Core.Readers.Models;
using QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.ConfigurationModules;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels.BaseClasses
{
    public abstract class Ok5X22CLReaderViewModel : CommonAviatorContactlessReaderViewModel,
          IOk5X22CLReaderViewModel, IiClassCardConfigurationModule, IIso14443AConfigurationModule, IIso14443BConfigurationModule
    {
        /// <summary>
        /// Assigned only in the constructor, so all forwarding goes to the modules created there.
        /// </summary>
        private readonly IiClassCardConfigurationModule _iClassCardConfigurationModule;
        private readonly IIso14443AConfigurationModule _iso14443AConfigurationModule;
        private readonly IIso14443BConfigurationModule _iso14443BConfigurationModule;

        /// <summary>
        /// The base constructor runs first with the same reader model; the factory is used only
        /// here and is not kept afterwards.
        /// </summary>
        protected Ok5X22CLReaderViewModel(IReaderModel readerModel,
			IConfigurationModulesFactory configurationModulesFactory)
            : base(readerModel)
        {
			_iClassCardConfigurationModule = configurationModulesFactory.CreateIClassCardConfigurationModule(readerModel);
			_iso14443AConfigurationModule = configurationModulesFactory.CreateIso14443AConfigurationModule(readerModel);
			_iso14443BConfigurationModule = configurationModulesFactory.CreateIso14443BConfigurationModule(readerModel);
		}

		#region IiClassCardConfigurationModule implementation

		public bool? IsiClass15693Enabled { 
			get => _iClassCardConfigurationModule.IsiClass15693Enabled;
			set => _iClassCardConfigurationModule.IsiClass15693Enabled = value; 
		}

		#endregion

		#region IIso14443AConfigurationModule implementation

		public bool? IsIso14443AEnabled { 
			get => _iso14443AConfigurationModule.IsIso14443AEnabled;
			set => _iso14443AConfigurationModule.IsIso14443AEnabled = value; 
		}

		public bool IsMifareEmulationEnabled { 
			get => _iso14443AConfigurationModule.IsMifareEmulationEnabled;
			set => _iso14443AConfigurationModule.IsMifareEmulationEnabled = value; 
		}

		public bool IsMifareKeyCacheEnabled { 
			get => _iso14443AConfigurationModule.IsMifareKeyCacheEnabled;
			set => _iso14443AConfigurationModule.IsMifareKeyCacheEnabled = value; 
		}

		public Iso14443BaudRates Iso14443ARxTxBaudRates { 
			get => _iso14443AConfigurationModule.Iso14443ARxTxBaudRates;
			set => _iso14443AConfigurationModule.Iso14443ARxTxBaudRates = value; 
		}

		#endregion

		#region IIso14443BConfigurationModule implementation

		public bool? IsIso14443BEnabled { 
			get => _iso14443BConfigurationModule.IsIso14443BEnabled; 
			set => _iso14443BConfigurationModule.IsIso14443BEnabled = value; 
		}

		public Iso14443BaudRates Iso14443BRxTxBaudRates { 
			get => _iso14443BConfigurationModule.Iso14443BRxTxBaudRates; 
			set => _iso14443BConfigurationModule.Iso14443BRxTxBaudRates = value; 
		}

		#endregion

	}
}
