/*
 * Wraps the EmdSupressionEnableSet payload as a boxed ASN.1 octet string. The coder reads it from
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
    [ASN1BoxedType (Name = "EmdSupressionEnableSet" )]            
    public class EmdSupressionEnableSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares a maximum of one byte. The setter does not enforce it, so
        /// longer arrays or null still land in val.
        /// </summary>
        [ASN1OctetString(Name = "EmdSupressionEnableSet" )]
        [ASN1SizeConstraint (Max = 1L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public EmdSupressionEnableSet() {}        

        public EmdSupressionEnableSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Uses the bytes held by the bit string; a null argument throws NullReferenceException.
        /// </summary>
        public EmdSupressionEnableSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once from the coder factory singleton and shared by every instance.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(EmdSupressionEnableSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }        
}
