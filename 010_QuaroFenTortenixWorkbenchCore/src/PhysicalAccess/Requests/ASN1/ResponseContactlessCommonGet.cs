using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="ResponseContactlessCommonGet")]
	public class ResponseContactlessCommonGet : IASN1PreparedElement
	{
		ContactlessCommonSet val;
		
		[ASN1Element(Name="ResponseContactlessCommonGet", IsOptional=false, HasTag=true, Tag=29, HasDefaultValue=false)]
		public ContactlessCommonSet Value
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
		
		public ResponseContactlessCommonGet() {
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
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseContactlessCommonGet));
		
	}
	
}
