using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       Iso14443bConfigSet ::= CHOICE {
     *         iso14443bEnableSet [0] Iso14443bEnableSet,
     *         iso14bRxTxBaudRateSet [1] Iso14443bRxTxBaudRateSet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "Iso14443bConfigSet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class Iso14443bConfigSet : IASN1PreparedElement {
                
        /// <summary>
        /// Built once for the type and shared across instances, so selection state never lives
        /// here.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443bConfigSet));
        
        [org.bn.attributes.ASN1Element(Name = "iso14443bEnableSet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false)]
        public Iso14443bEnableSet Iso14443bEnableSet
        {
            get { 
                return iso14443bEnableSet_;
            }        
            set {
                selectIso14443bEnableSet(value);
            }
        }
        
        private Iso14443bEnableSet iso14443bEnableSet_;
        private bool iso14443bEnableSet_selected;
        
        /// <summary>
        /// The element name is the short form iso14bRxTxBaudRateSet and must match the get
        /// variant's naming.
        /// </summary>
        [org.bn.attributes.ASN1Element(Name = "iso14bRxTxBaudRateSet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false)]
        public Iso14443bRxTxBaudRateSet Iso14bRxTxBaudRateSet
        {
            get { 
                return iso14bRxTxBaudRateSet_;
            }        
            set {
                // Assigning through the property selects this alternative and clears the other
                // one.
                selectIso14bRxTxBaudRateSet(value);
            }
        }
        
        private Iso14443bRxTxBaudRateSet iso14bRxTxBaudRateSet_;
        private bool iso14bRxTxBaudRateSet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iso14443bEnableSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14443bEnableSetSelected() {
            return iso14443bEnableSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14443bEnableSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14443bEnableSet(Iso14443bEnableSet val) {
            this.iso14443bEnableSet_ = val;
            // Selecting one alternative clears the other's flag; the other's old value is kept but
            // no longer selected.
            iso14443bEnableSet_selected = true;
            
            iso14bRxTxBaudRateSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iso14bRxTxBaudRateSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14bRxTxBaudRateSetSelected() {
            return iso14bRxTxBaudRateSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14bRxTxBaudRateSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14bRxTxBaudRateSet(Iso14443bRxTxBaudRateSet val) {
            this.iso14bRxTxBaudRateSet_ = val;
            iso14bRxTxBaudRateSet_selected = true;
            
            // Without this reset both flags could be true after switching choices, which a CHOICE
            // must never have.
            iso14443bEnableSet_selected = false;
        }
        
        
        
        public void initWithDefaults() {
        }
    }
}
