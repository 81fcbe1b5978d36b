/*
 * Holds ASN.1 CHOICE and NULL values for contact and contactless slot configuration requests,
 * marked up with BinaryNotes (org.bn) attributes so its coder can process them. Each CHOICE class
 * pairs every alternative with a value field and a selected flag. An alternative's select method
 * stores the value, raises that alternative's flag and lowers all the others, and each property
 * setter goes through that method, so at most one flag is true at a time. Requests nest:
 * ContactlessSlotConfigurationSet selects a ContactlessSlotConfigurationPayloadSet, which can
 * select a ContactlessCommonSet, which selects one of four settings.
 */
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
  /// <summary>
  /// CHOICE of four contactless settings, each with its own context tag (7, 9, 13 and 14). A new
  /// instance has every flag false and every value null, so nothing counts as selected until a
  /// select method or property setter runs.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactlessCommonSet")]
  public class ContactlessCommonSet : org.bn.coders.IASN1PreparedElement
  {
    /// <summary>
    /// Holds the last value passed to selectEmdSuppresionEnableSet. It is not cleared when another
    /// alternative is selected, so it can still be non-null while its flag is false.
    /// </summary>
    private EmdSupressionEnableSet emdSuppresionEnableSet_;
    /// <summary>
    /// True only while this alternative is the chosen one. Read this flag, not the value's
    /// nullness, to tell which alternative is set.
    /// </summary>
    private bool emdSuppresionEnableSet_selected;
    
    /// <summary>
    /// Tag 7 is the number that identifies this alternative inside the choice. Every alternative in
    /// this class has a different tag, and the coder depends on that to tell them apart.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="emdSuppresionEnableSet", IsOptional=false, HasTag=true, Tag=7, HasDefaultValue=false)]
    public  EmdSupressionEnableSet EmdSuppresionEnableSet
    {
      // Returns the stored value whether or not this alternative is selected. After another
      // alternative is chosen, this still returns the old value, so check
      // isEmdSuppresionEnableSetSelected first.
      get 
      {
        return emdSuppresionEnableSet_;
      }
      
      // Goes through the select method rather than writing the field, so assigning the property
      // also clears the other three flags and keeps at most one alternative selected.
      set 
      {
        selectEmdSuppresionEnableSet(value);
      }
      
    }
    
    /// <summary>
    /// Use this to find out which alternative the instance carries before reading any property.
    /// </summary>
    public bool isEmdSuppresionEnableSetSelected()
    {
      return emdSuppresionEnableSet_selected;
    }
    
    /// <summary>
    /// Accepts null without checking, so a null value can end up marked as selected. Worked case:
    /// after selectPollingSearchOrderSet(p), calling this with e sets this flag true and the
    /// polling flag false, while the PollingSearchOrderSet property still returns p.
    /// </summary>
    public void selectEmdSuppresionEnableSet(EmdSupressionEnableSet val)
    {
      emdSuppresionEnableSet_ = val;
      emdSuppresionEnableSet_selected = true;
      // These three lines lower every sibling flag. Leaving one out would let two alternatives
      // look selected at once.
      pollingSearchOrderSet_selected = false;
      sleepModePollingFrequencySet_selected = false;
      sleepModeCardDetectionEnableSet_selected = false;
    }
    /// <summary>
    /// Polling search order alternative, tag 9. Like the other value fields, it stays unchanged
    /// when a different alternative is selected.
    /// </summary>
    private PollingSearchOrderSet pollingSearchOrderSet_;
    private bool pollingSearchOrderSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="pollingSearchOrderSet", IsOptional=false, HasTag=true, Tag=9, HasDefaultValue=false)]
    public  PollingSearchOrderSet PollingSearchOrderSet
    {
      get 
      {
        return pollingSearchOrderSet_;
      }
      
      set 
      {
        selectPollingSearchOrderSet(value);
      }
      
    }
    
    public bool isPollingSearchOrderSetSelected()
    {
      return pollingSearchOrderSet_selected;
    }
    
    /// <summary>
    /// Same pattern as the other select methods: store the value, raise this flag, lower the other
    /// three. Add any new alternative to all four methods of this kind.
    /// </summary>
    public void selectPollingSearchOrderSet(PollingSearchOrderSet val)
    {
      pollingSearchOrderSet_ = val;
      pollingSearchOrderSet_selected = true;
      emdSuppresionEnableSet_selected = false;
      sleepModePollingFrequencySet_selected = false;
      sleepModeCardDetectionEnableSet_selected = false;
    }
    private SleepModePollingFrequencySet sleepModePollingFrequencySet_;
    private bool sleepModePollingFrequencySet_selected;
    
    /// <summary>
    /// Tag 13. The tags in this class are not consecutive, and the coder uses only the numbers
    /// given in these attributes.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="sleepModePollingFrequencySet", IsOptional=false, HasTag=true, Tag=13, HasDefaultValue=false)]
    public  SleepModePollingFrequencySet SleepModePollingFrequencySet
    {
      get 
      {
        return sleepModePollingFrequencySet_;
      }
      
      set 
      {
        selectSleepModePollingFrequencySet(value);
      }
      
    }
    
    public bool isSleepModePollingFrequencySetSelected()
    {
      return sleepModePollingFrequencySet_selected;
    }
    
    /// <summary>
    /// Selecting this alternative clears the EMD, polling search order and card detection flags but
    /// keeps their stored values.
    /// </summary>
    public void selectSleepModePollingFrequencySet(SleepModePollingFrequencySet val)
    {
      sleepModePollingFrequencySet_ = val;
      sleepModePollingFrequencySet_selected = true;
      emdSuppresionEnableSet_selected = false;
      pollingSearchOrderSet_selected = false;
      sleepModeCardDetectionEnableSet_selected = false;
    }
    private SleepModeCardDetectionEnableSet sleepModeCardDetectionEnableSet_;
    private bool sleepModeCardDetectionEnableSet_selected;
    
    /// <summary>
    /// Tag 14 is the highest tag in this choice. Its getter follows the same rule: read it only
    /// while isSleepModeCardDetectionEnableSetSelected is true.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="sleepModeCardDetectionEnableSet", IsOptional=false, HasTag=true, Tag=14, HasDefaultValue=false)]
    public  SleepModeCardDetectionEnableSet SleepModeCardDetectionEnableSet
    {
      get 
      {
        return sleepModeCardDetectionEnableSet_;
      }
      
      set 
      {
        selectSleepModeCardDetectionEnableSet(value);
      }
      
    }
    
    public bool isSleepModeCardDetectionEnableSetSelected()
    {
      return sleepModeCardDetectionEnableSet_selected;
    }
    
    /// <summary>
    /// Last of the four select methods. Each one clears exactly the three flags that are not its
    /// own.
    /// </summary>
    public void selectSleepModeCardDetectionEnableSet(SleepModeCardDetectionEnableSet val)
    {
      sleepModeCardDetectionEnableSet_ = val;
      sleepModeCardDetectionEnableSet_selected = true;
      emdSuppresionEnableSet_selected = false;
      pollingSearchOrderSet_selected = false;
      sleepModePollingFrequencySet_selected = false;
    }
    
    /// <summary>
    /// Does nothing: no element in this class has a default value, so an instance is left with no
    /// alternative selected.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Built once per type when the class is first used, from the factory instance and this class's
    /// own type, then shared by every instance.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactlessCommonSet));
    /// <summary>
    /// Returns the shared static metadata, so every instance hands back the same object.
    /// </summary>
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// CHOICE with a single alternative, tag 4, that wraps the contactless payload for a get request.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactlessSlotConfigurationGet")]
  public class ContactlessSlotConfigurationGet : org.bn.coders.IASN1PreparedElement
  {
    private ContactlessSlotConfigurationPayloadGet contactlessSlotConfigurationPayloadGet_;
    /// <summary>
    /// Starts false. A freshly created instance reports no selection until the select method or the
    /// setter runs.
    /// </summary>
    private bool contactlessSlotConfigurationPayloadGet_selected;
    
    /// <summary>
    /// Tag 4 matches the tag of the single alternative in ContactlessSlotConfigurationSet.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="contactlessSlotConfigurationPayloadGet", IsOptional=false, HasTag=true, Tag=4, HasDefaultValue=false)]
    public  ContactlessSlotConfigurationPayloadGet ContactlessSlotConfigurationPayloadGet
    {
      get 
      {
        return contactlessSlotConfigurationPayloadGet_;
      }
      
      set 
      {
        selectContactlessSlotConfigurationPayloadGet(value);
      }
      
    }
    
    public bool isContactlessSlotConfigurationPayloadGetSelected()
    {
      return contactlessSlotConfigurationPayloadGet_selected;
    }
    
    /// <summary>
    /// No sibling flags to clear because this is the only alternative. The method just stores the
    /// value and marks it selected, even when the value is null.
    /// </summary>
    public void selectContactlessSlotConfigurationPayloadGet(ContactlessSlotConfigurationPayloadGet val)
    {
      contactlessSlotConfigurationPayloadGet_ = val;
      contactlessSlotConfigurationPayloadGet_selected = true;
    }
    
    /// <summary>
    /// Empty, so a new instance stays unselected until a payload is assigned.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Metadata for this type, built once and shared by all instances.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactlessSlotConfigurationGet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// CHOICE of what to read from a contactless slot: the common settings or one of five card-family
  /// settings. It uses tags 0 and 2 through 6, and no alternative here uses tag 1.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactlessSlotConfigurationPayloadGet")]
  public class ContactlessSlotConfigurationPayloadGet : org.bn.coders.IASN1PreparedElement
  {
    private ContactlessCommonGet contactlessCommonGet_;
    /// <summary>
    /// One of six flags. The select methods below keep at most one of them true.
    /// </summary>
    private bool contactlessCommonGet_selected;
    
    /// <summary>
    /// Tag 0 is the lowest tag in this choice, and the next one used is 2.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="contactlessCommonGet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
    public  ContactlessCommonGet ContactlessCommonGet
    {
      get 
      {
        // Returns whatever was last stored, even after a different alternative was selected. Call
        // isContactlessCommonGetSelected first.
        return contactlessCommonGet_;
      }
      
      set 
      {
        selectContactlessCommonGet(value);
      }
      
    }
    
    public bool isContactlessCommonGetSelected()
    {
      return contactlessCommonGet_selected;
    }
    
    /// <summary>
    /// Stores the value, raises its own flag and lowers all five others. With six alternatives,
    /// each select method here clears five flags.
    /// </summary>
    public void selectContactlessCommonGet(ContactlessCommonGet val)
    {
      contactlessCommonGet_ = val;
      contactlessCommonGet_selected = true;
      // The five lines from here on clear the sibling flags and leave their stored values as they
      // are.
      iso14443aConfigGet_selected = false;
      iso14443bConfigGet_selected = false;
      iso15693ConfigGet_selected = false;
      felicaConfigGet_selected = false;
      iClassConfigGet_selected = false;
    }
    private Iso14443aConfigGet iso14443aConfigGet_;
    private bool iso14443aConfigGet_selected;
    
    /// <summary>
    /// Tag 2. Each alternative in this class has its own tag, and the coder relies on this to tell
    /// them apart.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="iso14443aConfigGet", IsOptional=false, HasTag=true, Tag=2, HasDefaultValue=false)]
    public  Iso14443aConfigGet Iso14443aConfigGet
    {
      get 
      {
        return iso14443aConfigGet_;
      }
      
      set 
      {
        selectIso14443aConfigGet(value);
      }
      
    }
    
    public bool isIso14443aConfigGetSelected()
    {
      return iso14443aConfigGet_selected;
    }
    
    /// <summary>
    /// Worked case: after selectContactlessCommonGet(c), calling this with a leaves only the
    /// iso14443a flag true, and ContactlessCommonGet still returns c.
    /// </summary>
    public void selectIso14443aConfigGet(Iso14443aConfigGet val)
    {
      iso14443aConfigGet_ = val;
      iso14443aConfigGet_selected = true;
      contactlessCommonGet_selected = false;
      iso14443bConfigGet_selected = false;
      iso15693ConfigGet_selected = false;
      felicaConfigGet_selected = false;
      iClassConfigGet_selected = false;
    }
    private Iso14443bConfigGet iso14443bConfigGet_;
    private bool iso14443bConfigGet_selected;
    
    [org.bn.attributes.ASN1Element(Name="iso14443bConfigGet", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
    public  Iso14443bConfigGet Iso14443bConfigGet
    {
      get 
      {
        return iso14443bConfigGet_;
      }
      
      set 
      {
        selectIso14443bConfigGet(value);
      }
      
    }
    
    public bool isIso14443bConfigGetSelected()
    {
      return iso14443bConfigGet_selected;
    }
    
    /// <summary>
    /// Same six-way pattern, with tag 3 for this alternative.
    /// </summary>
    public void selectIso14443bConfigGet(Iso14443bConfigGet val)
    {
      iso14443bConfigGet_ = val;
      iso14443bConfigGet_selected = true;
      contactlessCommonGet_selected = false;
      iso14443aConfigGet_selected = false;
      iso15693ConfigGet_selected = false;
      felicaConfigGet_selected = false;
      iClassConfigGet_selected = false;
    }
    private Iso15693ConfigGet iso15693ConfigGet_;
    private bool iso15693ConfigGet_selected;
    
    /// <summary>
    /// Tag 4 falls in the middle of the 2 to 6 range of card-family alternatives.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="iso15693ConfigGet", IsOptional=false, HasTag=true, Tag=4, HasDefaultValue=false)]
    public  Iso15693ConfigGet Iso15693ConfigGet
    {
      get 
      {
        return iso15693ConfigGet_;
      }
      
      set 
      {
        selectIso15693ConfigGet(value);
      }
      
    }
    
    public bool isIso15693ConfigGetSelected()
    {
      return iso15693ConfigGet_selected;
    }
    
    /// <summary>
    /// Clears the common, 14443a, 14443b, FeliCa and iClass flags so that only this one stays true.
    /// </summary>
    public void selectIso15693ConfigGet(Iso15693ConfigGet val)
    {
      iso15693ConfigGet_ = val;
      iso15693ConfigGet_selected = true;
      contactlessCommonGet_selected = false;
      iso14443aConfigGet_selected = false;
      iso14443bConfigGet_selected = false;
      felicaConfigGet_selected = false;
      iClassConfigGet_selected = false;
    }
    private FelicaConfigGet felicaConfigGet_;
    private bool felicaConfigGet_selected;
    
    [org.bn.attributes.ASN1Element(Name="felicaConfigGet", IsOptional=false, HasTag=true, Tag=5, HasDefaultValue=false)]
    public  FelicaConfigGet FelicaConfigGet
    {
      get 
      {
        return felicaConfigGet_;
      }
      
      set 
      {
        selectFelicaConfigGet(value);
      }
      
    }
    
    public bool isFelicaConfigGetSelected()
    {
      return felicaConfigGet_selected;
    }
    
    /// <summary>
    /// Tag 5 alternative. Like every select method here, it accepts null without checking.
    /// </summary>
    public void selectFelicaConfigGet(FelicaConfigGet val)
    {
      felicaConfigGet_ = val;
      felicaConfigGet_selected = true;
      contactlessCommonGet_selected = false;
      iso14443aConfigGet_selected = false;
      iso14443bConfigGet_selected = false;
      iso15693ConfigGet_selected = false;
      iClassConfigGet_selected = false;
    }
    private IClassConfigGet iClassConfigGet_;
    private bool iClassConfigGet_selected;
    
    /// <summary>
    /// Tag 6 is the highest tag in this choice.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="iClassConfigGet", IsOptional=false, HasTag=true, Tag=6, HasDefaultValue=false)]
    public  IClassConfigGet IClassConfigGet
    {
      get 
      {
        return iClassConfigGet_;
      }
      
      set 
      {
        selectIClassConfigGet(value);
      }
      
    }
    
    public bool isIClassConfigGetSelected()
    {
      return iClassConfigGet_selected;
    }
    
    /// <summary>
    /// Last of the six select methods. Keep the list of cleared flags in step with the fields if an
    /// alternative is added or removed.
    /// </summary>
    public void selectIClassConfigGet(IClassConfigGet val)
    {
      iClassConfigGet_ = val;
      iClassConfigGet_selected = true;
      contactlessCommonGet_selected = false;
      iso14443aConfigGet_selected = false;
      iso14443bConfigGet_selected = false;
      iso15693ConfigGet_selected = false;
      felicaConfigGet_selected = false;
    }
    
    /// <summary>
    /// Nothing to default, so no alternative is selected after this call.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Shared per-type coder metadata, created on first use of the class.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactlessSlotConfigurationPayloadGet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// Set-side counterpart of ContactlessSlotConfigurationPayloadGet, with the same six alternatives
  /// and the same tags (0 and 2 through 6).
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactlessSlotConfigurationPayloadSet")]
  public class ContactlessSlotConfigurationPayloadSet : org.bn.coders.IASN1PreparedElement
  {
    private ContactlessCommonSet contactlessCommonSet_;
    /// <summary>
    /// The select methods keep at most one of these six flags true. A new instance has all of them
    /// false.
    /// </summary>
    private bool contactlessCommonSet_selected;
    
    /// <summary>
    /// Tag 0. Its value type is the four-way ContactlessCommonSet choice, so selecting it nests a
    /// second choice inside this one.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="contactlessCommonSet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
    public  ContactlessCommonSet ContactlessCommonSet
    {
      get 
      {
        // Returns the stored value regardless of the flag, so a value left over from an earlier
        // selection can still come back.
        return contactlessCommonSet_;
      }
      
      set 
      {
        selectContactlessCommonSet(value);
      }
      
    }
    
    public bool isContactlessCommonSetSelected()
    {
      return contactlessCommonSet_selected;
    }
    
    /// <summary>
    /// The value passed in should already have one of its own alternatives selected, since this
    /// method does not look inside it.
    /// </summary>
    public void selectContactlessCommonSet(ContactlessCommonSet val)
    {
      contactlessCommonSet_ = val;
      contactlessCommonSet_selected = true;
      iso14443aConfigSet_selected = false;
      iso14443bConfigSet_selected = false;
      iso15693ConfigSet_selected = false;
      felicaConfigSet_selected = false;
      iClassConfigSet_selected = false;
    }
    private Iso14443aConfigSet iso14443aConfigSet_;
    private bool iso14443aConfigSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="iso14443aConfigSet", IsOptional=false, HasTag=true, Tag=2, HasDefaultValue=false)]
    public  Iso14443aConfigSet Iso14443aConfigSet
    {
      get 
      {
        return iso14443aConfigSet_;
      }
      
      set 
      {
        selectIso14443aConfigSet(value);
      }
      
    }
    
    public bool isIso14443aConfigSetSelected()
    {
      return iso14443aConfigSet_selected;
    }
    
    /// <summary>
    /// Worked case: after selectIso15693ConfigSet(v), calling this with a sets the iso14443a flag
    /// true and the iso15693 flag false, while Iso15693ConfigSet still returns v.
    /// </summary>
    public void selectIso14443aConfigSet(Iso14443aConfigSet val)
    {
      iso14443aConfigSet_ = val;
      iso14443aConfigSet_selected = true;
      contactlessCommonSet_selected = false;
      iso14443bConfigSet_selected = false;
      iso15693ConfigSet_selected = false;
      felicaConfigSet_selected = false;
      iClassConfigSet_selected = false;
    }
    private Iso14443bConfigSet iso14443bConfigSet_;
    private bool iso14443bConfigSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="iso14443bConfigSet", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
    public  Iso14443bConfigSet Iso14443bConfigSet
    {
      get 
      {
        return iso14443bConfigSet_;
      }
      
      set 
      {
        selectIso14443bConfigSet(value);
      }
      
    }
    
    public bool isIso14443bConfigSetSelected()
    {
      return iso14443bConfigSet_selected;
    }
    
    /// <summary>
    /// Tag 3 alternative. It clears the five other flags.
    /// </summary>
    public void selectIso14443bConfigSet(Iso14443bConfigSet val)
    {
      iso14443bConfigSet_ = val;
      iso14443bConfigSet_selected = true;
      contactlessCommonSet_selected = false;
      iso14443aConfigSet_selected = false;
      iso15693ConfigSet_selected = false;
      felicaConfigSet_selected = false;
      iClassConfigSet_selected = false;
    }
    private Iso15693ConfigSet iso15693ConfigSet_;
    private bool iso15693ConfigSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="iso15693ConfigSet", IsOptional=false, HasTag=true, Tag=4, HasDefaultValue=false)]
    public  Iso15693ConfigSet Iso15693ConfigSet
    {
      get 
      {
        return iso15693ConfigSet_;
      }
      
      set 
      {
        selectIso15693ConfigSet(value);
      }
      
    }
    
    public bool isIso15693ConfigSetSelected()
    {
      return iso15693ConfigSet_selected;
    }
    
    /// <summary>
    /// Tag 4 alternative. The stored values of the other alternatives are left in place.
    /// </summary>
    public void selectIso15693ConfigSet(Iso15693ConfigSet val)
    {
      iso15693ConfigSet_ = val;
      iso15693ConfigSet_selected = true;
      contactlessCommonSet_selected = false;
      iso14443aConfigSet_selected = false;
      iso14443bConfigSet_selected = false;
      felicaConfigSet_selected = false;
      iClassConfigSet_selected = false;
    }
    private FelicaConfigSet felicaConfigSet_;
    private bool felicaConfigSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="felicaConfigSet", IsOptional=false, HasTag=true, Tag=5, HasDefaultValue=false)]
    public  FelicaConfigSet FelicaConfigSet
    {
      get 
      {
        return felicaConfigSet_;
      }
      
      set 
      {
        selectFelicaConfigSet(value);
      }
      
    }
    
    public bool isFelicaConfigSetSelected()
    {
      return felicaConfigSet_selected;
    }
    
    /// <summary>
    /// Tag 5 alternative, following the same store, raise and clear steps.
    /// </summary>
    public void selectFelicaConfigSet(FelicaConfigSet val)
    {
      felicaConfigSet_ = val;
      felicaConfigSet_selected = true;
      contactlessCommonSet_selected = false;
      iso14443aConfigSet_selected = false;
      iso14443bConfigSet_selected = false;
      iso15693ConfigSet_selected = false;
      iClassConfigSet_selected = false;
    }
    private IClassConfigSet iClassConfigSet_;
    private bool iClassConfigSet_selected;
    
    /// <summary>
    /// Tag 6 is the highest tag in this choice, the same as on the Get side.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="iClassConfigSet", IsOptional=false, HasTag=true, Tag=6, HasDefaultValue=false)]
    public  IClassConfigSet IClassConfigSet
    {
      get 
      {
        return iClassConfigSet_;
      }
      
      set 
      {
        selectIClassConfigSet(value);
      }
      
    }
    
    public bool isIClassConfigSetSelected()
    {
      return iClassConfigSet_selected;
    }
    
    /// <summary>
    /// Last select method of this class. It clears all five flags except its own.
    /// </summary>
    public void selectIClassConfigSet(IClassConfigSet val)
    {
      iClassConfigSet_ = val;
      iClassConfigSet_selected = true;
      contactlessCommonSet_selected = false;
      iso14443aConfigSet_selected = false;
      iso14443bConfigSet_selected = false;
      iso15693ConfigSet_selected = false;
      felicaConfigSet_selected = false;
    }
    
    /// <summary>
    /// Empty, so nothing is selected after this call.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Per-type coder metadata, built once and shared by all instances.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactlessSlotConfigurationPayloadSet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// Top of the contactless set path: a one-alternative CHOICE whose tag 4 wraps
  /// ContactlessSlotConfigurationPayloadSet.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactlessSlotConfigurationSet")]
  public class ContactlessSlotConfigurationSet : org.bn.coders.IASN1PreparedElement
  {
    private ContactlessSlotConfigurationPayloadSet contactlessSlotConfigurationPayloadSet_;
    /// <summary>
    /// False until the payload is assigned, so an instance with no payload set reports no
    /// selection.
    /// </summary>
    private bool contactlessSlotConfigurationPayloadSet_selected;
    
    /// <summary>
    /// Same tag (4) as the Get-side wrapper ContactlessSlotConfigurationGet.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="contactlessSlotConfigurationPayloadSet", IsOptional=false, HasTag=true, Tag=4, HasDefaultValue=false)]
    public  ContactlessSlotConfigurationPayloadSet ContactlessSlotConfigurationPayloadSet
    {
      get 
      {
        return contactlessSlotConfigurationPayloadSet_;
      }
      
      set 
      {
        selectContactlessSlotConfigurationPayloadSet(value);
      }
      
    }
    
    public bool isContactlessSlotConfigurationPayloadSetSelected()
    {
      return contactlessSlotConfigurationPayloadSet_selected;
    }
    
    /// <summary>
    /// With a single alternative there is nothing to clear. This stores the value and marks it
    /// selected, even when it is null.
    /// </summary>
    public void selectContactlessSlotConfigurationPayloadSet(ContactlessSlotConfigurationPayloadSet val)
    {
      contactlessSlotConfigurationPayloadSet_ = val;
      contactlessSlotConfigurationPayloadSet_selected = true;
    }
    
    /// <summary>
    /// Does nothing, so the payload must be assigned explicitly.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Coder metadata for this type, shared across instances.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactlessSlotConfigurationSet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// One-alternative CHOICE for the contact slot get side. Its only alternative has tag 3 and holds
  /// a ReaderCapabilitiesGet value.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactSlotConfigurationGet")]
  public class ContactSlotConfigurationGet : org.bn.coders.IASN1PreparedElement
  {
    private ReaderCapabilitiesGet readerCapabilitiesGet_;
    /// <summary>
    /// Starts false, and only the select method or the setter raises it.
    /// </summary>
    private bool readerCapabilitiesGet_selected;
    
    /// <summary>
    /// Tag 3 matches the single alternative of ContactSlotConfigurationSet.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="readerCapabilitiesGet", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
    public  ReaderCapabilitiesGet ReaderCapabilitiesGet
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
    
    public bool isReaderCapabilitiesGetSelected()
    {
      return readerCapabilitiesGet_selected;
    }
    
    /// <summary>
    /// Stores the value and marks it selected without checking for null. There are no siblings to
    /// clear.
    /// </summary>
    public void selectReaderCapabilitiesGet(ReaderCapabilitiesGet val)
    {
      readerCapabilitiesGet_ = val;
      readerCapabilitiesGet_selected = true;
    }
    
    /// <summary>
    /// Empty, so no alternative is selected by default.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Per-type metadata, created on first use of the class.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactSlotConfigurationGet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// CHOICE of four contact-slot items to read, using tags 0, 2, 3 and 5. Its last alternative is
  /// ContactSlotEnableGet, a NULL type with no content.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactSlotConfigurationPayloadGet")]
  public class ContactSlotConfigurationPayloadGet : org.bn.coders.IASN1PreparedElement
  {
    private ExchangeLevelGet exchangeLevelGet_;
    /// <summary>
    /// One of four flags. Each select method below keeps at most one of them true.
    /// </summary>
    private bool exchangeLevelGet_selected;
    
    /// <summary>
    /// Tag 0. Tags 1 and 4 are not used by any alternative in this class.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="exchangeLevelGet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
    public  ExchangeLevelGet ExchangeLevelGet
    {
      get 
      {
        // Returns the stored value even when another alternative has since been selected. Check
        // isExchangeLevelGetSelected first.
        return exchangeLevelGet_;
      }
      
      set 
      {
        selectExchangeLevelGet(value);
      }
      
    }
    
    public bool isExchangeLevelGetSelected()
    {
      return exchangeLevelGet_selected;
    }
    
    /// <summary>
    /// Stores the value, raises its own flag and lowers the three others, which keeps the choice to
    /// a single alternative.
    /// </summary>
    public void selectExchangeLevelGet(ExchangeLevelGet val)
    {
      exchangeLevelGet_ = val;
      exchangeLevelGet_selected = true;
      voltageSequenceGet_selected = false;
      operatingModeGet_selected = false;
      contactSlotEnableGet_selected = false;
    }
    private VoltageSequenceGet voltageSequenceGet_;
    private bool voltageSequenceGet_selected;
    
    [org.bn.attributes.ASN1Element(Name="voltageSequenceGet", IsOptional=false, HasTag=true, Tag=2, HasDefaultValue=false)]
    public  VoltageSequenceGet VoltageSequenceGet
    {
      get 
      {
        return voltageSequenceGet_;
      }
      
      set 
      {
        selectVoltageSequenceGet(value);
      }
      
    }
    
    public bool isVoltageSequenceGetSelected()
    {
      return voltageSequenceGet_selected;
    }
    
    /// <summary>
    /// Worked case: after selectOperatingModeGet(o), calling this with v leaves only the voltage
    /// sequence flag true, and OperatingModeGet still returns o.
    /// </summary>
    public void selectVoltageSequenceGet(VoltageSequenceGet val)
    {
      voltageSequenceGet_ = val;
      voltageSequenceGet_selected = true;
      exchangeLevelGet_selected = false;
      operatingModeGet_selected = false;
      contactSlotEnableGet_selected = false;
    }
    private OperatingModeGet operatingModeGet_;
    private bool operatingModeGet_selected;
    
    [org.bn.attributes.ASN1Element(Name="operatingModeGet", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
    public  OperatingModeGet OperatingModeGet
    {
      get 
      {
        return operatingModeGet_;
      }
      
      set 
      {
        selectOperatingModeGet(value);
      }
      
    }
    
    public bool isOperatingModeGetSelected()
    {
      return operatingModeGet_selected;
    }
    
    /// <summary>
    /// Tag 3 alternative. It clears the exchange level, voltage sequence and slot enable flags.
    /// </summary>
    public void selectOperatingModeGet(OperatingModeGet val)
    {
      operatingModeGet_ = val;
      operatingModeGet_selected = true;
      exchangeLevelGet_selected = false;
      voltageSequenceGet_selected = false;
      contactSlotEnableGet_selected = false;
    }
    private ContactSlotEnableGet contactSlotEnableGet_;
    private bool contactSlotEnableGet_selected;
    
    /// <summary>
    /// Tag 5. The value is a ContactSlotEnableGet, which carries no fields, so the selected flag is
    /// what tells this alternative apart.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="contactSlotEnableGet", IsOptional=false, HasTag=true, Tag=5, HasDefaultValue=false)]
    public  ContactSlotEnableGet ContactSlotEnableGet
    {
      get 
      {
        return contactSlotEnableGet_;
      }
      
      set 
      {
        selectContactSlotEnableGet(value);
      }
      
    }
    
    public bool isContactSlotEnableGetSelected()
    {
      return contactSlotEnableGet_selected;
    }
    
    /// <summary>
    /// Last of the four select methods here. Update each method's list of cleared flags if
    /// alternatives change.
    /// </summary>
    public void selectContactSlotEnableGet(ContactSlotEnableGet val)
    {
      contactSlotEnableGet_ = val;
      contactSlotEnableGet_selected = true;
      exchangeLevelGet_selected = false;
      voltageSequenceGet_selected = false;
      operatingModeGet_selected = false;
    }
    
    /// <summary>
    /// Nothing to default, so nothing is selected after this call.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Shared coder metadata for this type.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactSlotConfigurationPayloadGet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// Set-side counterpart of ContactSlotConfigurationPayloadGet, with the same four alternatives
  /// and the same tags (0, 2, 3 and 5).
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactSlotConfigurationPayloadSet")]
  public class ContactSlotConfigurationPayloadSet : org.bn.coders.IASN1PreparedElement
  {
    private ExchangeLevelSet exchangeLevelSet_;
    /// <summary>
    /// At most one of the four flags in this class is true after any select call, and all four are
    /// false at first.
    /// </summary>
    private bool exchangeLevelSet_selected;
    
    /// <summary>
    /// Tag 0, the same as exchangeLevelGet on the Get side.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="exchangeLevelSet", IsOptional=false, HasTag=true, Tag=0, HasDefaultValue=false)]
    public  ExchangeLevelSet ExchangeLevelSet
    {
      get 
      {
        // Returns the stored value regardless of the flag. Check isExchangeLevelSetSelected before
        // using it.
        return exchangeLevelSet_;
      }
      
      set 
      {
        selectExchangeLevelSet(value);
      }
      
    }
    
    public bool isExchangeLevelSetSelected()
    {
      return exchangeLevelSet_selected;
    }
    
    /// <summary>
    /// Stores the value and clears the voltage sequence, operating mode and slot enable flags.
    /// Their stored values are not erased.
    /// </summary>
    public void selectExchangeLevelSet(ExchangeLevelSet val)
    {
      exchangeLevelSet_ = val;
      exchangeLevelSet_selected = true;
      voltageSequenceSet_selected = false;
      operatingModeSet_selected = false;
      contactSlotEnableSet_selected = false;
    }
    private VoltageSequenceSet voltageSequenceSet_;
    private bool voltageSequenceSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="voltageSequenceSet", IsOptional=false, HasTag=true, Tag=2, HasDefaultValue=false)]
    public  VoltageSequenceSet VoltageSequenceSet
    {
      get 
      {
        return voltageSequenceSet_;
      }
      
      set 
      {
        selectVoltageSequenceSet(value);
      }
      
    }
    
    public bool isVoltageSequenceSetSelected()
    {
      return voltageSequenceSet_selected;
    }
    
    /// <summary>
    /// Tag 2 alternative. Like the others, it marks a null value as selected without checking.
    /// </summary>
    public void selectVoltageSequenceSet(VoltageSequenceSet val)
    {
      voltageSequenceSet_ = val;
      voltageSequenceSet_selected = true;
      exchangeLevelSet_selected = false;
      operatingModeSet_selected = false;
      contactSlotEnableSet_selected = false;
    }
    private OperatingModeSet operatingModeSet_;
    private bool operatingModeSet_selected;
    
    [org.bn.attributes.ASN1Element(Name="operatingModeSet", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
    public  OperatingModeSet OperatingModeSet
    {
      get 
      {
        return operatingModeSet_;
      }
      
      set 
      {
        selectOperatingModeSet(value);
      }
      
    }
    
    public bool isOperatingModeSetSelected()
    {
      return operatingModeSet_selected;
    }
    
    /// <summary>
    /// Worked case: after selectContactSlotEnableSet(s), calling this with m leaves only the
    /// operating mode flag true, while ContactSlotEnableSet still returns s.
    /// </summary>
    public void selectOperatingModeSet(OperatingModeSet val)
    {
      operatingModeSet_ = val;
      operatingModeSet_selected = true;
      exchangeLevelSet_selected = false;
      voltageSequenceSet_selected = false;
      contactSlotEnableSet_selected = false;
    }
    private ContactSlotEnableSet contactSlotEnableSet_;
    private bool contactSlotEnableSet_selected;
    
    /// <summary>
    /// Tag 5 is the highest tag in this choice.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="contactSlotEnableSet", IsOptional=false, HasTag=true, Tag=5, HasDefaultValue=false)]
    public  ContactSlotEnableSet ContactSlotEnableSet
    {
      get 
      {
        return contactSlotEnableSet_;
      }
      
      set 
      {
        selectContactSlotEnableSet(value);
      }
      
    }
    
    public bool isContactSlotEnableSetSelected()
    {
      return contactSlotEnableSet_selected;
    }
    
    /// <summary>
    /// Last select method of this class. It lowers every flag except its own.
    /// </summary>
    public void selectContactSlotEnableSet(ContactSlotEnableSet val)
    {
      contactSlotEnableSet_ = val;
      contactSlotEnableSet_selected = true;
      exchangeLevelSet_selected = false;
      voltageSequenceSet_selected = false;
      operatingModeSet_selected = false;
    }
    
    /// <summary>
    /// Empty, so the payload starts with no alternative selected.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Coder metadata for this type, built once when the class is first used.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactSlotConfigurationPayloadSet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// One-alternative CHOICE for the contact slot set side. Its only alternative has tag 3 and holds
  /// a ReaderCapabilitiesSet value.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Choice(Name="ContactSlotConfigurationSet")]
  public class ContactSlotConfigurationSet : org.bn.coders.IASN1PreparedElement
  {
    private ReaderCapabilitiesSet readerCapabilitiesSet_;
    /// <summary>
    /// Raised only by the select method or the property setter, and false on a new instance.
    /// </summary>
    private bool readerCapabilitiesSet_selected;
    
    /// <summary>
    /// Tag 3, the same as the Get-side wrapper ContactSlotConfigurationGet.
    /// </summary>
    [org.bn.attributes.ASN1Element(Name="readerCapabilitiesSet", IsOptional=false, HasTag=true, Tag=3, HasDefaultValue=false)]
    public  ReaderCapabilitiesSet ReaderCapabilitiesSet
    {
      get 
      {
        return readerCapabilitiesSet_;
      }
      
      set 
      {
        selectReaderCapabilitiesSet(value);
      }
      
    }
    
    public bool isReaderCapabilitiesSetSelected()
    {
      return readerCapabilitiesSet_selected;
    }
    
    /// <summary>
    /// Single alternative, so no sibling flags to clear. It stores the value and marks it selected.
    /// </summary>
    public void selectReaderCapabilitiesSet(ReaderCapabilitiesSet val)
    {
      readerCapabilitiesSet_ = val;
      readerCapabilitiesSet_selected = true;
    }
    
    /// <summary>
    /// Does nothing, so the reader capabilities value must be assigned explicitly.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Per-type coder metadata, shared across instances.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactSlotConfigurationSet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
  
  /// <summary>
  /// ASN.1 NULL type with no fields. When it is chosen inside ContactSlotConfigurationPayloadGet,
  /// its presence is the whole content.
  /// </summary>
  [org.bn.attributes.ASN1PreparedElement]
  [org.bn.attributes.ASN1Null(Name="ContactSlotEnableGet")]
  public class ContactSlotEnableGet : org.bn.coders.IASN1PreparedElement
  {
    /// <summary>
    /// Empty because a NULL value has nothing to initialise.
    /// </summary>
    public void initWithDefaults()
    {
    }
    
    /// <summary>
    /// Built once from this type. Even a type with no fields needs this metadata for the coder.
    /// </summary>
    private static  org.bn.coders.IASN1PreparedElementData preparedData = org.bn.CoderFactory.getInstance().newPreparedElementData(typeof(ContactSlotEnableGet));
    public  org.bn.coders.IASN1PreparedElementData PreparedData
    {
      get 
      {
        return preparedData;
      }
      
    }
  }
}
