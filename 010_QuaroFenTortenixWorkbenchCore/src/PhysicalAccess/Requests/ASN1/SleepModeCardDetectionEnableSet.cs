using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="SleepModeCardDetectionEnableSet")]
	public class SleepModeCardDetectionEnableSet : IASN1PreparedElement
	{
		byte[] val;
		
		/// <summary>
		/// The size constraint below caps the value at 1 byte for the coder. The setter accepts any
		/// length, so for example a 2-byte array is stored unchanged.
		/// </summary>
		[ASN1OctetString(Name="SleepModeCardDetectionEnableSet")]
		[ASN1SizeConstraint(Max=1)]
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
		
		public SleepModeCardDetectionEnableSet() {
		}
		public SleepModeCardDetectionEnableSet(byte[] value) {
			this.Value = value;
		}
		public SleepModeCardDetectionEnableSet(BitString value) {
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
		
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(SleepModeCardDetectionEnableSet));
		
	}
	
}
