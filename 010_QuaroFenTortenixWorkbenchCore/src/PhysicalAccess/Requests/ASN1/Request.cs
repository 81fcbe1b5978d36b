using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1Choice(Name="Request")]
	public class Request : IASN1PreparedElement
	{
		[ASN1Element(Name="readerInformationAPI", IsOptional=false, HasTag=true, Tag=2, HasDefaultValue=false)]
		public RequestType ReaderInformationAPI 
		{
			get 
			{
				return readerInformationAPI_;
			}
			set
			{
				selectReaderInformationAPI(value);
			}
		}
		RequestType readerInformationAPI_;
		bool readerInformationAPI_selected = false;
	
		public  bool isReaderInformationAPISelected() 
		{
			return readerInformationAPI_selected ;
		}
		
		public  void selectReaderInformationAPI(RequestType val) 
		{
			this.readerInformationAPI_ = val;
			readerInformationAPI_selected = true;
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
		/// Coder metadata for Request, built once and shared through PreparedData.
		/// </summary>
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Request));
	
	
	}

}
