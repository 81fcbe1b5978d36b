/*
 * Apollo reader view model with read-only identity, version, SAM and board details, plus
 * operations for the EEM interface, settings, reboot, PACS readout, passwords, interface locks and
 * factory reset.
 */
using QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.Apollo.Password;
using QuaroFen.Tortenix.Workbench.Core.Readers.Data;

namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface ICommonApolloReaderViewModel : IReaderViewModel
{
    string SerialNumber { get; }
    string FirmwareVersion { get; }
    string HardwareVersion { get; }
    string SAMVersion { get; }
    byte[] SAMAtr { get; }
    string SDRVersion { get; }
    BoardType? BoardType { get; }
    byte? NumberOfAntennas { get; }

    /// <summary>
    /// Nullable here, whereas IApolloKeyboardWedgeViewModel returns a plain bool for the same
    /// check.
    /// </summary>
    bool? IsEemInterfaceEnabled();
    void SwitchEemInterface(bool enabled);
    void ApplySettings(bool reboot = true);
    void RebootDevice();
    /// <summary>
    /// Try pattern: the bool reports success and the PACS string comes back through the out
    /// parameter.
    /// </summary>
    bool TryGetPacsData(out string pacs);
    void Login(string password);
    void ChangePassword(string oldPassword, string newPassword);
    string GetPassword();
    bool IsPasswordReadoutEnabled();
    void DisablePasswordReadout();
    void SetPasswordProtectedInterfaces(InterfaceLockSetting settings);
    InterfaceLockSetting GetPasswordProtectedInterfaces();
    void SetPasswordTimeout(ushort timeout);
    ushort GetPasswordTimeout();
    uint GetPasswordMinLength();
    void SetPasswordMinLength(uint length);
    void RestoreFactoryDefaults();
}
