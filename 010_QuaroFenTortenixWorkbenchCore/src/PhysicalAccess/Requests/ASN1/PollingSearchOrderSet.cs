/*
 * Wraps an ASN.1 OCTET STRING whose attribute declares at most five bytes. It can be filled from a
 * byte array, from a BitString's bytes or through the Value property. The coder metadata is
 * prepared once per type.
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
	[ASN1BoxedType(Name = "PollingSearchOrderSet")]
	public class PollingSearchOrderSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "PollingSearchOrderSet")]
		[ASN1SizeConstraint(Max = 5L)]
		public byte[] Value
		{
		    get { return this.val; }
		    // No length check happens here, so a six-byte array is stored as readily as a
		    // five-byte one; the limit is only declared through the attribute.
		    set { this.val = value; }
		}
		
		public PollingSearchOrderSet()
		{
		}
		
		public PollingSearchOrderSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public PollingSearchOrderSet(BitString value)
		{
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(PollingSearchOrderSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
