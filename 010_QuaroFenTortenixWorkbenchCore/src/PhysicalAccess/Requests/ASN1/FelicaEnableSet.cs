/*
 * Wraps the FelicaEnableSet payload as a boxed ASN.1 octet string. The coder reads it from Value
 * using the prepared metadata that the type shares. The constructors only store bytes.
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
    [ASN1BoxedType (Name = "FelicaEnableSet" )]            
    public class FelicaEnableSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte. The setter itself accepts any array,
        /// including null.
        /// </summary>
        [ASN1OctetString(Name = "FelicaEnableSet" )]
        [ASN1SizeConstraint (Max = 1L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public FelicaEnableSet() {}        

        public FelicaEnableSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Takes the bit string's bytes; a null argument throws NullReferenceException.
        /// </summary>
        public FelicaEnableSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Created once from the coder factory singleton and shared by every instance.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(FelicaEnableSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
