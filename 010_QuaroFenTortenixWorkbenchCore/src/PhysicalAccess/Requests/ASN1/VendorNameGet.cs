/*
 * Declares an ASN.1 NULL element with no fields, so only its presence is encoded. The org.bn coder
 * takes its metadata from PreparedData, which is built once for the type and shared across
 * instances.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.metadata.constraints;
using org.bn.types;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
	[ASN1PreparedElement]
	[ASN1Null(Name = "VendorNameGet")]
	public class VendorNameGet : IASN1PreparedElement {
		public void initWithDefaults() {
		}

		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(VendorNameGet));

		public IASN1PreparedElementData PreparedData {
			get {
				return preparedData;
			}
		}
	}
}
