/*
 * Holds the FirmwareVersionSet payload as a boxed ASN.1 octet string. The coder reads it from
 * Value through the prepared metadata that the type shares. The constructors store bytes without
 * validation.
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
    [ASN1BoxedType (Name = "FirmwareVersionSet" )]            
    public class FirmwareVersionSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most three bytes. The setter does not check length, so
        /// null or longer arrays are stored as given.
        /// </summary>
        [ASN1OctetString(Name = "FirmwareVersionSet" )]
        [ASN1SizeConstraint (Max = 3L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public FirmwareVersionSet() {}        

        public FirmwareVersionSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Takes the bytes held by the bit string; a null argument throws NullReferenceException.
        /// </summary>
        public FirmwareVersionSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once per type by the coder factory singleton and returned by PreparedData.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(FirmwareVersionSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
