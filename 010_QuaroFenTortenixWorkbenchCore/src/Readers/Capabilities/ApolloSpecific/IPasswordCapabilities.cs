/*
 * Manages reader password protection. It changes the password, logs in with it, reads it back, and
 * checks and disables that readout. It also chooses which interfaces need the password and reads
 * or sets the timeout and minimum length.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;

namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities.ApolloSpecific
{
    public interface IPasswordCapabilities : IReaderCapabilities
    {
        void ChangePassword(string oldPassword, string newPassword);

        void Login(string password);

        string GetPassword();

        bool IsPasswordReadoutEnabled();

        void DisablePasswordReadout();

        void SetPasswordProtectedInterfaces(InterfaceLockSetting lockedInterfaces);

        InterfaceLockSetting GetPasswordProtectedInterfaces();

        ushort GetPasswordTimeout();

        void SetPasswordTimeout(ushort timeout);

        uint GetPasswordMinLength();

        void SetPasswordMinLength(uint minLength);
    }
}
