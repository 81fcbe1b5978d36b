/*
 * Wraps an ASN.1 OCTET STRING with no declared size limit. It can be filled from a byte array,
 * from a BitString's bytes or through the Value property. The coder metadata is prepared once from
 * the attributes.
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
	[ASN1BoxedType(Name = "OctetStringValue")]
	public class OctetStringValue : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "OctetStringValue")]
		public byte[] Value
		{
		    get { return this.val; }
		    set { this.val = value; }
		}
		
		public OctetStringValue()
		{
		}
		
		public OctetStringValue(byte[] value)
		{
		    this.Value = value;
		}
		
		public OctetStringValue(BitString value)
		{
		    // Uses the BitString's byte array directly, so a null BitString throws
		    // NullReferenceException here.
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(OctetStringValue));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
