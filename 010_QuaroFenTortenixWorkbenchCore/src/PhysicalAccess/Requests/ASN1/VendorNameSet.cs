/*
 * Boxes a byte array as a named ASN.1 octet string for the org.bn coder, with per-type metadata in
 * PreparedData that every instance shares.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.metadata.constraints;
using org.bn.types;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
	[ASN1PreparedElement]
	[ASN1BoxedType(Name = "VendorNameSet")]
	public class VendorNameSet : IASN1PreparedElement {
		private byte[] val;

		[ASN1OctetString(Name = "VendorNameSet")]
		public byte[] Value {
			get {
				return val;
			}
			set {
				val = value;
			}
		}

		public VendorNameSet() {
		}

		public VendorNameSet(byte[] value) {
			Value = value;
		}

		/// <summary>
		/// Keeps only the BitString's Value bytes as the octet content; passing a null BitString
		/// throws NullReferenceException.
		/// </summary>
		public VendorNameSet(BitString value) {
			Value = value.Value;
		}

		public void initWithDefaults() {
		}

		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(VendorNameSet));

		public IASN1PreparedElementData PreparedData {
			get {
				return preparedData;
			}
		}
	}
}
