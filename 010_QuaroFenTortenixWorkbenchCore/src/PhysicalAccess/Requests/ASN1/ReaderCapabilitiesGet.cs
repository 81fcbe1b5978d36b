/*
 * Models an ASN.1 CHOICE between a ReaderCapabilitiesPayloadGet and a
 * ContactSlotConfigurationPayloadGet. Each select method stores its value, raises its own flag and
 * lowers the other flag, so at most one of the is...Selected methods returns true. The property
 * setters go through the same select methods. A new instance has neither flag set until one
 * alternative is chosen.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.coders.der;
using org.bn.compressors;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1Choice(Name = "ReaderCapabilitiesGet")]
	public class ReaderCapabilitiesGet : IASN1PreparedElement
	{
		
		private ReaderCapabilitiesPayloadGet readerCapabilitiesPayloadGet_;
		private bool readerCapabilitiesPayloadGet_selected;
		[ASN1Element(Name = "readerCapabilitiesPayloadGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false )]
		public ReaderCapabilitiesPayloadGet ReaderCapabilitiesPayloadGet
		{
			get { return readerCapabilitiesPayloadGet_; }
			set { selectReaderCapabilitiesPayloadGet(value); }
		}
		
		private ContactSlotConfigurationPayloadGet contactSlotConfigurationPayloadGet_;
		private bool contactSlotConfigurationPayloadGet_selected;
		[ASN1Element(Name = "contactSlotConfigurationPayloadGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false )]
		public ContactSlotConfigurationPayloadGet ContactSlotConfigurationPayloadGet
		{
			get { return contactSlotConfigurationPayloadGet_; }
			set { selectContactSlotConfigurationPayloadGet(value); }
		}
		
		
		public bool isReaderCapabilitiesPayloadGetSelected() {
			return readerCapabilitiesPayloadGet_selected;
		}
		
		public void selectReaderCapabilitiesPayloadGet(ReaderCapabilitiesPayloadGet val) {
			this.readerCapabilitiesPayloadGet_ = val;
			this.readerCapabilitiesPayloadGet_selected = true;
			
			
			// Only the flag is cleared, so the other alternative's field keeps its last value and
			// its getter can still return non-null after deselection. Test the is...Selected
			// methods rather than checking for null.
			this.contactSlotConfigurationPayloadGet_selected = false;
		}
		
		public bool isContactSlotConfigurationPayloadGetSelected() {
			return contactSlotConfigurationPayloadGet_selected;
		}
		
		public void selectContactSlotConfigurationPayloadGet(ContactSlotConfigurationPayloadGet val) {
			this.contactSlotConfigurationPayloadGet_ = val;
			this.contactSlotConfigurationPayloadGet_selected = true;
			
			this.readerCapabilitiesPayloadGet_selected = false;
		}
		
		public void initWithDefaults() {
		}
		
		
		
		/// <summary>
		/// Prepared once from this type's attributes, which describe both alternatives, and
		/// returned by PreparedData for every instance.
		/// </summary>
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ReaderCapabilitiesGet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
