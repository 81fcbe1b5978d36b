/*
 * A FeliCa rate set that supports only 212 and 424 in each direction. SetDefaults runs last in
 * both the public constructor and the byte conversion, so the 106 and 848 flags always end up
 * false.
 */
namespace QuaroFen.Tortenix.Workbench.Core.Readers.Data
{
    public class FelicaBaudRates : BaudRates
    {
        FelicaBaudRates()
          : base()
        {
        }
        void SetDefaults()
        {
            Rx106 = false;
            Rx848 = false;
            Tx106 = false;
            Tx848 = false;
        }
        public FelicaBaudRates(bool rxTx212, bool rxTx424) : this()
        {
            Rx212 = rxTx212;
            Rx424 = rxTx424;
            Tx212 = rxTx212;
            Tx424 = rxTx424;
            SetDefaults();
        }

        public static implicit operator FelicaBaudRates(byte data)
        {
            FelicaBaudRates bitValue = new FelicaBaudRates();
            bitValue.ConvertFromByte(data);
            // This runs after ConvertFromByte, so it overrides any 106 or 848 bits decoded from
            // the byte.
            bitValue.SetDefaults();
            return bitValue;
        }
    }
}
