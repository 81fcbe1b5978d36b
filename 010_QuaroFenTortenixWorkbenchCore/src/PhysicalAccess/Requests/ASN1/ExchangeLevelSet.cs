/*
 * Wraps the ExchangeLevelSet payload as a boxed ASN.1 octet string. The coder reads it from Value
 * using the prepared metadata that the type shares.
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
    [ASN1BoxedType (Name = "ExchangeLevelSet" )]            
    public class ExchangeLevelSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte. The setter does not check, so null or
        /// longer arrays are stored unchanged.
        /// </summary>
        [ASN1OctetString(Name = "ExchangeLevelSet" )]
        [ASN1SizeConstraint (Max = 1L  )]
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public ExchangeLevelSet() {}        

        public ExchangeLevelSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Stores the bytes of the bit string; a null argument throws NullReferenceException.
        /// </summary>
        public ExchangeLevelSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        /// <summary>
        /// No defaults exist, so Value stays null until it is assigned.
        /// </summary>
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once from the coder factory singleton and shared by every instance.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ExchangeLevelSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
