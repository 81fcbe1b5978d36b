/*
 * Wraps one ASN.1 OCTET STRING whose attribute declares at most one byte. It is filled from a byte
 * array, from a BitString's bytes or through the Value property. The coder metadata is prepared
 * once per type.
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
	[ASN1BoxedType(Name = "NumberOfAntennasSet")]
	public class NumberOfAntennasSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "NumberOfAntennasSet")]
		[ASN1SizeConstraint(Max = 1L)]
		public byte[] Value
		{
		    get { return this.val; }
		    set { this.val = value; }
		}
		
		public NumberOfAntennasSet()
		{
		}
		
		public NumberOfAntennasSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public NumberOfAntennasSet(BitString value)
		{
		    // Reads the BitString's byte array and keeps that reference; a null BitString throws
		    // NullReferenceException here.
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(NumberOfAntennasSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
