/*
 * Reader view model adding vendor and product IDs, current card state (presence, protocol, ATR,
 * card ID) and Connect/Disconnect.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Core.Readers.ViewModels;

public interface IReaderViewModel: IDeviceViewModel
{
    uint VendorId { get; }
    uint ProductId { get; }
    bool IsSmartCardAvailable { get; }
    string IccProtocolType { get; }
    string Atr { get; }
    string CardId { get; }             
    void Connect();
    void Disconnect();
}
