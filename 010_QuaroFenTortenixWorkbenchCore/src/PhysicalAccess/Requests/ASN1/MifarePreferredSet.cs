/*
 * Boxes one ASN.1 OCTET STRING whose attribute declares a maximum of one byte. It can be filled
 * from a byte array, from a BitString's bytes or through Value. The coder metadata is prepared
 * once from the class attributes.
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
	[ASN1BoxedType(Name = "MifarePreferredSet")]
	public class MifarePreferredSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "MifarePreferredSet")]
		[ASN1SizeConstraint(Max = 1L)]
		public byte[] Value
		{
		    get { return this.val; }
		    // The setter neither copies the array nor checks its length; a two-byte array is
		    // stored as readily as a one-byte one.
		    set { this.val = value; }
		}
		
		public MifarePreferredSet()
		{
		}
		
		public MifarePreferredSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public MifarePreferredSet(BitString value)
		{
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(MifarePreferredSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
