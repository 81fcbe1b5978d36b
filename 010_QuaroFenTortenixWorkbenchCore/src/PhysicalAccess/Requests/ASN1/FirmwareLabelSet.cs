/*
 * Wraps the FirmwareLabelSet payload as a boxed ASN.1 octet string. The coder reads it from Value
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
    [ASN1BoxedType (Name = "FirmwareLabelSet" )]            
    public class FirmwareLabelSet : IASN1PreparedElement
    {
        /// <summary>
        /// Unlike most sibling Set types, no size constraint is declared here, so the attributes
        /// put no length limit on this octet string.
        /// </summary>
        [ASN1OctetString(Name = "FirmwareLabelSet" )]
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public FirmwareLabelSet() {}        

        public FirmwareLabelSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Stores the bit string's byte content; a null argument throws NullReferenceException.
        /// </summary>
        public FirmwareLabelSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once from the coder factory singleton and shared by every instance.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(FirmwareLabelSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
