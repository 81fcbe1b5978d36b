/*
 * Holds the HfControllerTypeSet payload as a boxed ASN.1 octet string. The coder reads it from
 * Value using the prepared metadata that the type shares.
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
    [ASN1BoxedType (Name = "HfControllerTypeSet" )]            
    public class HfControllerTypeSet : IASN1PreparedElement
    {
        /// <summary>
        /// No size constraint is declared here, so any length is acceptable as far as these
        /// attributes go.
        /// </summary>
        [ASN1OctetString(Name = "HfControllerTypeSet" )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public HfControllerTypeSet() {}        

        public HfControllerTypeSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Uses the bit string's bytes; a null argument throws NullReferenceException.
        /// </summary>
        public HfControllerTypeSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once per type and shared across all instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(HfControllerTypeSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }   
}
