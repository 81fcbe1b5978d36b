/*
 * Holds the identity and details of one scanner on a managed host. The short constructor sets the
 * host, serial number and model and creates empty ParentScanner, ChildScanners and Properties
 * containers; the long constructor chains to it and then fills in the firmware and manufacturing
 * details. Key joins host, model and serial number into one string that serves as the scanner's
 * identity. ReadProperties merges the properties of a WMI instance into Properties.
 */
namespace VeltaVan
{
    using System;
    using System.Collections.Generic;
    using System.Management;
    using System.Net;

    /// <summary>A scanner attached to a managed host, with the details read from it.</summary>
    public class Scanner : IScanner
    {
        /// <summary>
        /// The event handlers use this constructor because their events carry only the serial
        /// number and part number. Attributes is not created here and stays null until assigned.
        /// </summary>
        public Scanner(IPAddress hostIpAddress, string serialNumber, string model)
        {
            HostIpAddress = hostIpAddress;
            SerialNumber = serialNumber;
            Model = model;
            ParentScanner = new Dictionary<string, string>();
            ChildScanners = new List<Dictionary<string, string>>();
            Properties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Chaining through this(...) means the three containers are created for this constructor
        /// as well.
        /// </summary>
        public Scanner(IPAddress hostIpAddress, string serialNumber, string model, string firmware, string manufactureDate,
                       string configName, string dateOfFirstElectronicProgramming, bool isRSM2)
            : this(hostIpAddress, serialNumber, model)
        {
            Firmware = firmware;
            ManufactureDate = manufactureDate;
            ConfigName = configName;
            DateOfFirstElectronicProgramming = dateOfFirstElectronicProgramming;
            IsRSM2 = isRSM2;
        }

        public string Key
        {
            get { return string.Format("{0}/{1}/{2}", HostIpAddress, Model, SerialNumber); }
        }

        public int Id { get; set; }

        /// <summary>
        /// Host, serial number and model have private setters and are set only in the constructor,
        /// so Key cannot change after construction.
        /// </summary>
        public IPAddress HostIpAddress { get; private set; }

        public string SerialNumber { get; private set; }

        public string Model { get; private set; }

        public string Firmware { get; set; }

        public string ManufactureDate { get; set; }

        public string ConfigName { get; set; }

        public string DateOfFirstElectronicProgramming { get; set; }

        public bool IsRSM2 { get; set; }

        public string DeviceClass { get; set; }

        public string ScannerType { get; set; }

        public int BluetoothState { get; set; }

        public int ParentScannerID { get; set; }

        public Dictionary<string, string> ParentScanner { get; private set; }

        public List<Dictionary<string, string>> ChildScanners { get; private set; }

        public Dictionary<string, string> Properties { get; set; }

        /// <summary>The attribute values read from the scanner, by attribute id.</summary>
        public Dictionary<string, string> Attributes { get; set; }

        /// <summary>The attribute identities the scanner reported, as the driver returned them.</summary>
        public string AttributeIdentities { get; set; }

        /// <summary>The attribute list that reads the scanner's configuration, built from its identities.</summary>
        public string ConfigQueryString { get; set; }

        /// <summary>Takes the properties of the scanner's WMI instance; properties without a value are left out.</summary>
        public void ReadProperties(PropertyDataCollection properties)
        {
            foreach (PropertyData property in properties)
            {
                if (property.Value != null)
                {
                    // The indexer overwrites a name that is already present instead of throwing,
                    // so repeated calls merge and later values win. A property whose Value is null
                    // is skipped, so any earlier value for that name is kept.
                    Properties[property.Name] = property.Value.ToString();
                }
            }
        }

        public override string ToString()
        {
            // Firmware and ScannerType are null unless set, and String.Format prints null as empty
            // text.
            return String.Format("Scanner = Id: {0}, Model: {1}, S/N: {2}, Host: {3}, Firmware: {4}, Type: {5}",
                                 Id, Model, SerialNumber, HostIpAddress, Firmware, ScannerType);
        }
    }
}
