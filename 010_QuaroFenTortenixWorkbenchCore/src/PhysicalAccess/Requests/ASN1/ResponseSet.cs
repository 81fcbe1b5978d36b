using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1BoxedType(Name="ResponseSet")]
	public class ResponseSet : IASN1PreparedElement
	{
		NullObject val;
		
		[ASN1Null(Name="ResponseSet")]
		[ASN1Element(Name="ResponseSet", IsOptional=false, HasTag=true, Tag=29, HasDefaultValue=false)]
		public NullObject Value {
			get { return val; }
		}
		
		public ResponseSet() {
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
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseSet));
		
	}
	
}
