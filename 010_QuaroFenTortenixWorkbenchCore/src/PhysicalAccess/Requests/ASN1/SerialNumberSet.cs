using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="SerialNumberSet")]
	public class SerialNumberSet : IASN1PreparedElement
	{
		byte[] val;
		
		[ASN1OctetString(Name="SerialNumberSet")]
		public byte[] Value
		{
			get 
			{
				return val;
			}
			set 
			{
				this.val = value;
			}
		}
		
		public SerialNumberSet() {
		}
		public SerialNumberSet(byte[] value) {
			this.Value = value;
		}
		public SerialNumberSet(BitString value) {
			// Takes only the BitString's byte array. A null BitString throws here.
			this.Value = value.Value;
		}

		public  void initWithDefaults()
		{
		}
		
		
		public  IASN1PreparedElementData PreparedData
		{
			get
			{
				return preparedData;
			}
		}
		
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(SerialNumberSet));
		
	}
	
}
