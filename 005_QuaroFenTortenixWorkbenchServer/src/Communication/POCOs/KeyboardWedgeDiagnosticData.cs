/*
 * Plain carrier for a keyboard-wedge device's vendor, product and serial identification strings.
 */
namespace QuaroFen.Tortenix.Workbench.Server.Communication.POCOs
{
    public class KeyboardWedgeDiagnosticData
    {
        public string VendorId { get; set; }

        public string ProductId { get; set; }

        public string SerialNumber { get; set; }

        public string VendorName { get; set; }

        public string ProductName { get; set; }
    }
}
