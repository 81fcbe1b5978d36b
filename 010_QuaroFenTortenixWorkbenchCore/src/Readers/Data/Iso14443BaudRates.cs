/*
 * An ISO 14443 rate set where 106 is always supported in both directions. The other six flags come
 * from the constructor arguments or from the decoded byte, and then SetDefaults forces Rx106 and
 * Tx106 to true.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class Iso14443BaudRates : QuaroFen.Tortenix.Workbench.Core.Readers.Data.BaudRates
    {
        Iso14443BaudRates()
            : base()
        {
        }
        void SetDefaults()
        {
            Rx106 = true;
            Tx106 = true;
        }
        public Iso14443BaudRates(bool rx212, bool rx424, bool rx848, bool tx212, bool tx424, bool tx848) : this()
        {
            Rx212 = rx212;
            Rx424 = rx424;
            Rx848 = rx848;
            Tx212 = tx212;
            Tx424 = tx424;
            Tx848 = tx848;
            SetDefaults();
        }

        public static implicit operator Iso14443BaudRates(byte data)
        {
            Iso14443BaudRates bitValue = new Iso14443BaudRates();
            bitValue.ConvertFromByte(data);
            // This runs after decoding, so a byte whose 106 bits are clear still yields true for
            // both.
            bitValue.SetDefaults();
            return bitValue;
        }
    }
}
