/*
 * Declares ASN.1 data classes for the BinaryNotes (org.bn) coder: two NULL-typed message markers,
 * a boxed boolean, a four-way CHOICE for reading contactless common settings, and two module
 * marker classes that record a tagging mode. Each element class builds its coder metadata once
 * from its own attributes through CoderFactory and returns it from PreparedData. The coder
 * therefore works from per-type data rather than per-instance data. The CHOICE class keeps one
 * value field and one selected flag per alternative. Every select method sets its own flag and
 * clears the other three.
 */
using  org.bn;
using  org.bn.attributes; 
using  org.bn.attributes.constraint;
using  org.bn.coders; 
using  org.bn.types; 
namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
  namespace ASN1 
  {
    /// <summary>
    /// Encoded as an ASN.1 NULL, so the class has no fields. It carries meaning only by being
    /// present in whichever parent field holds it.
    /// </summary>
    [ASN1Null(Name="ActivateBootloader")]
    [ASN1PreparedElement]
    public class ActivateBootloader : IASN1PreparedElement
    {
            /// <summary>
            /// Built once, when the type is first initialised, and shared by every instance. The
            /// coder gets the ASN1 attributes on this class through this object, not from the
            /// instance.
            /// </summary>
            private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ActivateBootloader));
            
            
            /// <summary>
            /// Nothing to default, since a NULL element holds no value.
            /// </summary>
            public void initWithDefaults() 
            {
            }
            public IASN1PreparedElementData PreparedData
            {
                 get{ return preparedData;}
            }
            
            
            public ActivateBootloader () 
            {
            }
                    
    }    
  }
}


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
  namespace ASN1 
  {
    /// <summary>
    /// IsImplicitTags = true makes this module's tags implicit. Under ASN.1 rules an implicit tag
    /// replaces the element's own tag instead of wrapping it. AVIATOR_ASN1 below sets the opposite
    /// mode.
    /// </summary>
    [ASN1Module(Name="APOLLO_ASN1", IsImplicitTags = true)]
    public class APOLLO_ASN1
    {
            public APOLLO_ASN1 () 
            {
            }
    }
  }
}


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
  namespace ASN1 
  {
    /// <summary>
    /// Same shape as ActivateBootloader: a NULL with no content, with metadata prepared once per
    /// type.
    /// </summary>
    [ASN1Null(Name="ApplyChanges")]
    [ASN1PreparedElement]
    public class ApplyChanges : IASN1PreparedElement
    {
            private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ApplyChanges));
            
            
            public void initWithDefaults() 
            {
            }
            public IASN1PreparedElementData PreparedData
            {
                 get{ return preparedData;}
            }
            
            
            public ApplyChanges () 
            {
            }
                    
    }    
  }
}


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
  namespace ASN1 
  {
    /// <summary>
    /// Explicit tagging: each tag wraps the element's own encoding. The same tag numbers therefore
    /// produce different bytes here than in an implicit-tag module.
    /// </summary>
    [ASN1Module(Name="AVIATOR_ASN1", IsImplicitTags = false)]
    public class AVIATOR_ASN1
    {
            public AVIATOR_ASN1 () 
            {
            }
    }
  }
}


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
  namespace ASN1 
  {
    /// <summary>
    /// Boxed type: wraps a single ASN.1 BOOLEAN so that it can stand as a named type. The attribute
    /// on Value names the inner BOOLEAN.
    /// </summary>
    [ASN1BoxedType(Name="BooleanValue")]
    [ASN1PreparedElement]
    public class BooleanValue : IASN1PreparedElement
    {
            /// <summary>
            /// Stays false until it is set, for example after new BooleanValue().
            /// </summary>
            private  bool val;
            
            [ASN1Boolean( Name = "BooleanValue" )]		
            public bool Value
            {
                get { return val;}
                set	{ val = value;}
            }
            
            public BooleanValue () 
            {
            }

            /// <summary>
            /// Goes through the Value setter. new BooleanValue(true) holds true for encoding.
            /// </summary>
            public BooleanValue ( bool value ) 
            {
                Value = value;
            }
            
            /// <summary>
            /// Shared by all BooleanValue instances, like the prepared data of the NULL classes
            /// above.
            /// </summary>
            private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(BooleanValue));
            
            
            public void initWithDefaults() 
            {
            }
            public IASN1PreparedElementData PreparedData
            {
                 get{ return preparedData;}
            }
            
            
                    
    }    
  }
}


namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests
{
  namespace ASN1 
  {
    /// <summary>
    /// ASN.1 CHOICE. A fresh instance has all four flags false, so no alternative is selected until
    /// a select method or a property setter runs. The flags, not the value fields, record which
    /// alternative is chosen.
    /// </summary>
    [ASN1Choice(Name="ContactlessCommonGet")]
    [ASN1PreparedElement]
    public class ContactlessCommonGet : IASN1PreparedElement
    {        
            private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ContactlessCommonGet));
            
            /// <summary>
            /// Each alternative pairs a value field with a flag. isEmdSuppresionEnableGetSelected
            /// reports the flag and ignores whether the field is null.
            /// </summary>
            private  EmdSupressionEnableGet emdSuppresionEnableGet_;
            private  bool emdSuppresionEnableGet_selected;
            
                /// <summary>
                /// Context tag 7. Tags 7, 9, 13 and 14 distinguish the four alternatives when
                /// encoded.
                /// </summary>
                [ASN1Element( Name="emdSuppresionEnableGet", IsOptional =  false , HasTag =  true, Tag = 7, HasDefaultValue =  false ) ]		
            public  EmdSupressionEnableGet EmdSuppresionEnableGet
            {
                    get {
                        return this.emdSuppresionEnableGet_;
                    }
                    // Assigning the property is the same as calling selectEmdSuppresionEnableGet,
                    // so it also deselects the other alternatives. Assigning null still marks this
                    // alternative as selected.
                    set {
                        selectEmdSuppresionEnableGet(value);
                    }}
                
			
			
            
            private  PollingSearchOrderGet pollingSearchOrderGet_;
            private  bool pollingSearchOrderGet_selected;
            
                [ASN1Element( Name="pollingSearchOrderGet", IsOptional =  false , HasTag =  true, Tag = 9, HasDefaultValue =  false ) ]		
            public  PollingSearchOrderGet PollingSearchOrderGet
            {
                    get {
                        return this.pollingSearchOrderGet_;
                    }
                    set {
                        selectPollingSearchOrderGet(value);
                    }}
                
			
			
            
            private  SleepModePollingFrequencyGet sleepModePollingFrequencyGet_;
            private  bool sleepModePollingFrequencyGet_selected;
            
                [ASN1Element( Name="sleepModePollingFrequencyGet", IsOptional =  false , HasTag =  true, Tag = 13, HasDefaultValue =  false ) ]		
            public  SleepModePollingFrequencyGet SleepModePollingFrequencyGet
            {
                    get {
                        return this.sleepModePollingFrequencyGet_;
                    }
                    set {
                        selectSleepModePollingFrequencyGet(value);
                    }}
                
			
			
            
            private  SleepModeCardDetectionEnableGet sleepModeCardDetectionEnableGet_;
            private  bool sleepModeCardDetectionEnableGet_selected;
            
                [ASN1Element( Name="sleepModeCardDetectionEnableGet", IsOptional =  false , HasTag =  true, Tag = 14, HasDefaultValue =  false ) ]		
            public  SleepModeCardDetectionEnableGet SleepModeCardDetectionEnableGet
            {
                    get {
                        return this.sleepModeCardDetectionEnableGet_;
                    }
                    set {
                        selectSleepModeCardDetectionEnableGet(value);
                    }}
                
			
					
            public bool isEmdSuppresionEnableGetSelected() {
                 return this.emdSuppresionEnableGet_selected;
            }
            
            /// <summary>
            /// Stores the value and makes this the only selected alternative. Values stored earlier
            /// for other alternatives stay in their fields but are no longer reported as selected.
            /// For example, select polling search order and then EMD suppression: afterwards only
            /// isEmdSuppresionEnableGetSelected returns true.
            /// </summary>
            public void selectEmdSuppresionEnableGet(EmdSupressionEnableGet val) {
                 this.emdSuppresionEnableGet_ = val;
                 this.emdSuppresionEnableGet_selected = true;
                        this.pollingSearchOrderGet_selected = false;
                        this.sleepModePollingFrequencyGet_selected = false;
                        this.sleepModeCardDetectionEnableGet_selected = false;
            }
            

            

            
            public bool isPollingSearchOrderGetSelected() {
                 return this.pollingSearchOrderGet_selected;
            }
            
            /// <summary>
            /// Same pattern: set this flag and clear the other three. Each select method has to
            /// clear every other flag, or two alternatives would report as selected at once.
            /// </summary>
            public void selectPollingSearchOrderGet(PollingSearchOrderGet val) {
                 this.pollingSearchOrderGet_ = val;
                 this.pollingSearchOrderGet_selected = true;
                        this.emdSuppresionEnableGet_selected = false;
                        this.sleepModePollingFrequencyGet_selected = false;
                        this.sleepModeCardDetectionEnableGet_selected = false;
            }
            

            

            
            public bool isSleepModePollingFrequencyGetSelected() {
                 return this.sleepModePollingFrequencyGet_selected;
            }
            
            public void selectSleepModePollingFrequencyGet(SleepModePollingFrequencyGet val) {
                 this.sleepModePollingFrequencyGet_ = val;
                 this.sleepModePollingFrequencyGet_selected = true;
                        this.emdSuppresionEnableGet_selected = false;
                        this.pollingSearchOrderGet_selected = false;
                        this.sleepModeCardDetectionEnableGet_selected = false;
            }
            

            

            
            public bool isSleepModeCardDetectionEnableGetSelected() {
                 return this.sleepModeCardDetectionEnableGet_selected;
            }
            
            /// <summary>
            /// If an alternative is added, every select method needs a line that clears its flag,
            /// and this one too.
            /// </summary>
            public void selectSleepModeCardDetectionEnableGet(SleepModeCardDetectionEnableGet val) {
                 this.sleepModeCardDetectionEnableGet_ = val;
                 this.sleepModeCardDetectionEnableGet_selected = true;
                        this.emdSuppresionEnableGet_selected = false;
                        this.pollingSearchOrderGet_selected = false;
                        this.sleepModePollingFrequencyGet_selected = false;
            }
            

            

                        
            /// <summary>
            /// Applies no defaults, so the choice stays unselected.
            /// </summary>
            public void initWithDefaults() 
            {
            }
            public IASN1PreparedElementData PreparedData
            {
                 get{ return preparedData;}
            }
            
            
            public ContactlessCommonGet () 
            {
            }
                    
    }    
  }
}
