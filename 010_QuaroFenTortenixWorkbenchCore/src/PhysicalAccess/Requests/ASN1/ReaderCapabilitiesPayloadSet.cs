/*
 * Models an ASN.1 CHOICE of eighteen reader-capability alternatives for the org.bn coder, where at
 * most one alternative is marked as chosen at a time. Each alternative is kept as a pair of
 * fields: a value and a selected flag. Every property setter routes to a select method. Each
 * select method stores its value, sets its own flag and clears the other seventeen flags. Values
 * of deselected alternatives are not cleared, so a getter can return an object whose alternative
 * is no longer chosen. The coder reads the attribute metadata through PreparedData, which is built
 * once per type.
 */
using System.Collections.Immutable;
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
    /// <summary>
    /// These two attributes make the org.bn coder treat the class as a prepared CHOICE named
    /// ReaderCapabilitiesPayloadSet. The alternatives are the ASN1Element properties below, and
    /// only the selected one is meant to be encoded, not all of them as in a sequence.
    /// </summary>
    [ASN1PreparedElement]
    [ASN1Choice(Name = @"ReaderCapabilitiesPayloadSet")]
    public class ReaderCapabilitiesPayloadSet : IASN1PreparedElement
    {
        /// <summary>
        /// Built once, when the type initializes, from this class's attributes and shared by every
        /// instance. Per-object encoding therefore does not rebuild it. PreparedData returns this
        /// object.
        /// </summary>
        private static readonly IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ReaderCapabilitiesPayloadSet));
        /// <summary>
        /// Each alternative is stored as a value field plus a _selected flag. The flag, not a
        /// non-null value, records which alternative is chosen. A new instance has every value null
        /// and every flag false, so nothing is selected until a setter or select method runs.
        /// </summary>
        private TLVVersionSet tlvVersionSet_ = null;
        /// <summary>
        /// Written only by the select methods. When this is true, every other _selected flag in the
        /// class is false.
        /// </summary>
        private bool tlvVersionSet_selected = false;
        private DeviceIDSet deviceIDSet_ = null;
        private bool deviceIDSet_selected = false;
        private ProductNameSet productNameSet_ = null;
        private bool productNameSet_selected = false;
        private ProductPlatformSet productPlatformSet_ = null;
        private bool productPlatformSet_selected = false;
        private EnabledCLFeaturesFlagsSet enabledCLFeaturesFlagsSet_ = null;
        private bool enabledCLFeaturesFlagsSet_selected = false;
        private FirmwareVersionSet firmwareVersionSet_ = null;
        private bool firmwareVersionSet_selected = false;
        private HfControllerVersionSet hfControllerVersionSet_ = null;
        private bool hfControllerVersionSet_selected = false;
        private HardwareVersionSet hardwareVersionSet_ = null;
        private bool hardwareVersionSet_selected = false;
        private HostInterfacesFlagsSet hostInterfacesFlagsSet_ = null;
        private bool hostInterfacesFlagsSet_selected = false;
        private NumberOfContactSlotsSet numberOfContactSlotsSet_ = null;
        private bool numberOfContactSlotsSet_selected = false;
        private NumberOfContactlessSlotsSet numberOfContactlessSlotsSet_ = null;
        private bool numberOfContactlessSlotsSet_selected = false;
        private NumberOfAntennasSet numberOfAntennasSet_ = null;
        private bool numberOfAntennasSet_selected = false;
        private VendorNameSet vendorNameSet_ = null;
        private bool vendorNameSet_selected = false;
        private ExchangeLevelSet exchangeLevelSet_ = null;
        private bool exchangeLevelSet_selected = false;
        private SerialNumberSet serialNumberSet_ = null;
        private bool serialNumberSet_selected = false;
        private HfControllerTypeSet hfControllerTypeSet_ = null;
        private bool hfControllerTypeSet_selected = false;
        private SizeOfUserEEPromSet sizeOfUserEEPromgSet_ = null;
        private bool sizeOfUserEEPromgSet_selected = false;
        /// <summary>
        /// Last of the eighteen pairs. Adding an alternative needs its own pair here, its own
        /// select method, and a line clearing its flag in every existing select method.
        /// </summary>
        private FirmwareLabelSet firmwareLabelSet_ = null;
        private bool firmwareLabelSet_selected = false;
        /// <summary>
        /// HasTag with Tag 0 gives this alternative its own tag. A decoder tells the alternatives
        /// apart by the tag it reads, so these numbers are part of the wire format and have to
        /// match the peer's schema.
        /// </summary>
        [ASN1Element(Name = @"tlvVersionSet", IsOptional = false, HasTag = true, Tag = 0, HasDefaultValue = false)]
        public TLVVersionSet TlvVersionSet
        {
            // Returns the stored value whether or not this alternative is selected. After another
            // select call it can still return the old object, so check isTlvVersionSetSelected
            // first.
            get
            {
                return this.tlvVersionSet_;
            }

            // Assignment goes through selectTlvVersionSet, so setting the property also switches
            // the choice to this alternative and clears the other flags. Writing the field alone
            // would leave the flags pointing at the previous alternative.
            set
            {
                selectTlvVersionSet(value);
            }
        }
        /// <summary>
        /// Tag 1. The getter returns the raw field and the setter calls selectDeviceIDSet, so the
        /// same stale-value rule as TlvVersionSet applies.
        /// </summary>
        [ASN1Element(Name = @"deviceIDSet", IsOptional = false, HasTag = true, Tag = 1, HasDefaultValue = false)]
        public DeviceIDSet DeviceIDSet
        {
            get
            {
                return this.deviceIDSet_;
            }

            set
            {
                selectDeviceIDSet(value);
            }
        }
        /// <summary>
        /// Tag 2. Assigning this property deselects whichever alternative was chosen before.
        /// </summary>
        [ASN1Element(Name = @"productNameSet", IsOptional = false, HasTag = true, Tag = 2, HasDefaultValue = false)]
        public ProductNameSet ProductNameSet
        {
            get
            {
                return this.productNameSet_;
            }

            set
            {
                selectProductNameSet(value);
            }
        }
        /// <summary>
        /// Tag 3. The getter is unaffected by the flags and only reflects the last value stored
        /// here.
        /// </summary>
        [ASN1Element(Name = @"productPlatformSet", IsOptional = false, HasTag = true, Tag = 3, HasDefaultValue = false)]
        public ProductPlatformSet ProductPlatformSet
        {
            get
            {
                return this.productPlatformSet_;
            }

            set
            {
                selectProductPlatformSet(value);
            }
        }
        /// <summary>
        /// Tag 4. The setter's call to the select method is what keeps the single-selection rule.
        /// </summary>
        [ASN1Element(Name = @"enabledCLFeaturesFlagsSet", IsOptional = false, HasTag = true, Tag = 4, HasDefaultValue = false)]
        public EnabledCLFeaturesFlagsSet EnabledCLFeaturesFlagsSet
        {
            get
            {
                return this.enabledCLFeaturesFlagsSet_;
            }

            set
            {
                selectEnabledCLFeaturesFlagsSet(value);
            }
        }
        /// <summary>
        /// Tag 5, the last of the contiguous run 0 to 5.
        /// </summary>
        [ASN1Element(Name = @"firmwareVersionSet", IsOptional = false, HasTag = true, Tag = 5, HasDefaultValue = false)]
        public FirmwareVersionSet FirmwareVersionSet
        {
            get
            {
                return this.firmwareVersionSet_;
            }

            set
            {
                selectFirmwareVersionSet(value);
            }
        }
        /// <summary>
        /// Tag jumps from 5 to 8. No alternative in this class uses 6 or 7, so tags here are not
        /// positional indexes.
        /// </summary>
        [ASN1Element(Name = @"hfControllerVersionSet", IsOptional = false, HasTag = true, Tag = 8, HasDefaultValue = false)]
        public HfControllerVersionSet HfControllerVersionSet
        {
            get
            {
                return this.hfControllerVersionSet_;
            }

            set
            {
                selectHfControllerVersionSet(value);
            }
        }
        /// <summary>
        /// Tag 9. The getter returns the field even while another alternative is selected.
        /// </summary>
        [ASN1Element(Name = @"hardwareVersionSet", IsOptional = false, HasTag = true, Tag = 9, HasDefaultValue = false)]
        public HardwareVersionSet HardwareVersionSet
        {
            get
            {
                return this.hardwareVersionSet_;
            }

            set
            {
                selectHardwareVersionSet(value);
            }
        }
        /// <summary>
        /// Tag 10. The setter selects this alternative and clears the other flags.
        /// </summary>
        [ASN1Element(Name = @"hostInterfacesFlagsSet", IsOptional = false, HasTag = true, Tag = 10, HasDefaultValue = false)]
        public HostInterfacesFlagsSet HostInterfacesFlagsSet
        {
            get
            {
                return this.hostInterfacesFlagsSet_;
            }

            set
            {
                selectHostInterfacesFlagsSet(value);
            }
        }
        /// <summary>
        /// Tag 11. Like the other getters, this one ignores the selected flag.
        /// </summary>
        [ASN1Element(Name = @"numberOfContactSlotsSet", IsOptional = false, HasTag = true, Tag = 11, HasDefaultValue = false)]
        public NumberOfContactSlotsSet NumberOfContactSlotsSet
        {
            get
            {
                return this.numberOfContactSlotsSet_;
            }

            set
            {
                selectNumberOfContactSlotsSet(value);
            }
        }
        /// <summary>
        /// Tag 12. Setting this property deselects the contact-slot count alternative declared just
        /// above.
        /// </summary>
        [ASN1Element(Name = @"numberOfContactlessSlotsSet", IsOptional = false, HasTag = true, Tag = 12, HasDefaultValue = false)]
        public NumberOfContactlessSlotsSet NumberOfContactlessSlotsSet
        {
            get
            {
                return this.numberOfContactlessSlotsSet_;
            }

            set
            {
                selectNumberOfContactlessSlotsSet(value);
            }
        }
        /// <summary>
        /// Tag 13. The getter returns whatever was last stored, including null.
        /// </summary>
        [ASN1Element(Name = @"numberOfAntennasSet", IsOptional = false, HasTag = true, Tag = 13, HasDefaultValue = false)]
        public NumberOfAntennasSet NumberOfAntennasSet
        {
            get
            {
                return this.numberOfAntennasSet_;
            }

            set
            {
                selectNumberOfAntennasSet(value);
            }
        }
        /// <summary>
        /// Tag 15. No alternative here uses 14, so the tag does not follow declaration order.
        /// </summary>
        [ASN1Element(Name = @"vendorNameSet", IsOptional = false, HasTag = true, Tag = 15, HasDefaultValue = false)]
        public VendorNameSet VendorNameSet
        {
            get
            {
                return this.vendorNameSet_;
            }

            set
            {
                selectVendorNameSet(value);
            }
        }
        /// <summary>
        /// Tag 17. Tag 16 is unused in this class.
        /// </summary>
        [ASN1Element(Name = @"exchangeLevelSet", IsOptional = false, HasTag = true, Tag = 17, HasDefaultValue = false)]
        public ExchangeLevelSet ExchangeLevelSet
        {
            get
            {
                return this.exchangeLevelSet_;
            }

            set
            {
                selectExchangeLevelSet(value);
            }
        }
        /// <summary>
        /// Tag 18. The setter routes through selectSerialNumberSet, like every other property.
        /// </summary>
        [ASN1Element(Name = @"serialNumberSet", IsOptional = false, HasTag = true, Tag = 18, HasDefaultValue = false)]
        public SerialNumberSet SerialNumberSet
        {
            get
            {
                return this.serialNumberSet_;
            }

            set
            {
                selectSerialNumberSet(value);
            }
        }
        /// <summary>
        /// Tag 19. The getter still returns a previous value after another alternative is chosen.
        /// </summary>
        [ASN1Element(Name = @"hfControllerTypeSet", IsOptional = false, HasTag = true, Tag = 19, HasDefaultValue = false)]
        public HfControllerTypeSet HfControllerTypeSet
        {
            get
            {
                return this.hfControllerTypeSet_;
            }

            set
            {
                selectHfControllerTypeSet(value);
            }
        }
        /// <summary>
        /// Tag 20. The property, field, flag and Name string all use the spelling
        /// sizeOfUserEEPromg, while the value type is SizeOfUserEEPromSet.
        /// </summary>
        [ASN1Element(Name = @"sizeOfUserEEPromgSet", IsOptional = false, HasTag = true, Tag = 20, HasDefaultValue = false)]
        public SizeOfUserEEPromSet SizeOfUserEEPromgSet
        {
            get
            {
                return this.sizeOfUserEEPromgSet_;
            }

            set
            {
                selectSizeOfUserEEPromgSet(value);
            }
        }
        /// <summary>
        /// Tag 22, the highest used. Tag 21 is unused, so the tags skip 6, 7, 14, 16 and 21.
        /// </summary>
        [ASN1Element(Name = @"firmwareLabelSet", IsOptional = false, HasTag = true, Tag = 22, HasDefaultValue = false)]
        public FirmwareLabelSet FirmwareLabelSet
        {
            get
            {
                return this.firmwareLabelSet_;
            }

            set
            {
                selectFirmwareLabelSet(value);
            }
        }

        /// <summary>
        /// Reads the flag only. It is true exactly when selectTlvVersionSet, directly or through
        /// the property setter, was the most recent select call on this instance, because every
        /// other select method clears it.
        /// </summary>
        public bool isTlvVersionSetSelected()
        {
            return this.tlvVersionSet_selected;
        }

        /// <summary>
        /// Makes TLVVersionSet the chosen alternative: stores val, sets its own flag and clears the
        /// seventeen other flags. The other value fields keep their contents.
        /// </summary>
        public void selectTlvVersionSet(TLVVersionSet val)
        {
            // A null val is stored as given and the flag is still set, so this alternative can be
            // selected while holding no value.
            this.tlvVersionSet_ = val;
            this.tlvVersionSet_selected = true;
            // Clearing every other flag keeps at most one flag true. Without it, two is...Selected
            // methods could both return true. None of these lines reads a flag, so their order
            // does not matter.
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        /// <summary>
        /// True only if selectDeviceIDSet ran after every other select call on this instance.
        /// </summary>
        public bool isDeviceIDSetSelected()
        {
            return this.deviceIDSet_selected;
        }

        /// <summary>
        /// Example: selectTlvVersionSet(a) followed by selectDeviceIDSet(b) leaves
        /// isTlvVersionSetSelected() false and isDeviceIDSetSelected() true, yet TlvVersionSet
        /// still returns a, because only flags are cleared.
        /// </summary>
        public void selectDeviceIDSet(DeviceIDSet val)
        {
            this.deviceIDSet_ = val;
            this.deviceIDSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        /// <summary>
        /// Reflects only the flag, never whether ProductNameSet holds a non-null value.
        /// </summary>
        public bool isProductNameSetSelected()
        {
            return this.productNameSet_selected;
        }

        /// <summary>
        /// Calling this twice replaces the stored value; the flags end the same as after the first
        /// call.
        /// </summary>
        public void selectProductNameSet(ProductNameSet val)
        {
            this.productNameSet_ = val;
            this.productNameSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        /// <summary>
        /// False on a new instance, because no select method has run yet.
        /// </summary>
        public bool isProductPlatformSetSelected()
        {
            return this.productPlatformSet_selected;
        }

        /// <summary>
        /// Stores val and makes ProductPlatformSet the only selected alternative. The seventeen
        /// other flags are cleared and their values are left in place.
        /// </summary>
        public void selectProductPlatformSet(ProductPlatformSet val)
        {
            this.productPlatformSet_ = val;
            this.productPlatformSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isEnabledCLFeaturesFlagsSetSelected()
        {
            return this.enabledCLFeaturesFlagsSet_selected;
        }

        /// <summary>
        /// Same pattern: store, set own flag, clear seventeen. Omitting any clearing line would let
        /// a previously chosen alternative keep reporting itself as selected.
        /// </summary>
        public void selectEnabledCLFeaturesFlagsSet(EnabledCLFeaturesFlagsSet val)
        {
            this.enabledCLFeaturesFlagsSet_ = val;
            this.enabledCLFeaturesFlagsSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isFirmwareVersionSetSelected()
        {
            return this.firmwareVersionSet_selected;
        }

        /// <summary>
        /// Selecting FirmwareVersionSet leaves FirmwareLabelSet's stored value untouched and only
        /// clears its flag.
        /// </summary>
        public void selectFirmwareVersionSet(FirmwareVersionSet val)
        {
            this.firmwareVersionSet_ = val;
            this.firmwareVersionSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isHfControllerVersionSetSelected()
        {
            return this.hfControllerVersionSet_selected;
        }

        /// <summary>
        /// Sets the flag for the tag-8 alternative and clears the others. The stored value may be
        /// null.
        /// </summary>
        public void selectHfControllerVersionSet(HfControllerVersionSet val)
        {
            this.hfControllerVersionSet_ = val;
            this.hfControllerVersionSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isHardwareVersionSetSelected()
        {
            return this.hardwareVersionSet_selected;
        }

        /// <summary>
        /// Makes HardwareVersionSet the single chosen alternative. Earlier values stay readable
        /// through their getters.
        /// </summary>
        public void selectHardwareVersionSet(HardwareVersionSet val)
        {
            this.hardwareVersionSet_ = val;
            this.hardwareVersionSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isHostInterfacesFlagsSetSelected()
        {
            return this.hostInterfacesFlagsSet_selected;
        }

        /// <summary>
        /// Stores val and clears every flag but its own.
        /// </summary>
        public void selectHostInterfacesFlagsSet(HostInterfacesFlagsSet val)
        {
            this.hostInterfacesFlagsSet_ = val;
            this.hostInterfacesFlagsSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isNumberOfContactSlotsSetSelected()
        {
            return this.numberOfContactSlotsSet_selected;
        }

        /// <summary>
        /// Clears numberOfContactlessSlotsSet_selected as well, so the contact and contactless
        /// counts cannot both be reported as selected.
        /// </summary>
        public void selectNumberOfContactSlotsSet(NumberOfContactSlotsSet val)
        {
            this.numberOfContactSlotsSet_ = val;
            this.numberOfContactSlotsSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isNumberOfContactlessSlotsSetSelected()
        {
            return this.numberOfContactlessSlotsSet_selected;
        }

        /// <summary>
        /// Mirror of the previous method for the contactless alternative.
        /// </summary>
        public void selectNumberOfContactlessSlotsSet(NumberOfContactlessSlotsSet val)
        {
            this.numberOfContactlessSlotsSet_ = val;
            this.numberOfContactlessSlotsSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isNumberOfAntennasSetSelected()
        {
            return this.numberOfAntennasSet_selected;
        }

        /// <summary>
        /// Stores val, sets the antenna-count flag and clears the other seventeen.
        /// </summary>
        public void selectNumberOfAntennasSet(NumberOfAntennasSet val)
        {
            this.numberOfAntennasSet_ = val;
            this.numberOfAntennasSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isVendorNameSetSelected()
        {
            return this.vendorNameSet_selected;
        }

        /// <summary>
        /// The chosen alternative becomes VendorNameSet. Other fields keep their objects.
        /// </summary>
        public void selectVendorNameSet(VendorNameSet val)
        {
            this.vendorNameSet_ = val;
            this.vendorNameSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isExchangeLevelSetSelected()
        {
            return this.exchangeLevelSet_selected;
        }

        /// <summary>
        /// Same store-then-clear sequence for the tag-17 alternative.
        /// </summary>
        public void selectExchangeLevelSet(ExchangeLevelSet val)
        {
            this.exchangeLevelSet_ = val;
            this.exchangeLevelSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isSerialNumberSetSelected()
        {
            return this.serialNumberSet_selected;
        }

        /// <summary>
        /// Makes SerialNumberSet the only selected alternative. A null val still counts as
        /// selected.
        /// </summary>
        public void selectSerialNumberSet(SerialNumberSet val)
        {
            this.serialNumberSet_ = val;
            this.serialNumberSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isHfControllerTypeSetSelected()
        {
            return this.hfControllerTypeSet_selected;
        }

        /// <summary>
        /// Stores val and clears all other flags, including the tag-20 and tag-22 alternatives that
        /// follow.
        /// </summary>
        public void selectHfControllerTypeSet(HfControllerTypeSet val)
        {
            this.hfControllerTypeSet_ = val;
            this.hfControllerTypeSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isSizeOfUserEEPromgSetSelected()
        {
            return this.sizeOfUserEEPromgSet_selected;
        }

        /// <summary>
        /// Uses the same sizeOfUserEEPromg spelling as its field and flag. The parameter type is
        /// SizeOfUserEEPromSet.
        /// </summary>
        public void selectSizeOfUserEEPromgSet(SizeOfUserEEPromSet val)
        {
            this.sizeOfUserEEPromgSet_ = val;
            this.sizeOfUserEEPromgSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.firmwareLabelSet_selected = false;
        }

        public bool isFirmwareLabelSetSelected()
        {
            return this.firmwareLabelSet_selected;
        }

        /// <summary>
        /// Last select method. Like each of the others, it lists exactly seventeen clearing lines,
        /// one for every other alternative, so the at-most-one rule holds whichever method ran
        /// last.
        /// </summary>
        public void selectFirmwareLabelSet(FirmwareLabelSet val)
        {
            this.firmwareLabelSet_ = val;
            this.firmwareLabelSet_selected = true;
            this.tlvVersionSet_selected = false;
            this.deviceIDSet_selected = false;
            this.productNameSet_selected = false;
            this.productPlatformSet_selected = false;
            this.enabledCLFeaturesFlagsSet_selected = false;
            this.firmwareVersionSet_selected = false;
            this.hfControllerVersionSet_selected = false;
            this.hardwareVersionSet_selected = false;
            this.hostInterfacesFlagsSet_selected = false;
            this.numberOfContactSlotsSet_selected = false;
            this.numberOfContactlessSlotsSet_selected = false;
            this.numberOfAntennasSet_selected = false;
            this.vendorNameSet_selected = false;
            this.exchangeLevelSet_selected = false;
            this.serialNumberSet_selected = false;
            this.hfControllerTypeSet_selected = false;
            this.sizeOfUserEEPromgSet_selected = false;
        }

        /// <summary>
        /// Required by IASN1PreparedElement. It is empty, so it selects nothing and every flag
        /// stays false.
        /// </summary>
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Returns the shared static metadata, so every instance hands the coder the same object.
        /// </summary>
        public IASN1PreparedElementData PreparedData
        {
            get
            {
                return preparedData;
            }
        }
    }
}
