using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="ResponseFelicaConfigGet")]
	public class ResponseFelicaConfigGet : IASN1PreparedElement
	{
		FelicaConfigSet val;
		
		[ASN1Element(Name="ResponseFelicaConfigGet", IsOptional=false, HasTag=true, Tag=29, HasDefaultValue=false)]
		public FelicaConfigSet Value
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
		
		public ResponseFelicaConfigGet() {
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
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseFelicaConfigGet));
		
	}
	
}
