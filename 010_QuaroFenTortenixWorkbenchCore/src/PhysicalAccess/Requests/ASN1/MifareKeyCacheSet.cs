/*
 * Wraps a single ASN.1 OCTET STRING whose attribute limits it to at most one byte. It can be set
 * through either constructor or the Value property. The coder metadata is prepared once per type
 * from the attributes.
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
	[ASN1BoxedType(Name = "MifareKeyCacheSet")]
	public class MifareKeyCacheSet : IASN1PreparedElement
	{
		
		private byte[] val;
		
		[ASN1OctetString(Name = "MifareKeyCacheSet")]
		[ASN1SizeConstraint(Max = 1L)]
		public byte[] Value
		{
		    get { return this.val; }
		    set { this.val = value; }
		}
		
		public MifareKeyCacheSet()
		{
		}
		
		public MifareKeyCacheSet(byte[] value)
		{
		    this.Value = value;
		}
		
		public MifareKeyCacheSet(BitString value)
		{
		    // Takes the BitString's byte array directly, so a null BitString throws
		    // NullReferenceException before anything is stored.
		    this.Value = value.Value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(MifareKeyCacheSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
