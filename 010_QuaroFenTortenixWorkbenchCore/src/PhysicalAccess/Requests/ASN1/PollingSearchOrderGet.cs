/*
 * Defines an ASN.1 NULL type without members, so an instance holds nothing and its type alone is
 * the encoded value.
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
	[ASN1Null(Name = "PollingSearchOrderGet")]
	public class PollingSearchOrderGet : IASN1PreparedElement
	{
		
		public void initWithDefaults() {
		}
		
		
		
		/// <summary>
		/// Built a single time from this class's attributes and returned for all instances.
		/// </summary>
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(PollingSearchOrderGet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
