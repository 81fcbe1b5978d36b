/*
 * Holds the payload of the DeviceIDSet request as a boxed ASN.1 octet string. The coder reads it
 * from Value using the prepared metadata built for the type.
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
    [ASN1BoxedType (Name = "DeviceIDSet" )]            
    public class DeviceIDSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most two bytes. An empty array, a three-byte array or
        /// null can still be stored here, because the setter does not check.
        /// </summary>
        [ASN1OctetString(Name = "DeviceIDSet" )]
        [ASN1SizeConstraint (Max = 2L  )]
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public DeviceIDSet() {}        

        public DeviceIDSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Stores the bit string's bytes; a null argument throws NullReferenceException.
        /// </summary>
        public DeviceIDSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once per type by the coder factory singleton and shared by all instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(DeviceIDSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }   
}
