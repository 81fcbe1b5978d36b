/*
 * Wraps the ICLASS15693TimeoutSet payload as a boxed ASN.1 octet string. The coder reads it from
 * Value using the prepared metadata that the type shares. The constructors store bytes without
 * validating them.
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
    [ASN1BoxedType (Name = "ICLASS15693TimeoutSet" )]            
    public class ICLASS15693TimeoutSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most four bytes. The setter does not enforce it, so null
        /// or longer arrays are stored unchanged.
        /// </summary>
        [ASN1OctetString(Name = "ICLASS15693TimeoutSet" )]
        [ASN1SizeConstraint (Max = 4L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public ICLASS15693TimeoutSet() {}        

        public ICLASS15693TimeoutSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Stores the bit string's bytes; passing null throws NullReferenceException.
        /// </summary>
        public ICLASS15693TimeoutSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once from the coder factory singleton and shared across instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ICLASS15693TimeoutSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
