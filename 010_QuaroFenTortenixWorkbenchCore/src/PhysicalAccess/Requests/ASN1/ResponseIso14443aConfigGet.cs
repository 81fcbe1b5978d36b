using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="ResponseIso14443aConfigGet")]
	public class ResponseIso14443aConfigGet : IASN1PreparedElement
	{
		Iso14443aConfigSet val;
		
		[ASN1Element(Name="ResponseIso14443aConfigGet", IsOptional=false, HasTag=true, Tag=29, HasDefaultValue=false)]
		public Iso14443aConfigSet Value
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
		
		public ResponseIso14443aConfigGet() {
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
		/// Coder metadata prepared once for this type.
		/// </summary>
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseIso14443aConfigGet));
		
	}
	
}
