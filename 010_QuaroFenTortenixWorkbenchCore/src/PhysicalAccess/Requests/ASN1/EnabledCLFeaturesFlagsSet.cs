/*
 * Holds the EnabledCLFeaturesFlagsSet payload as a boxed ASN.1 octet string. The coder reads it
 * from Value using the prepared metadata that the type shares. Nothing here validates the bytes.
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
    [ASN1BoxedType (Name = "EnabledCLFeaturesFlagsSet" )]            
    public class EnabledCLFeaturesFlagsSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte for the coder. The setter stores any array
        /// as given, including an empty one or null.
        /// </summary>
        [ASN1OctetString(Name = "EnabledCLFeaturesFlagsSet" )]
        [ASN1SizeConstraint (Max = 1L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public EnabledCLFeaturesFlagsSet() {}        

        public EnabledCLFeaturesFlagsSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Takes the bit string's byte content; passing null throws NullReferenceException.
        /// </summary>
        public EnabledCLFeaturesFlagsSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once when the type initializes and shared across instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(EnabledCLFeaturesFlagsSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
