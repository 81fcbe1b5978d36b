/*
 * Wraps a byte array as the boxed ASN.1 OCTET STRING type Iso14443aEnableSet, limited to at most
 * one byte, for the BinaryNotes coders. The constructors and the Value setter all write the same
 * private field, and every instance shares one static prepared-data object.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *         Iso14443aEnableSet Value ::= OCTET STRING (SIZE(0..1))
     *         
     */
    [org.bn.attributes.ASN1BoxedType(Name = "Iso14443aEnableSet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class Iso14443aEnableSet : IASN1PreparedElement {
                
        /// <summary>
        /// The constraint permits 0 or 1 byte, but the setter below stores the given array as it
        /// is, with no length check.
        /// </summary>
        [org.bn.attributes.ASN1OctetString(Name = "Iso14443aEnableSet")]
        [org.bn.attributes.constraints.ASN1SizeConstraint(Max = 1L)]
        
        public byte[] Value
        {
            get { 
                return val;
            }        
            set {
                val = value;
            }
        }
        
        
        private byte[] val;
        
        /// <summary>
        /// Created once when the type is first touched; PreparedData returns it for each instance.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443aEnableSet));
        
        public Iso14443aEnableSet() {
        }
        
        public Iso14443aEnableSet(byte[] value) {
            Value = value;
        }
        
        /// <summary>
        /// Dereferences value to read its Value, so passing null throws.
        /// </summary>
        public Iso14443aEnableSet(org.bn.types.BitString value) {
            Value = value.Value;
        }
        
        
        
        public void initWithDefaults() {
        }
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
    }
}
