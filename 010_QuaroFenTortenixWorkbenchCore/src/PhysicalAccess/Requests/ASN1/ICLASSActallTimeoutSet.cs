/*
 * Wraps a byte array as the boxed ASN.1 OCTET STRING type ICLASSActallTimeoutSet, at most one byte
 * long, described to the BinaryNotes coders by its attributes. The constructors and the Value
 * setter all write the one private field, and all instances share a single static prepared-data
 * object.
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
     *         ICLASSActallTimeoutSet Value ::= OCTET STRING (SIZE(0..1))
     *         
     */
    [org.bn.attributes.ASN1BoxedType(Name = "ICLASSActallTimeoutSet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class ICLASSActallTimeoutSet : IASN1PreparedElement {
                
        /// <summary>
        /// The size constraint allows 0 or 1 byte, but the setter stores whatever array it is given
        /// without checking the length.
        /// </summary>
        [org.bn.attributes.ASN1OctetString(Name = "ICLASSActallTimeoutSet")]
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
        /// Built once when the type is first used; PreparedData returns this same object for every
        /// instance.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ICLASSActallTimeoutSet));
        
        public ICLASSActallTimeoutSet() {
        }
        
        public ICLASSActallTimeoutSet(byte[] value) {
            Value = value;
        }
        
        /// <summary>
        /// Reads value.Value, so a null argument throws.
        /// </summary>
        public ICLASSActallTimeoutSet(org.bn.types.BitString value) {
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
