/*
 * Models a three-way ASN.1 CHOICE for the org.bn coder whose alternatives are a
 * ReaderCapabilitiesPayloadSet and two contact-slot configuration payloads. It uses the same
 * value-plus-flag pattern: each select method stores its value, sets its flag and clears the other
 * two. So at most one is...Selected returns true, while deselected values stay in their fields.
 */
using System.Collections.Immutable;
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
    [ASN1PreparedElement]
    [ASN1Choice(Name = @"ReaderCapabilitiesSet")]
    public class ReaderCapabilitiesSet : IASN1PreparedElement
    {
        /// <summary>
        /// Metadata for this type, built once and shared by every instance through PreparedData.
        /// </summary>
        private static readonly IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ReaderCapabilitiesSet));
        /// <summary>
        /// Holds the nested CHOICE object. The flag below, not a non-null value, records whether it
        /// is the chosen alternative, and a new instance selects nothing.
        /// </summary>
        private ReaderCapabilitiesPayloadSet readerCapabilitiesPayloadSet_ = null;
        private bool readerCapabilitiesPayloadSet_selected = false;
        private ContactSlotConfigurationPayloadSet contactSlotConfigurationPayloadSet_ = null;
        private bool contactSlotConfigurationPayloadSet_selected = false;
        private ContactSlotConfigurationPayloadGet contactSlotConfigurationPayloadGet_ = null;
        private bool contactSlotConfigurationPayloadGet_selected = false;
        /// <summary>
        /// The getter returns the field even when another alternative is selected. The setter calls
        /// the select method so that the flags stay consistent.
        /// </summary>
        [ASN1Element(Name = @"readerCapabilitiesPayloadSet", IsOptional = false, HasTag = true, Tag = 0, HasDefaultValue = false)]
        public ReaderCapabilitiesPayloadSet ReaderCapabilitiesPayloadSet
        {
            get
            {
                return this.readerCapabilitiesPayloadSet_;
            }

            set
            {
                selectReaderCapabilitiesPayloadSet(value);
            }
        }
        [ASN1Element(Name = @"contactSlotConfigurationPayloadSet", IsOptional = false, HasTag = true, Tag = 0, HasDefaultValue = false)]
        public ContactSlotConfigurationPayloadSet ContactSlotConfigurationPayloadSet
        {
            get
            {
                return this.contactSlotConfigurationPayloadSet_;
            }

            set
            {
                selectContactSlotConfigurationPayloadSet(value);
            }
        }
        [ASN1Element(Name = @"contactSlotConfigurationPayloadGet", IsOptional = false, HasTag = true, Tag = 0, HasDefaultValue = false)]
        public ContactSlotConfigurationPayloadGet ContactSlotConfigurationPayloadGet
        {
            get
            {
                return this.contactSlotConfigurationPayloadGet_;
            }

            set
            {
                selectContactSlotConfigurationPayloadGet(value);
            }
        }

        public bool isReaderCapabilitiesPayloadSetSelected()
        {
            return this.readerCapabilitiesPayloadSet_selected;
        }

        /// <summary>
        /// Clears both contact-slot flags but keeps their values. For example, after
        /// selectContactSlotConfigurationPayloadGet(g) and then this call,
        /// isContactSlotConfigurationPayloadGetSelected() is false, yet
        /// ContactSlotConfigurationPayloadGet still returns g.
        /// </summary>
        public void selectReaderCapabilitiesPayloadSet(ReaderCapabilitiesPayloadSet val)
        {
            this.readerCapabilitiesPayloadSet_ = val;
            this.readerCapabilitiesPayloadSet_selected = true;
            this.contactSlotConfigurationPayloadSet_selected = false;
            this.contactSlotConfigurationPayloadGet_selected = false;
        }

        public bool isContactSlotConfigurationPayloadSetSelected()
        {
            return this.contactSlotConfigurationPayloadSet_selected;
        }

        /// <summary>
        /// Same pattern: stores val, null included, sets this flag and clears the other two.
        /// </summary>
        public void selectContactSlotConfigurationPayloadSet(ContactSlotConfigurationPayloadSet val)
        {
            this.contactSlotConfigurationPayloadSet_ = val;
            this.contactSlotConfigurationPayloadSet_selected = true;
            this.readerCapabilitiesPayloadSet_selected = false;
            this.contactSlotConfigurationPayloadGet_selected = false;
        }

        public bool isContactSlotConfigurationPayloadGetSelected()
        {
            return this.contactSlotConfigurationPayloadGet_selected;
        }

        /// <summary>
        /// Last alternative. Adding an alternative would need a clearing line in all three select
        /// methods.
        /// </summary>
        public void selectContactSlotConfigurationPayloadGet(ContactSlotConfigurationPayloadGet val)
        {
            this.contactSlotConfigurationPayloadGet_ = val;
            this.contactSlotConfigurationPayloadGet_selected = true;
            this.readerCapabilitiesPayloadSet_selected = false;
            this.contactSlotConfigurationPayloadSet_selected = false;
        }

        /// <summary>
        /// Empty, so nothing is selected by default. The interface requires the method.
        /// </summary>
        public void initWithDefaults()
        {
        }

        public IASN1PreparedElementData PreparedData
        {
            get
            {
                return preparedData;
            }
        }
    }
}
