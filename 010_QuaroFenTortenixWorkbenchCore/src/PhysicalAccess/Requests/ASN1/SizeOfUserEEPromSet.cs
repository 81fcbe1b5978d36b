using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="SizeOfUserEEPromSet")]
	public class SizeOfUserEEPromSet : IASN1PreparedElement
	{
		byte[] val;
		
		/// <summary>
		/// The size constraint below caps the value at 2 bytes for the coder. The setter itself
		/// does not check the length.
		/// </summary>
		[ASN1OctetString(Name="SizeOfUserEEPromSet")]
		[ASN1SizeConstraint(Max=2)]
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
		
		public SizeOfUserEEPromSet() {
		}
		public SizeOfUserEEPromSet(byte[] value) {
			this.Value = value;
		}
		public SizeOfUserEEPromSet(BitString value) {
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
		
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(SizeOfUserEEPromSet));
		
	}
	
}
