/*
 * Wraps one ASN.1 OCTET STRING whose attribute declares a size of at most one byte. It can be
 * filled from a byte array, from a BitString's bytes or through the Value property. The coder
 * metadata is prepared once from the attributes.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.coders.der;
using org.bn.compressors;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name = "Iso15693EnableSet")]
	public class Iso15693EnableSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "Iso15693EnableSet")]
		[ASN1SizeConstraint(Max = 1L)]
		public byte[] Value
		{
		    get { return this.val; }
		    // Stores the array reference as given, with no copy and no check against the declared
		    // one-byte limit.
		    set { this.val = value; }
		}
		
		public Iso15693EnableSet()
		{
		}
		
		public Iso15693EnableSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public Iso15693EnableSet(BitString value)
		{
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso15693EnableSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
