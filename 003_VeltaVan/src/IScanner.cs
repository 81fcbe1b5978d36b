namespace VeltaVan
{
    using System.Collections.Generic;
    using System.Net;

    /// <summary>Represents a scanner attached to a managed host.</summary>
    public interface IScanner
    {
        /// <summary>Gets the identity of the scanner: its host, model and serial number.</summary>
        string Key { get; }

        /// <summary>Gets the CoreScanner id of a locally attached scanner.</summary>
        int Id { get; }

        IPAddress HostIpAddress { get; }

        string SerialNumber { get; }

        string Model { get; }

        string Firmware { get; }

        string ManufactureDate { get; }

        string ConfigName { get; }

        string DateOfFirstElectronicProgramming { get; }

        bool IsRSM2 { get; }

        string DeviceClass { get; }

        /// <summary>Gets the host mode the scanner reports, e.g. SNAPI or USBHIDKB.</summary>
        string ScannerType { get; }

        int BluetoothState { get; }

        int ParentScannerID { get; }

        Dictionary<string, string> ParentScanner { get; }

        List<Dictionary<string, string>> ChildScanners { get; }

        Dictionary<string, string> Properties { get; }
    }
}
