using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="ResponseIso15693ConfigGet")]
	public class ResponseIso15693ConfigGet : IASN1PreparedElement
	{
		Iso15693ConfigSet val;
		
		[ASN1Element(Name="ResponseIso15693ConfigGet", IsOptional=false, HasTag=true, Tag=29, HasDefaultValue=false)]
		public Iso15693ConfigSet Value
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
		
		public ResponseIso15693ConfigGet() {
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
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseIso15693ConfigGet));
		
	}
	
}
