/*
 * Wraps the HardwareVersionSet payload as a boxed ASN.1 octet string. The coder reads it from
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
    [ASN1BoxedType (Name = "HardwareVersionSet" )]            
    public class HardwareVersionSet : IASN1PreparedElement
    {
        /// <summary>
        /// No size constraint is declared, so the attributes leave the length of this octet string
        /// open.
        /// </summary>
        [ASN1OctetString(Name = "HardwareVersionSet" )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public HardwareVersionSet() {}        

        public HardwareVersionSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Stores the bit string's bytes; passing null throws NullReferenceException.
        /// </summary>
        public HardwareVersionSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once from the coder factory singleton and shared by every instance.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(HardwareVersionSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
