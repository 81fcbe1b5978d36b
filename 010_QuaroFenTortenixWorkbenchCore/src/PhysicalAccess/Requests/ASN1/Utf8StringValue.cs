/*
 * Boxes one string as a named ASN.1 string element for the org.bn coder. The coder reads the
 * attribute on Value and uses PreparedData to encode or decode it. PreparedData is built once per
 * type in a static field and shared by every instance.
 */
using System;
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.metadata.constraints;
using org.bn.types;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
	[ASN1PreparedElement]
	[ASN1BoxedType(Name = "Utf8StringValue")]
	public class Utf8StringValue : IASN1PreparedElement {
		private String val;

		[ASN1String(Name = "Utf8StringValue", StringType = 12, IsUCS = false)]
		public String Value {
			get {
				return val;
			}
			set {
				val = value;
			}
		}

		public Utf8StringValue() {
		}

		public Utf8StringValue(String val) {
			this.val = val;
		}

		public void initWithDefaults() {
		}

		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Utf8StringValue));

		public IASN1PreparedElementData PreparedData {
			get {
				return preparedData;
			}
		}
	}
}
