/*
 * Wraps the HfControllerVersionSet payload as a boxed ASN.1 octet string. The coder reads it from
 * Value through the prepared metadata that the type shares. The constructors store bytes without
 * checking them.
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
    [ASN1BoxedType (Name = "HfControllerVersionSet" )]            
    public class HfControllerVersionSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte. The setter does not enforce it, so null,
        /// empty or longer arrays are stored unchanged.
        /// </summary>
        [ASN1OctetString(Name = "HfControllerVersionSet" )]
        [ASN1SizeConstraint (Max = 1L  )] 
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public HfControllerVersionSet() {}        

        public HfControllerVersionSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Takes the bit string's byte content; passing null throws NullReferenceException.
        /// </summary>
        public HfControllerVersionSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once from the coder factory singleton and returned by PreparedData.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(HfControllerVersionSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
