/*
 * Reports the reader's identity strings, serial number, and numeric vendor and product IDs. Its
 * factory method takes readerVid and readerPid alongside the reader API.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Capabilities
{
    public interface ICommonDiagnosticReaderCapabilities : IReaderCapabilities
    {
        string GetVendorName();

        string GetProductName();

        string GetProductPlatform();

        string GetFirmwareLabel();

        string GetFirmwareVersion();

        string GetHardwareVersion();

        uint GetProductId();
        uint GetVendorId();

        string GetSerialNumber();
    }
}
