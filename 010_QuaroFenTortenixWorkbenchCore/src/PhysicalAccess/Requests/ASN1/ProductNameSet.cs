/*
 * Wraps an ASN.1 OCTET STRING with no size constraint, unlike the one-byte set types. It can be
 * filled from a byte array, from a BitString's bytes or through the Value property.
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
	[ASN1BoxedType(Name = "ProductNameSet")]
	public class ProductNameSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "ProductNameSet")]
		public byte[] Value
		{
		    get { return this.val; }
		    // Keeps the caller's array reference, so any later change to that array shows up in
		    // this value.
		    set { this.val = value; }
		}
		
		public ProductNameSet()
		{
		}
		
		public ProductNameSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public ProductNameSet(BitString value)
		{
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ProductNameSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
