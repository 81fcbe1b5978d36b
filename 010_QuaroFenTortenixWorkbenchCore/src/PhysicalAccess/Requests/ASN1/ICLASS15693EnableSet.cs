/*
 * Holds the ICLASS15693EnableSet payload as a boxed ASN.1 octet string. The coder reads it from
 * Value using the prepared metadata that the type shares. The bytes are stored without checks.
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
    [ASN1BoxedType (Name = "ICLASS15693EnableSet" )]            
    public class ICLASS15693EnableSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte. The setter stores any array, including an
        /// empty one or null.
        /// </summary>
        [ASN1OctetString(Name = "ICLASS15693EnableSet" )]
        [ASN1SizeConstraint (Max = 1L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public ICLASS15693EnableSet() {}        

        public ICLASS15693EnableSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Takes the bytes held by the bit string; a null argument throws NullReferenceException.
        /// </summary>
        public ICLASS15693EnableSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once per type and returned by PreparedData for every instance.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ICLASS15693EnableSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
