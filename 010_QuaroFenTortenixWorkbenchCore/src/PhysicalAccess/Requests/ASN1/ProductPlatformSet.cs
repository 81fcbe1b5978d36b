/*
 * Boxes an ASN.1 OCTET STRING with no declared size limit. It can be set through any constructor
 * or the Value property. The coder metadata is prepared once per type from the class attributes.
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
	[ASN1BoxedType(Name = "ProductPlatformSet")]
	public class ProductPlatformSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "ProductPlatformSet")]
		public byte[] Value
		{
		    get { return this.val; }
		    set { this.val = value; }
		}
		
		public ProductPlatformSet()
		{
		}
		
		public ProductPlatformSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public ProductPlatformSet(BitString value)
		{
		    // Takes the BitString's byte array reference; a null BitString throws
		    // NullReferenceException before anything is stored.
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ProductPlatformSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
