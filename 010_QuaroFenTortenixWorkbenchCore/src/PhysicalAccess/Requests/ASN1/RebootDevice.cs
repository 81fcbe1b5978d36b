using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	/// <summary>
	/// ASN.1 NULL type. The action is conveyed by its tag in the enclosing choice, and it carries
	/// no content.
	/// </summary>
	[ASN1PreparedElement]
	[ASN1Null(Name="RebootDevice")]
	public class RebootDevice : IASN1PreparedElement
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
	
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(RebootDevice));
	
	
	}

}
