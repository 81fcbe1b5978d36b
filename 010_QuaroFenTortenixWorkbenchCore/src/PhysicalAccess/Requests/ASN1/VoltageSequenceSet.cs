/*
 * Boxes a byte array as a named ASN.1 octet string whose size attribute limits it to at most one
 * octet. PreparedData supplies the coder with per-type metadata.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.metadata.constraints;
using org.bn.types;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
	[ASN1PreparedElement]
	[ASN1BoxedType(Name = "VoltageSequenceSet")]
	public class VoltageSequenceSet : IASN1PreparedElement {
		private byte[] val;

		[ASN1OctetString(Name = "VoltageSequenceSet")]
		[ASN1SizeConstraint(Max = 1)]
		public byte[] Value {
			get {
				return val;
			}
			set {
				val = value;
			}
		}

		public VoltageSequenceSet() {
		}

		public VoltageSequenceSet(byte[] value) {
			Value = value;
		}

		public VoltageSequenceSet(BitString value) {
			Value = value.Value;
		}

		public void initWithDefaults() {
		}

		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(VoltageSequenceSet));

		public IASN1PreparedElementData PreparedData {
			get {
				return preparedData;
			}
		}
	}
}
