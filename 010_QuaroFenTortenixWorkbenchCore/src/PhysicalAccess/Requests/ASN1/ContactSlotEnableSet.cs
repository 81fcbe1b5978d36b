/*
 * Wraps the payload of the ContactSlotEnableSet request as a boxed ASN.1 octet string. The
 * BinaryNotes coder reads Value through the prepared metadata that the type shares. The
 * constructors only store bytes and validate nothing.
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
    [ASN1BoxedType (Name = "ContactSlotEnableSet")]
    public class ContactSlotEnableSet : IASN1PreparedElement
    {
        /// <summary>
        /// The size constraint declares at most one byte for this octet string, but the setter
        /// itself accepts any array, including null.
        /// </summary>
        [ASN1OctetString(Name = "ContactSlotEnableSet" )]
        [ASN1SizeConstraint (Max = 1L  )]            
        public byte[] Value
        {
            get { return val;  }
            set { val = value; }
        }
        
        byte[] val;
        public ContactSlotEnableSet() {}        

        public ContactSlotEnableSet(byte[] value)
        {
            this.Value = value;
        }
        
        /// <summary>
        /// Takes the bit string's byte content; a null argument throws NullReferenceException.
        /// </summary>
        public ContactSlotEnableSet(BitString value)
        {
            this.Value = value.Value;
        }
        
        /// <summary>
        /// No defaults apply, so Value stays null until a constructor or the setter assigns it.
        /// </summary>
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once per type from the coder factory singleton and shared by every instance
        /// through PreparedData.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ContactSlotEnableSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
