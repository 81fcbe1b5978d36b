/*
 * Wraps an ASN.1 OBJECT IDENTIFIER as a boxed type. It is set through the constructor or the Value
 * property, and its coder metadata is prepared once from the attributes.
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
	[ASN1BoxedType(Name = "OIDValue")]
	public class OIDValue : IASN1PreparedElement
	{
		
		private ObjectIdentifier val;
		
		[ASN1ObjectIdentifier(Name = "OIDValue")]
		public ObjectIdentifier Value
		{
		    get { return this.val; }
		    // Stores the given ObjectIdentifier reference as is; this setter accepts null without
		    // any check.
		    set { this.val = value; }
		}
		
		public OIDValue()
		{
		}
		
		public OIDValue(ObjectIdentifier value)
		{
		    this.Value = value;
		}
		
		public void initWithDefaults() {
		}
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(OIDValue));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
