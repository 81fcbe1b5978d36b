// Stand-in for NGBluetoothHelper's BluetoothHelper (not in the repository): gives the address of this host's Bluetooth
// radio, which the pairing barcodes carry. The radio is a host service; here the address is read where the host exposes
// it (/sys/class/bluetooth/hci*/address). With no radio the address is empty and the callers show no pairing barcode.
using System;
using System.IO;
using System.Linq;

namespace NGBluetoothHelper
{
    public class BluetoothHelper
    {
        private const string RadioFolder = "/sys/class/bluetooth";

        /// <summary>
        /// The first radio's address as 12 upper-case hex digits without separators, or "" when
        /// the host has no radio.
        /// </summary>
        public string GetBluetoothAddress()
        {
            try
            {
                if (!Directory.Exists(RadioFolder))
                    return string.Empty;
                foreach (string radio in Directory.GetDirectories(RadioFolder, "hci*").OrderBy(d => d, StringComparer.Ordinal))
                {
                    string file = Path.Combine(radio, "address");
                    if (!File.Exists(file))
                        continue;
                    string address = File.ReadAllText(file).Trim().Replace(":", string.Empty).ToUpperInvariant();
                    if (address.Length == 12 && address != "000000000000")
                        return address;
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return string.Empty;
        }
    }
}
