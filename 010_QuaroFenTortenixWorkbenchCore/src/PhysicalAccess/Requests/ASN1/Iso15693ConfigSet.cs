/*
 * Models an ASN.1 CHOICE with one alternative, an Iso15693EnableSet under context tag 0. Assigning
 * the property goes through selectIso15693EnableSet, which stores the value and raises the flag
 * that isIso15693EnableSetSelected reports. The coder metadata is built once per type from the
 * class attributes.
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
	[ASN1Choice(Name = "Iso15693ConfigSet")]
	public class Iso15693ConfigSet : IASN1PreparedElement
	{
		
		private Iso15693EnableSet iso15693EnableSet_;
		/// <summary>
		/// Stays false on a freshly constructed instance, so it reports no alternative as chosen
		/// until a value is selected.
		/// </summary>
		private bool iso15693EnableSet_selected;
		[ASN1Element(Name = "iso15693EnableSet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false )]
		public Iso15693EnableSet Iso15693EnableSet
		{
			get { return iso15693EnableSet_; }
			set { selectIso15693EnableSet(value); }
		}
		
		
		public bool isIso15693EnableSetSelected() {
			return iso15693EnableSet_selected;
		}
		
		public void selectIso15693EnableSet(Iso15693EnableSet val) {
			this.iso15693EnableSet_ = val;
			this.iso15693EnableSet_selected = true;
		}
		
		public void initWithDefaults() {
		}
		
		
		
		private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso15693ConfigSet));
		public IASN1PreparedElementData PreparedData
		{
		    get { return preparedData; }
		}
	}
}
