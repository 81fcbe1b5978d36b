/*
 * Exposes Apollo password settings by turning each call into one get or set on a feature provider.
 * Every method asks the factory for a new provider bound to the stored reader API, so no provider
 * or value is cached between calls, and any checking or transfer of values is left to the
 * provider.
 */
#pragma warning disable 1591

using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific;
using QuaroFen.Tortenix.Workbench.Core.Readers.FeaturesProviders;
using QuaroFen.Tortenix.Workbench.Core.Readers.ReaderAPIs;

namespace WorkbenchCore.Readers.Capabilities.Implementations.ApolloSpecific
{
    /// <summary>
    /// For internal use only
    /// </summary>
    internal class PasswordCapabilities : IPasswordCapabilities
    {
        /// <summary>
        /// Neither argument is checked here; both are kept as given and reused by every method.
        /// </summary>
        public PasswordCapabilities(IReaderApi readerApi, IFeatureProvidersFactory featureProvidersFactory)
        {
            _readerApi = readerApi;
            _featureProvidersFactory = featureProvidersFactory;
        }

        public void ChangePassword(string oldPassword, string newPassword)
        {
            var changePasswordProvider = _featureProvidersFactory.CreateChangePasswordFeatureProvider(_readerApi);
            // Old and new passwords travel together as one tuple in a single SetFeature call, old
            // first.
            changePasswordProvider.SetFeature((oldPassword, newPassword));
        }

        public void Login(string password)
        {
            var loginFeature = _featureProvidersFactory.CreateLoginFeatureProvider(_readerApi);
            loginFeature.SetFeature(password);
        }
        public string GetPassword()
        {
            var getPasswordProvider = _featureProvidersFactory.CreateGetPasswordFeatureProvider(_readerApi);
            return getPasswordProvider.GetFeature();
        }
        public bool IsPasswordReadoutEnabled()
        {
            var passwordLockProvider = _featureProvidersFactory.CreatePasswordLockFeatureProvider(_readerApi);
            // The provider reports whether readout is locked, so the result is inverted: a lock
            // value of true means readout is disabled.
            return !passwordLockProvider.GetFeature();
        }

        public void DisablePasswordReadout()
        {
            var passwordLockProvider = _featureProvidersFactory.CreatePasswordLockFeatureProvider(_readerApi);
            // Setting the lock to true is the only change offered here; nothing in this class sets
            // it back to false.
            passwordLockProvider.SetFeature(true);
        }

        public void SetPasswordProtectedInterfaces(InterfaceLockSetting lockedInterfaces)
        {
            // The same provider kind serves both this setter and GetPasswordProtectedInterfaces,
            // so the two work on one setting.
            var protectedInterfacesProvider = _featureProvidersFactory.CreatePasswordProtectedInterfacesFeatureProvider(_readerApi);
            protectedInterfacesProvider.SetFeature(lockedInterfaces);
        }
        
        public InterfaceLockSetting GetPasswordProtectedInterfaces()
        {
            var protectedInterfacesProvider = _featureProvidersFactory.CreatePasswordProtectedInterfacesFeatureProvider(_readerApi);
            return protectedInterfacesProvider.GetFeature();
        }

        /// <summary>
        /// Timeout and minimum length are passed through unchanged; any range limits come from the
        /// provider, not this class.
        /// </summary>
        public ushort GetPasswordTimeout()
        {
            var passwordTimeoutProvider = _featureProvidersFactory.CreatePasswordTimeoutFeatureProvider(_readerApi);
            return passwordTimeoutProvider.GetFeature();
        }
        public void SetPasswordTimeout(ushort timeout)
        {
            var passwordTimeoutProvider = _featureProvidersFactory.CreatePasswordTimeoutFeatureProvider(_readerApi);
            passwordTimeoutProvider.SetFeature(timeout);
        }

        public uint GetPasswordMinLength()
        {
            var passwordMinLengthProvider = _featureProvidersFactory.CreatePasswordLengthFeatureProvider(_readerApi);
            return passwordMinLengthProvider.GetFeature();
        }
        public void SetPasswordMinLength(uint minLength)
        {
            var passwordMinLengthProvider = _featureProvidersFactory.CreatePasswordLengthFeatureProvider(_readerApi);
            passwordMinLengthProvider.SetFeature(minLength);
        }

        private IReaderApi _readerApi;
        private IFeatureProvidersFactory _featureProvidersFactory;
    }
}
#pragma warning restore 1591
