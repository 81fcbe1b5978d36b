using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	/// <summary>
	/// ASN.1 NULL type. Selecting it in the control choice is the whole request.
	/// </summary>
	[ASN1PreparedElement]
	[ASN1Null(Name="RestoreFactoryDefaults")]
	public class RestoreFactoryDefaults : IASN1PreparedElement
	{
		
		/// <summary>
		/// There are no fields, so there is nothing to initialise.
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
	
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(RestoreFactoryDefaults));
	
	
	}

}
