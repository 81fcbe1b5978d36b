/*
 * Models one ASN.1 CHOICE over eighteen capability query alternatives for the org.bn coders, so an
 * instance holds at most one selected alternative at a time. Each alternative has a value field
 * and a boolean flag. The select methods store the value, raise that alternative's flag and lower
 * all the others, and every property setter goes through its select method. The ASN1Element
 * attributes map each property to its context tag for encoding and decoding, and the static
 * constructor builds the type's prepared metadata once for all instances. Callers must test the
 * isXSelected methods before reading a property, because selecting another alternative lowers
 * flags but never clears stored values.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
	using org.bn;
	using org.bn.attributes;
	using org.bn.attributes.constraints;
	using org.bn.coders;
	using org.bn.types;

	/// <summary>
	/// ASN1PreparedElement goes with the IASN1PreparedElement interface and the static PreparedData
	/// below, so the coder uses metadata prepared once for the type. ASN1Choice marks the
	/// properties as alternatives, so one selected alternative forms the value.
	/// </summary>
	[ASN1PreparedElement]
	[ASN1Choice(Name="ReaderCapabilitiesPayloadGet")]
	public class ReaderCapabilitiesPayloadGet : IASN1PreparedElement {
		/// <summary>
		/// Each alternative uses a value field plus a flag, and the flag alone says whether the
		/// value is the current choice. A new instance starts with every flag false, so no
		/// alternative is selected until a select method or setter runs.
		/// </summary>
		private TLVVersionGet tlvVersionGet_;
		/// <summary>
		/// Written only by the select methods. It is true after selectTlvVersionGet and false after
		/// any other select call.
		/// </summary>
		private bool tlvVersionGet_selected;
		
		private DeviceIDGet deviceIDGet_;
		private bool deviceIDGet_selected;
		
		private ProductNameGet productNameGet_;
		private bool productNameGet_selected;
		
		private ProductPlatformGet productPlatformGet_;
		private bool productPlatformGet_selected;
		
		private EnabledCLFeaturesFlagsGet enabledCLFeaturesFlagsGet_;
		private bool enabledCLFeaturesFlagsGet_selected;
		
		private FirmwareVersionGet firmwareVersionGet_;
		private bool firmwareVersionGet_selected;
		
		private HfControllerVersionGet hfControllerVersionGet_;
		private bool hfControllerVersionGet_selected;
		
		private HardwareVersionGet hardwareVersionGet_;
		private bool hardwareVersionGet_selected;
		
		private HostInterfacesFlagsGet hostInterfacesFlagsGet_;
		private bool hostInterfacesFlagsGet_selected;
		
		private NumberOfContactSlotsGet numberOfContactSlotsGet_;
		private bool numberOfContactSlotsGet_selected;
		
		private NumberOfContactlessSlotsGet numberOfContactlessSlotsGet_;
		private bool numberOfContactlessSlotsGet_selected;
		
		/// <summary>
		/// Unlike the other pairs, this field, its property and its select method drop the Get
		/// suffix that the value type NumberOfAntennasGet keeps. Searching for the type name
		/// therefore misses the accessors.
		/// </summary>
		private NumberOfAntennasGet numberOfAntennas_;
		private bool numberOfAntennas_selected;
		
		private VendorNameGet vendorNameGet_;
		private bool vendorNameGet_selected;
		
		private ExchangeLevelGet exchangeLevelGet_;
		private bool exchangeLevelGet_selected;
		
		private SerialNumberGet serialNumberGet_;
		private bool serialNumberGet_selected;
		
		private HfControllerTypeGet hfControllerTypeGet_;
		private bool hfControllerTypeGet_selected;
		
		private SizeOfUserEEPromGet sizeOfUserEEPromGet_;
		private bool sizeOfUserEEPromGet_selected;
		
		/// <summary>
		/// Last pair declared. Like the others, its value stays in the field after a different
		/// alternative is selected; only the flag changes.
		/// </summary>
		private FirmwareLabelGet firmwareLabelGet_;
		private bool firmwareLabelGet_selected;
		
		/// <summary>
		/// Tag 0 is the context tag tied to this alternative. IsOptional is false and there is no
		/// default because, in a choice, the selection decides what is encoded, not whether a field
		/// is present.
		/// </summary>
		[ASN1Element(Name = "tlvVersionGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false)]
		public  TLVVersionGet TlvVersionGet { 
			// Returns the field whatever the selection state. For example, after
			// selectTlvVersionGet(t) and then selectDeviceIDGet(d), this still returns t while
			// isTlvVersionGetSelected() is false.
			get {
				return this.tlvVersionGet_;
			}
			
			// The setter routes through selectTlvVersionGet, so assigning the property also
			// switches the choice. Assigning null stores null and still marks this alternative as
			// selected.
			set {
				this.selectTlvVersionGet(value);
			}
		}
		
		/// <summary>
		/// Tag 1. Tags from 0 to 5 follow declaration order, but the numbers come from these
		/// attributes, not from the position of the property.
		/// </summary>
		[ASN1Element(Name = "deviceIDGet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false)]
		public  DeviceIDGet DeviceIDGet { 
			get {
				return this.deviceIDGet_;
			}
			
			// Same rule as every setter here: assignment selects this alternative and deselects
			// the one chosen before it.
			set {
				this.selectDeviceIDGet(value);
			}
		}
		
		[ASN1Element(Name = "productNameGet", IsOptional =  false , HasTag =  true, Tag = 2, HasDefaultValue =  false)]
		public  ProductNameGet ProductNameGet { 
			get {
				return this.productNameGet_;
			}
			
			set {
				this.selectProductNameGet(value);
			}
		}
		
		[ASN1Element(Name = "productPlatformGet", IsOptional =  false , HasTag =  true, Tag = 3, HasDefaultValue =  false)]
		public  ProductPlatformGet ProductPlatformGet { 
			get {
				return this.productPlatformGet_;
			}
			
			set {
				this.selectProductPlatformGet(value);
			}
		}
		
		[ASN1Element(Name = "enabledCLFeaturesFlagsGet", IsOptional =  false , HasTag =  true, Tag = 4, HasDefaultValue =  false)]
		public  EnabledCLFeaturesFlagsGet EnabledCLFeaturesFlagsGet { 
			get {
				return this.enabledCLFeaturesFlagsGet_;
			}
			
			set {
				this.selectEnabledCLFeaturesFlagsGet(value);
			}
		}
		
		[ASN1Element(Name = "firmwareVersionGet", IsOptional =  false , HasTag =  true, Tag = 5, HasDefaultValue =  false)]
		public  FirmwareVersionGet FirmwareVersionGet { 
			get {
				return this.firmwareVersionGet_;
			}
			
			set {
				this.selectFirmwareVersionGet(value);
			}
		}
		
		/// <summary>
		/// Tag numbers jump from 5 to 8 here. They are not contiguous, so a new alternative needs a
		/// tag number that no attribute in this class uses yet.
		/// </summary>
		[ASN1Element(Name = "hfControllerVersionGet", IsOptional =  false , HasTag =  true, Tag = 8, HasDefaultValue =  false)]
		public  HfControllerVersionGet HfControllerVersionGet { 
			// Like every getter, this can return a stale value kept from an earlier selection.
			// Check isHfControllerVersionGetSelected first.
			get {
				return this.hfControllerVersionGet_;
			}
			
			set {
				this.selectHfControllerVersionGet(value);
			}
		}
		
		[ASN1Element(Name = "hardwareVersionGet", IsOptional =  false , HasTag =  true, Tag = 9, HasDefaultValue =  false)]
		public  HardwareVersionGet HardwareVersionGet { 
			get {
				return this.hardwareVersionGet_;
			}
			
			set {
				this.selectHardwareVersionGet(value);
			}
		}
		
		[ASN1Element(Name = "hostInterfacesFlagsGet", IsOptional =  false , HasTag =  true, Tag = 10, HasDefaultValue =  false)]
		public  HostInterfacesFlagsGet HostInterfacesFlagsGet { 
			get {
				return this.hostInterfacesFlagsGet_;
			}
			
			set {
				this.selectHostInterfacesFlagsGet(value);
			}
		}
		
		[ASN1Element(Name = "numberOfContactSlotsGet", IsOptional =  false , HasTag =  true, Tag = 11, HasDefaultValue =  false)]
		public  NumberOfContactSlotsGet NumberOfContactSlotsGet { 
			get {
				return this.numberOfContactSlotsGet_;
			}
			
			set {
				this.selectNumberOfContactSlotsGet(value);
			}
		}
		
		[ASN1Element(Name = "numberOfContactlessSlotsGet", IsOptional =  false , HasTag =  true, Tag = 12, HasDefaultValue =  false)]
		public  NumberOfContactlessSlotsGet NumberOfContactlessSlotsGet { 
			get {
				return this.numberOfContactlessSlotsGet_;
			}
			
			set {
				this.selectNumberOfContactlessSlotsGet(value);
			}
		}
		
		/// <summary>
		/// Tag 13. The element name here has no Get suffix, unlike the others, and the next tag
		/// used is 15, so 14 is not taken by this choice.
		/// </summary>
		[ASN1Element(Name = "numberOfAntennas", IsOptional =  false , HasTag =  true, Tag = 13, HasDefaultValue =  false)]
		public  NumberOfAntennasGet NumberOfAntennas { 
			get {
				return this.numberOfAntennas_;
			}
			
			set {
				this.selectNumberOfAntennas(value);
			}
		}
		
		/// <summary>
		/// Tag 15. The remaining tags in this class are 17, 18, 19, 20 and 22.
		/// </summary>
		[ASN1Element(Name = "vendorNameGet", IsOptional =  false , HasTag =  true, Tag = 15, HasDefaultValue =  false)]
		public  VendorNameGet VendorNameGet { 
			get {
				return this.vendorNameGet_;
			}
			
			set {
				this.selectVendorNameGet(value);
			}
		}
		
		/// <summary>
		/// Tag 17, which skips 16.
		/// </summary>
		[ASN1Element(Name = "exchangeLevelGet", IsOptional =  false , HasTag =  true, Tag = 17, HasDefaultValue =  false)]
		public  ExchangeLevelGet ExchangeLevelGet { 
			get {
				return this.exchangeLevelGet_;
			}
			
			set {
				this.selectExchangeLevelGet(value);
			}
		}
		
		[ASN1Element(Name = "serialNumberGet", IsOptional =  false , HasTag =  true, Tag = 18, HasDefaultValue =  false)]
		public  SerialNumberGet SerialNumberGet { 
			get {
				return this.serialNumberGet_;
			}
			
			set {
				this.selectSerialNumberGet(value);
			}
		}
		
		[ASN1Element(Name = "hfControllerTypeGet", IsOptional =  false , HasTag =  true, Tag = 19, HasDefaultValue =  false)]
		public  HfControllerTypeGet HfControllerTypeGet { 
			get {
				return this.hfControllerTypeGet_;
			}
			
			set {
				this.selectHfControllerTypeGet(value);
			}
		}
		
		[ASN1Element(Name = "sizeOfUserEEPromGet", IsOptional =  false , HasTag =  true, Tag = 20, HasDefaultValue =  false)]
		public  SizeOfUserEEPromGet SizeOfUserEEPromGet { 
			get {
				return this.sizeOfUserEEPromGet_;
			}
			
			set {
				this.selectSizeOfUserEEPromGet(value);
			}
		}
		
		/// <summary>
		/// Tag 22 is the highest tag in this choice, and 21 is unused here.
		/// </summary>
		[ASN1Element(Name = "firmwareLabelGet", IsOptional =  false , HasTag =  true, Tag = 22, HasDefaultValue =  false)]
		public  FirmwareLabelGet FirmwareLabelGet { 
			get {
				return this.firmwareLabelGet_;
			}
			
			set {
				this.selectFirmwareLabelGet(value);
			}
		}
		
		/// <summary>
		/// Reads only the flag, not the field, so it answers correctly even when a value is still
		/// stored from an earlier selection. This is the check a caller should make before trusting
		/// TlvVersionGet.
		/// </summary>
		public bool isTlvVersionGetSelected() {
			return this.tlvVersionGet_selected;
		}
		
		/**
		 * Set the tlvVersionGet to the specified value and marks this instance as being tlvVersionGet
		 */
		public void selectTlvVersionGet( TLVVersionGet val) {
			// Only this alternative's field is overwritten. The other fields keep whatever was
			// stored before, and only their flags are lowered below.
			this.tlvVersionGet_ = val;
			// After this line and the lowering steps that follow, exactly one flag is true. That
			// is the one-alternative rule the ASN1Choice attribute implies.
			this.tlvVersionGet_selected = true;
			// Every select method lowers each flag except its own. Adding an alternative means
			// adding a line that lowers its flag in every existing select method, and giving it a
			// select method that lowers all the rest. Otherwise two flags could be true at once.
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		/// <summary>
		/// True only while deviceIDGet is the current choice. It turns false as soon as any other
		/// select method or setter runs.
		/// </summary>
		public bool isDeviceIDGetSelected() {
			return this.deviceIDGet_selected;
		}
		
		/**
		 * Set the deviceIDGet to the specified value and marks this instance as being deviceIDGet
		 */
		public void selectDeviceIDGet( DeviceIDGet val) {
			// Overwrites only the device ID field. For example, a TLVVersionGet set earlier stays
			// in tlvVersionGet_, but its flag is lowered two lines below.
			this.deviceIDGet_ = val;
			this.deviceIDGet_selected = true;
			// Trace for selectDeviceIDGet(d) after selectTlvVersionGet(t): deviceIDGet_ becomes d
			// and its flag becomes true. This line turns tlvVersionGet_selected from true to
			// false, and the lines after it leave the other flags false.
			this.tlvVersionGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isProductNameGetSelected() {
			return this.productNameGet_selected;
		}
		
		/**
		 * Set the productNameGet to the specified value and marks this instance as being productNameGet
		 */
		public void selectProductNameGet( ProductNameGet val) {
			// Same pattern. The value is stored, then the flag is raised and the flags of the
			// other alternatives are lowered in a fixed order. The order does not matter, because
			// no line reads a flag.
			this.productNameGet_ = val;
			this.productNameGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isProductPlatformGetSelected() {
			return this.productPlatformGet_selected;
		}
		
		/**
		 * Set the productPlatformGet to the specified value and marks this instance as being productPlatformGet
		 */
		public void selectProductPlatformGet( ProductPlatformGet val) {
			// Stores the value even if it is null. This method checks nothing, so a null value can
			// end up as the selected alternative.
			this.productPlatformGet_ = val;
			this.productPlatformGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isEnabledCLFeaturesFlagsGetSelected() {
			return this.enabledCLFeaturesFlagsGet_selected;
		}
		
		/**
		 * Set the enabledCLFeaturesFlagsGet to the specified value and marks this instance as being enabledCLFeaturesFlagsGet
		 */
		public void selectEnabledCLFeaturesFlagsGet( EnabledCLFeaturesFlagsGet val) {
			// Selecting this alternative twice just replaces the stored value; the flags end up as
			// they were after the first call.
			this.enabledCLFeaturesFlagsGet_ = val;
			this.enabledCLFeaturesFlagsGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isFirmwareVersionGetSelected() {
			return this.firmwareVersionGet_selected;
		}
		
		/**
		 * Set the firmwareVersionGet to the specified value and marks this instance as being firmwareVersionGet
		 */
		public void selectFirmwareVersionGet( FirmwareVersionGet val) {
			// Like every select method, this does no validation and throws nothing itself. Any
			// constraint on the value is left to the FirmwareVersionGet type and to the coder.
			this.firmwareVersionGet_ = val;
			this.firmwareVersionGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isHfControllerVersionGetSelected() {
			return this.hfControllerVersionGet_selected;
		}
		
		/**
		 * Set the hfControllerVersionGet to the specified value and marks this instance as being hfControllerVersionGet
		 */
		public void selectHfControllerVersionGet( HfControllerVersionGet val) {
			// This alternative uses tag 8, but the select method does not depend on the tag. Only
			// the attribute on the property links the two.
			this.hfControllerVersionGet_ = val;
			this.hfControllerVersionGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isHardwareVersionGetSelected() {
			return this.hardwareVersionGet_selected;
		}
		
		/**
		 * Set the hardwareVersionGet to the specified value and marks this instance as being hardwareVersionGet
		 */
		public void selectHardwareVersionGet( HardwareVersionGet val) {
			// Overwrites the hardware version field. Reading HfControllerVersionGet afterwards
			// still returns its old value, with its flag now false.
			this.hardwareVersionGet_ = val;
			this.hardwareVersionGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isHostInterfacesFlagsGetSelected() {
			return this.hostInterfacesFlagsGet_selected;
		}
		
		/**
		 * Set the hostInterfacesFlagsGet to the specified value and marks this instance as being hostInterfacesFlagsGet
		 */
		public void selectHostInterfacesFlagsGet( HostInterfacesFlagsGet val) {
			// After this call, isHostInterfacesFlagsGetSelected is true, and every other
			// isXSelected method returns false.
			this.hostInterfacesFlagsGet_ = val;
			this.hostInterfacesFlagsGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isNumberOfContactSlotsGetSelected() {
			return this.numberOfContactSlotsGet_selected;
		}
		
		/**
		 * Set the numberOfContactSlotsGet to the specified value and marks this instance as being numberOfContactSlotsGet
		 */
		public void selectNumberOfContactSlotsGet( NumberOfContactSlotsGet val) {
			// Same one-of rule. Its flag list lowers numberOfContactlessSlotsGet_selected, the
			// similarly named contactless flag, so keep the two distinct when editing.
			this.numberOfContactSlotsGet_ = val;
			this.numberOfContactSlotsGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isNumberOfContactlessSlotsGetSelected() {
			return this.numberOfContactlessSlotsGet_selected;
		}
		
		/**
		 * Set the numberOfContactlessSlotsGet to the specified value and marks this instance as being numberOfContactlessSlotsGet
		 */
		public void selectNumberOfContactlessSlotsGet( NumberOfContactlessSlotsGet val) {
			// Mirror of selectNumberOfContactSlotsGet. Here the contact slots flag is the one
			// lowered, and this alternative's own flag is raised.
			this.numberOfContactlessSlotsGet_ = val;
			this.numberOfContactlessSlotsGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isNumberOfAntennasSelected() {
			return this.numberOfAntennas_selected;
		}
		
		/**
		 * Set the numberOfAntennas to the specified value and marks this instance as being numberOfAntennas
		 */
		public void selectNumberOfAntennas( NumberOfAntennasGet val) {
			// Writes numberOfAntennas_, the field behind the NumberOfAntennas property and tag 13,
			// even though the parameter type keeps the Get suffix.
			this.numberOfAntennas_ = val;
			this.numberOfAntennas_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isVendorNameGetSelected() {
			return this.vendorNameGet_selected;
		}
		
		/**
		 * Set the vendorNameGet to the specified value and marks this instance as being vendorNameGet
		 */
		public void selectVendorNameGet( VendorNameGet val) {
			// Selecting the vendor name alternative lowers the flags of all the others, including
			// numberOfAntennas_selected, which has no Get in its name.
			this.vendorNameGet_ = val;
			this.vendorNameGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isExchangeLevelGetSelected() {
			return this.exchangeLevelGet_selected;
		}
		
		/**
		 * Set the exchangeLevelGet to the specified value and marks this instance as being exchangeLevelGet
		 */
		public void selectExchangeLevelGet( ExchangeLevelGet val) {
			// Tag 17 alternative. Same pattern: store the value, raise this flag, lower the
			// others.
			this.exchangeLevelGet_ = val;
			this.exchangeLevelGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isSerialNumberGetSelected() {
			return this.serialNumberGet_selected;
		}
		
		/**
		 * Set the serialNumberGet to the specified value and marks this instance as being serialNumberGet
		 */
		public void selectSerialNumberGet( SerialNumberGet val) {
			// For example, calling selectSerialNumberGet(s) then selectVendorNameGet(v) leaves
			// serialNumberGet_ holding s with its flag false, so SerialNumberGet still returns s.
			this.serialNumberGet_ = val;
			this.serialNumberGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isHfControllerTypeGetSelected() {
			return this.hfControllerTypeGet_selected;
		}
		
		/**
		 * Set the hfControllerTypeGet to the specified value and marks this instance as being hfControllerTypeGet
		 */
		public void selectHfControllerTypeGet( HfControllerTypeGet val) {
			// Stores the controller type value. The separate hfControllerVersionGet_ field is
			// untouched, and only its flag is lowered below.
			this.hfControllerTypeGet_ = val;
			this.hfControllerTypeGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		public bool isSizeOfUserEEPromGetSelected() {
			return this.sizeOfUserEEPromGet_selected;
		}
		
		/**
		 * Set the sizeOfUserEEPromGet to the specified value and marks this instance as being sizeOfUserEEPromGet
		 */
		public void selectSizeOfUserEEPromGet( SizeOfUserEEPromGet val) {
			// Tag 20 alternative. It follows the same store, raise and lower steps as the other
			// select methods.
			this.sizeOfUserEEPromGet_ = val;
			this.sizeOfUserEEPromGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.firmwareLabelGet_selected = false;
		}
		
		/// <summary>
		/// This flag is lowered by every other select method in the class and raised only here and
		/// in the FirmwareLabelGet setter.
		/// </summary>
		public bool isFirmwareLabelGetSelected() {
			return this.firmwareLabelGet_selected;
		}
		
		/**
		 * Set the firmwareLabelGet to the specified value and marks this instance as being firmwareLabelGet
		 */
		public void selectFirmwareLabelGet( FirmwareLabelGet val) {
			// As the last alternative declared, its flag list lowers the flags of all the
			// preceding alternatives and ends with sizeOfUserEEPromGet_selected.
			this.firmwareLabelGet_ = val;
			this.firmwareLabelGet_selected = true;
			this.tlvVersionGet_selected = false;
			this.deviceIDGet_selected = false;
			this.productNameGet_selected = false;
			this.productPlatformGet_selected = false;
			this.enabledCLFeaturesFlagsGet_selected = false;
			this.firmwareVersionGet_selected = false;
			this.hfControllerVersionGet_selected = false;
			this.hardwareVersionGet_selected = false;
			this.hostInterfacesFlagsGet_selected = false;
			this.numberOfContactSlotsGet_selected = false;
			this.numberOfContactlessSlotsGet_selected = false;
			this.numberOfAntennas_selected = false;
			this.vendorNameGet_selected = false;
			this.exchangeLevelGet_selected = false;
			this.serialNumberGet_selected = false;
			this.hfControllerTypeGet_selected = false;
			this.sizeOfUserEEPromGet_selected = false;
		}
		
		/// <summary>
		/// Does nothing, so an instance after this call still has every flag false and no
		/// alternative selected. One of the select methods must run before the value means
		/// anything.
		/// </summary>
		public void initWithDefaults()
		{
		}
		
		/// <summary>
		/// Static, so one prepared metadata object describes the type for all instances. It is set
		/// once by the static constructor and never reassigned.
		/// </summary>
		private static IASN1PreparedElementData preparedData;
		
		/// <summary>
		/// Returns the shared static metadata, not per-instance data. Every instance hands the
		/// coder the same object.
		/// </summary>
		public IASN1PreparedElementData PreparedData {
			get {
				return preparedData;
			}
		}
		
		/// <summary>
		/// The runtime runs this type initializer once, before first use of the class. If the
		/// CoderFactory call throws, the type cannot be used and later accesses fail with a
		/// TypeInitializationException.
		/// </summary>
		static ReaderCapabilitiesPayloadGet() {
			// Passes typeof(ReaderCapabilitiesPayloadGet) so the factory builds metadata for this
			// type. It can draw on the ASN1Choice and ASN1Element attributes on the class and its
			// properties.
			preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ReaderCapabilitiesPayloadGet));
		}

	}
}
