using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="ResponseReaderCapabilitiesGet")]
	public class ResponseReaderCapabilitiesGet : IASN1PreparedElement
	{
		ReaderCapabilitiesPayloadSet val;
		
		[ASN1Element(Name="ResponseReaderCapabilitiesGet", IsOptional=false, HasTag=true, Tag=29, HasDefaultValue=false)]
		public ReaderCapabilitiesPayloadSet Value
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
		
		public ResponseReaderCapabilitiesGet() {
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
		
		/// <summary>
		/// Coder metadata prepared once for this type and shared by all instances.
		/// </summary>
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseReaderCapabilitiesGet));
		
	}
	
}
