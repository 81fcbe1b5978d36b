/*
 * Wraps a long as the boxed ASN.1 INTEGER type IntegerValue for the BinaryNotes coders. Both
 * constructors and the Value setter write the one private field, and all instances share a single
 * static prepared-data object.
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
     *         IntegerValue ::= INTEGER
     *         
     */
    [org.bn.attributes.ASN1BoxedType(Name = "IntegerValue")]
    [org.bn.attributes.ASN1PreparedElement]
    public class IntegerValue : IASN1PreparedElement {
                
        [org.bn.attributes.ASN1Integer(Name = "IntegerValue")]
        
        public long Value
        {
            get { 
                return val;
            }        
            set {
                val = value;
            }
        }
        
        
        /// <summary>
        /// Stays 0 after the parameterless constructor, because initWithDefaults sets nothing.
        /// </summary>
        private long val;
        
        /// <summary>
        /// Created once on first use of the type; PreparedData hands the same object to every
        /// instance.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(IntegerValue));
        
        public IntegerValue() {
        }
        
        public IntegerValue(long value) {
            Value = value;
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
