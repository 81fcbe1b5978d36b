/*
 * Models reader-control commands as an ASN.1 CHOICE for the org.bn coder, with four alternatives
 * under context tags 0 to 3: apply changes, restore factory defaults, acticateBootloader and
 * reboot device. Each alternative has a stored value and a selected flag. Every property setter
 * goes through its select method, which stores the value, raises that flag and clears the other
 * three, so after any select exactly one flag is true. Before any select, all four flags are
 * false. Coder metadata is built once per class in a static field.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
	[ASN1PreparedElement]
	[ASN1Choice(Name="ReaderConfigurationControlPayloadSet")]
	public class ReaderConfigurationControlPayloadSet : IASN1PreparedElement
	{
		/// <summary>
		/// Assigning this property is the same as calling selectApplyChanges, so it switches the
		/// active alternative. The getter returns the stored value whether or not this alternative
		/// is currently selected.
		/// </summary>
		[ASN1Element(Name="applyChanges", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
		public ApplyChanges ApplyChanges 
		{
			get 
			{
				return applyChanges_;
			}
			set
			{
				selectApplyChanges(value);
			}
		}
		ApplyChanges applyChanges_;
		/// <summary>
		/// The flags, not null checks, mark the current alternative. A select call with null still
		/// marks that alternative as chosen.
		/// </summary>
		bool applyChanges_selected = false;
	
		[ASN1Element(Name="restoreFactoryDefaults", IsOptional=false, HasTag=true, Tag=1, HasDefaultValue=false)]
		public RestoreFactoryDefaults RestoreFactoryDefaults 
		{
			get 
			{
				return restoreFactoryDefaults_;
			}
			set
			{
				selectRestoreFactoryDefaults(value);
			}
		}
		RestoreFactoryDefaults restoreFactoryDefaults_;
		bool restoreFactoryDefaults_selected = false;
	
		[ASN1Element(Name="acticateBootloader", IsOptional=false, HasTag=true, Tag=2, HasDefaultValue=false)]
		public ActivateBootloader ActicateBootloader 
		{
			get 
			{
				return acticateBootloader_;
			}
			set
			{
				selectActicateBootloader(value);
			}
		}
		ActivateBootloader acticateBootloader_;
		bool acticateBootloader_selected = false;
	
		[ASN1Element(Name="rebootDevice", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
		public RebootDevice RebootDevice 
		{
			get 
			{
				return rebootDevice_;
			}
			set
			{
				selectRebootDevice(value);
			}
		}
		RebootDevice rebootDevice_;
		bool rebootDevice_selected = false;
	
		public  bool isApplyChangesSelected() 
		{
			return applyChanges_selected ;
		}
		
		/// <summary>
		/// Values of earlier alternatives stay in their fields after this call and only the flags
		/// change, so check isXSelected before trusting a getter.
		/// </summary>
		public  void selectApplyChanges(ApplyChanges val) 
		{
			this.applyChanges_ = val;
			applyChanges_selected = true;
			restoreFactoryDefaults_selected = false;
			acticateBootloader_selected = false;
			rebootDevice_selected = false;
		}
		public  bool isRestoreFactoryDefaultsSelected() 
		{
			return restoreFactoryDefaults_selected ;
		}
		
		public  void selectRestoreFactoryDefaults(RestoreFactoryDefaults val) 
		{
			this.restoreFactoryDefaults_ = val;
			restoreFactoryDefaults_selected = true;
			applyChanges_selected = false;
			acticateBootloader_selected = false;
			rebootDevice_selected = false;
		}
		public  bool isActicateBootloaderSelected() 
		{
			return acticateBootloader_selected ;
		}
		
		public  void selectActicateBootloader(ActivateBootloader val) 
		{
			this.acticateBootloader_ = val;
			acticateBootloader_selected = true;
			applyChanges_selected = false;
			restoreFactoryDefaults_selected = false;
			rebootDevice_selected = false;
		}
		public  bool isRebootDeviceSelected() 
		{
			return rebootDevice_selected ;
		}
		
		public  void selectRebootDevice(RebootDevice val) 
		{
			this.rebootDevice_ = val;
			rebootDevice_selected = true;
			applyChanges_selected = false;
			restoreFactoryDefaults_selected = false;
			acticateBootloader_selected = false;
		}
	
		
		/// <summary>
		/// Nothing to set up: the choice starts with no alternative selected.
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
		/// The coder factory builds this from the class's attributes when the type is first
		/// initialised, and PreparedData returns it to every instance.
		/// </summary>
		static  IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ReaderConfigurationControlPayloadSet));
	
	
		
		
	}

}
