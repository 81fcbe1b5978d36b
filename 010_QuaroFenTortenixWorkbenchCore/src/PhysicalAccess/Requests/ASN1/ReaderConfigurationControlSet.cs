using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1Choice(Name="ReaderConfigurationControlSet")]
	public class ReaderConfigurationControlSet : IASN1PreparedElement
	{
		[ASN1Element(Name="readerConfigurationControlPayloadSet", IsOptional=false, HasTag=true, Tag=9, HasDefaultValue=false)]
		public ReaderConfigurationControlPayloadSet ReaderConfigurationControlPayloadSet 
		{
			get 
			{
				return readerConfigurationControlPayloadSet_;
			}
			set
			{
				selectReaderConfigurationControlPayloadSet(value);
			}
		}
		ReaderConfigurationControlPayloadSet readerConfigurationControlPayloadSet_;
		/// <summary>
		/// Stays false until the payload is assigned or selected, and no method here resets it
		/// afterwards.
		/// </summary>
		bool readerConfigurationControlPayloadSet_selected = false;
	
		public  bool isReaderConfigurationControlPayloadSetSelected() 
		{
			return readerConfigurationControlPayloadSet_selected ;
		}
		
		public  void selectReaderConfigurationControlPayloadSet(ReaderConfigurationControlPayloadSet val) 
		{
			this.readerConfigurationControlPayloadSet_ = val;
			readerConfigurationControlPayloadSet_selected = true;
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
		/// Coder metadata for this type, built once and returned by PreparedData.
		/// </summary>
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ReaderConfigurationControlSet));
	
	
		
		
	}

}
