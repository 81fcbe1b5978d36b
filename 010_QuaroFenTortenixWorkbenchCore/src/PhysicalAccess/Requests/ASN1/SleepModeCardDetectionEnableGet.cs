using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	/// <summary>
	/// ASN.1 NULL type that asks for the sleep-mode card detection setting and carries no content.
	/// </summary>
	[ASN1PreparedElement]
	[ASN1Null(Name="SleepModeCardDetectionEnableGet")]
	public class SleepModeCardDetectionEnableGet : IASN1PreparedElement
	{
		
		/// <summary>
		/// There are no fields to initialise.
		/// </summary>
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
	
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(SleepModeCardDetectionEnableGet));
	
	
	}

}
