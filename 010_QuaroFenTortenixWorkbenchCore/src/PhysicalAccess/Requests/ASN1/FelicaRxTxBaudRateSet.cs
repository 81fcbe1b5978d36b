/*
 * Holds the FelicaRxTxBaudRateSet payload as a boxed ASN.1 octet string. The coder reads it from
 * Value through the prepared metadata that the type shares. The bytes are stored as given, without
 * checks.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.coders.der;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{    
    [ASN1PreparedElement]
    [ASN1BoxedType (Name = "FelicaRxTxBaudRateSet" )]            
    public class FelicaRxTxBaudRateSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte for the coder. The setter does not enforce
        /// it, so an empty array, a longer one or null is stored unchanged.
        /// </summary>
        [ASN1OctetString(Name = "FelicaRxTxBaudRateSet" )]
        [ASN1SizeConstraint (Max = 1L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public FelicaRxTxBaudRateSet() {}        

        public FelicaRxTxBaudRateSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Uses the bytes of the bit string; passing null throws NullReferenceException.
        /// </summary>
        public FelicaRxTxBaudRateSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once per type and shared across all instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(FelicaRxTxBaudRateSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
