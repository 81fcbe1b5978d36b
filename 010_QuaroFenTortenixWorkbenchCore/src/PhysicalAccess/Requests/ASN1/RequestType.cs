using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1Choice(Name="RequestType")]
	public class RequestType : IASN1PreparedElement
	{
		/// <summary>
		/// The getter returns the stored value even when another alternative is selected. The
		/// setter switches the selection through selectReaderCapabilitiesGet.
		/// </summary>
		[ASN1Element(Name="readerCapabilitiesGet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
		public ReaderCapabilitiesGet ReaderCapabilitiesGet 
		{
			get 
			{
				return readerCapabilitiesGet_;
			}
			set
			{
				selectReaderCapabilitiesGet(value);
			}
		}
		ReaderCapabilitiesGet readerCapabilitiesGet_;
		/// <summary>
		/// All six flags start false, so a new RequestType has no alternative chosen until a
		/// property or select method is used.
		/// </summary>
		bool readerCapabilitiesGet_selected = false;
	
		[ASN1Element(Name="contactSlotConfigurationGet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
		public ContactSlotConfigurationGet ContactSlotConfigurationGet 
		{
			get 
			{
				return contactSlotConfigurationGet_;
			}
			set
			{
				selectContactSlotConfigurationGet(value);
			}
		}
		ContactSlotConfigurationGet contactSlotConfigurationGet_;
		bool contactSlotConfigurationGet_selected = false;
	
		[ASN1Element(Name="contactSlotConfigurationSet", IsOptional=false, HasTag=true, Tag=1, HasDefaultValue=false)]
		public ContactSlotConfigurationSet ContactSlotConfigurationSet 
		{
			get 
			{
				return contactSlotConfigurationSet_;
			}
			set
			{
				selectContactSlotConfigurationSet(value);
			}
		}
		ContactSlotConfigurationSet contactSlotConfigurationSet_;
		bool contactSlotConfigurationSet_selected = false;
	
		[ASN1Element(Name="contactlessSlotConfigurationGet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
		public ContactlessSlotConfigurationGet ContactlessSlotConfigurationGet 
		{
			get 
			{
				return contactlessSlotConfigurationGet_;
			}
			set
			{
				selectContactlessSlotConfigurationGet(value);
			}
		}
		ContactlessSlotConfigurationGet contactlessSlotConfigurationGet_;
		bool contactlessSlotConfigurationGet_selected = false;
	
		[ASN1Element(Name="contactlessSlotConfigurationSet", IsOptional=false, HasTag=true, Tag=1, HasDefaultValue=false)]
		public ContactlessSlotConfigurationSet ContactlessSlotConfigurationSet 
		{
			get 
			{
				return contactlessSlotConfigurationSet_;
			}
			set
			{
				selectContactlessSlotConfigurationSet(value);
			}
		}
		ContactlessSlotConfigurationSet contactlessSlotConfigurationSet_;
		bool contactlessSlotConfigurationSet_selected = false;
	
		[ASN1Element(Name="readerConfigurationControlSet", IsOptional=false, HasTag=true, Tag=1, HasDefaultValue=false)]
		public ReaderConfigurationControlSet ReaderConfigurationControlSet 
		{
			get 
			{
				return readerConfigurationControlSet_;
			}
			set
			{
				selectReaderConfigurationControlSet(value);
			}
		}
		ReaderConfigurationControlSet readerConfigurationControlSet_;
		bool readerConfigurationControlSet_selected = false;
	
		public  bool isReaderCapabilitiesGetSelected() 
		{
			return readerCapabilitiesGet_selected ;
		}
		
		/// <summary>
		/// Stores the value and makes this the only selected alternative by clearing the five other
		/// flags. The five other value fields are left untouched.
		/// </summary>
		public  void selectReaderCapabilitiesGet(ReaderCapabilitiesGet val) 
		{
			this.readerCapabilitiesGet_ = val;
			readerCapabilitiesGet_selected = true;
			contactSlotConfigurationGet_selected = false;
			contactSlotConfigurationSet_selected = false;
			contactlessSlotConfigurationGet_selected = false;
			contactlessSlotConfigurationSet_selected = false;
			readerConfigurationControlSet_selected = false;
		}
		public  bool isContactSlotConfigurationGetSelected() 
		{
			return contactSlotConfigurationGet_selected ;
		}
		
		/// <summary>
		/// Follows the same pattern: one flag set, five cleared. Example: after
		/// selectReaderCapabilitiesGet(a) and then selectContactSlotConfigurationGet(b),
		/// readerCapabilitiesGet_ still holds a, but isReaderCapabilitiesGetSelected returns false.
		/// </summary>
		public  void selectContactSlotConfigurationGet(ContactSlotConfigurationGet val) 
		{
			this.contactSlotConfigurationGet_ = val;
			contactSlotConfigurationGet_selected = true;
			readerCapabilitiesGet_selected = false;
			contactSlotConfigurationSet_selected = false;
			contactlessSlotConfigurationGet_selected = false;
			contactlessSlotConfigurationSet_selected = false;
			readerConfigurationControlSet_selected = false;
		}
		public  bool isContactSlotConfigurationSetSelected() 
		{
			return contactSlotConfigurationSet_selected ;
		}
		
		/// <summary>
		/// Marks the contact slot configuration set body as active and clears the other five flags.
		/// Passing null still marks it active.
		/// </summary>
		public  void selectContactSlotConfigurationSet(ContactSlotConfigurationSet val) 
		{
			this.contactSlotConfigurationSet_ = val;
			contactSlotConfigurationSet_selected = true;
			readerCapabilitiesGet_selected = false;
			contactSlotConfigurationGet_selected = false;
			contactlessSlotConfigurationGet_selected = false;
			contactlessSlotConfigurationSet_selected = false;
			readerConfigurationControlSet_selected = false;
		}
		public  bool isContactlessSlotConfigurationGetSelected() 
		{
			return contactlessSlotConfigurationGet_selected ;
		}
		
		/// <summary>
		/// Activates the contactless slot configuration get body and clears every other flag, so at
		/// most one flag is true.
		/// </summary>
		public  void selectContactlessSlotConfigurationGet(ContactlessSlotConfigurationGet val) 
		{
			this.contactlessSlotConfigurationGet_ = val;
			contactlessSlotConfigurationGet_selected = true;
			readerCapabilitiesGet_selected = false;
			contactSlotConfigurationGet_selected = false;
			contactSlotConfigurationSet_selected = false;
			contactlessSlotConfigurationSet_selected = false;
			readerConfigurationControlSet_selected = false;
		}
		public  bool isContactlessSlotConfigurationSetSelected() 
		{
			return contactlessSlotConfigurationSet_selected ;
		}
		
		/// <summary>
		/// Activates the contactless slot configuration set body and clears the remaining five
		/// flags.
		/// </summary>
		public  void selectContactlessSlotConfigurationSet(ContactlessSlotConfigurationSet val) 
		{
			this.contactlessSlotConfigurationSet_ = val;
			contactlessSlotConfigurationSet_selected = true;
			readerCapabilitiesGet_selected = false;
			contactSlotConfigurationGet_selected = false;
			contactSlotConfigurationSet_selected = false;
			contactlessSlotConfigurationGet_selected = false;
			readerConfigurationControlSet_selected = false;
		}
		public  bool isReaderConfigurationControlSetSelected() 
		{
			return readerConfigurationControlSet_selected ;
		}
		
		/// <summary>
		/// Activates the reader configuration control set body, whose own content is a further
		/// CHOICE, and clears the other five flags.
		/// </summary>
		public  void selectReaderConfigurationControlSet(ReaderConfigurationControlSet val) 
		{
			this.readerConfigurationControlSet_ = val;
			readerConfigurationControlSet_selected = true;
			readerCapabilitiesGet_selected = false;
			contactSlotConfigurationGet_selected = false;
			contactSlotConfigurationSet_selected = false;
			contactlessSlotConfigurationGet_selected = false;
			contactlessSlotConfigurationSet_selected = false;
		}
	
		
		/// <summary>
		/// Left empty, so no alternative is picked by default.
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
	
		/// <summary>
		/// Coder metadata derived once from this class's attributes and shared by every instance.
		/// </summary>
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(RequestType));
	
	
		
		
	}

}
