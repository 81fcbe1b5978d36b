using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       Iso14443aConfigSet ::= CHOICE {
     *         iso14443aEnableSet [0] Iso14443aEnableSet,
     *         iso14443aRxTxBaudRateSet [1] Iso14443aRxTxBaudRateSet,
     *         mifareKeyCacheSet [3] MifareKeyCacheSet,
     *         mifarePreferredSet [4] MifarePreferredSet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "Iso14443aConfigSet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class Iso14443aConfigSet : IASN1PreparedElement {
                
        /// <summary>
        /// Built once for the type and shared across instances, so selection state never lives
        /// here.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443aConfigSet));
        
        /// <summary>
        /// The tags 0, 1, 3 and 4 match the get variant, so each setting is named by the same tag
        /// in both directions.
        /// </summary>
        [org.bn.attributes.ASN1Element(Name = "iso14443aEnableSet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false)]
        public Iso14443aEnableSet Iso14443aEnableSet
        {
            get { 
                return iso14443aEnableSet_;
            }        
            set {
                // Assigning through the property selects this alternative and clears the others,
                // so only the last property set is sent.
                selectIso14443aEnableSet(value);
            }
        }
        
        /// <summary>
        /// The value field alone does not show which alternative is chosen; the flag beside it
        /// does.
        /// </summary>
        private Iso14443aEnableSet iso14443aEnableSet_;
        private bool iso14443aEnableSet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iso14443aRxTxBaudRateSet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false)]
        public Iso14443aRxTxBaudRateSet Iso14443aRxTxBaudRateSet
        {
            get { 
                return iso14443aRxTxBaudRateSet_;
            }        
            set {
                selectIso14443aRxTxBaudRateSet(value);
            }
        }
        
        private Iso14443aRxTxBaudRateSet iso14443aRxTxBaudRateSet_;
        private bool iso14443aRxTxBaudRateSet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "mifareKeyCacheSet", IsOptional =  false , HasTag =  true, Tag = 3, HasDefaultValue =  false)]
        public MifareKeyCacheSet MifareKeyCacheSet
        {
            get { 
                return mifareKeyCacheSet_;
            }        
            set {
                selectMifareKeyCacheSet(value);
            }
        }
        
        private MifareKeyCacheSet mifareKeyCacheSet_;
        private bool mifareKeyCacheSet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "mifarePreferredSet", IsOptional =  false , HasTag =  true, Tag = 4, HasDefaultValue =  false)]
        public MifarePreferredSet MifarePreferredSet
        {
            get { 
                return mifarePreferredSet_;
            }        
            set {
                selectMifarePreferredSet(value);
            }
        }
        
        private MifarePreferredSet mifarePreferredSet_;
        private bool mifarePreferredSet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iso14443aEnableSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14443aEnableSetSelected() {
            return iso14443aEnableSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14443aEnableSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14443aEnableSet(Iso14443aEnableSet val) {
            // Null is accepted; the coder then meets a selected alternative that holds no value.
            this.iso14443aEnableSet_ = val;
            iso14443aEnableSet_selected = true;
            
            // Clearing the other flags keeps at most one alternative selected, which a CHOICE
            // requires; their stored values remain.
            iso14443aRxTxBaudRateSet_selected = false;
            mifareKeyCacheSet_selected = false;
            mifarePreferredSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iso14443aRxTxBaudRateSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14443aRxTxBaudRateSetSelected() {
            return iso14443aRxTxBaudRateSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14443aRxTxBaudRateSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14443aRxTxBaudRateSet(Iso14443aRxTxBaudRateSet val) {
            this.iso14443aRxTxBaudRateSet_ = val;
            iso14443aRxTxBaudRateSet_selected = true;
            
            // Keeps the one-selected rule; drop any of these and an earlier choice could remain
            // selected beside this one.
            iso14443aEnableSet_selected = false;
            mifareKeyCacheSet_selected = false;
            mifarePreferredSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'mifareKeyCacheSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isMifareKeyCacheSetSelected() {
            return mifareKeyCacheSet_selected;
        }
        
        /**
         * 
         *      Sets the 'mifareKeyCacheSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectMifareKeyCacheSet(MifareKeyCacheSet val) {
            this.mifareKeyCacheSet_ = val;
            mifareKeyCacheSet_selected = true;
            
            iso14443aEnableSet_selected = false;
            iso14443aRxTxBaudRateSet_selected = false;
            mifarePreferredSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'mifarePreferredSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isMifarePreferredSetSelected() {
            return mifarePreferredSet_selected;
        }
        
        /**
         * 
         *      Sets the 'mifarePreferredSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectMifarePreferredSet(MifarePreferredSet val) {
            this.mifarePreferredSet_ = val;
            mifarePreferredSet_selected = true;
            
            // Leaves the other alternatives' stored values untouched, so read their flags rather
            // than their fields to know what is chosen.
            iso14443aEnableSet_selected = false;
            iso14443aRxTxBaudRateSet_selected = false;
            mifareKeyCacheSet_selected = false;
        }
        
        
        
        public void initWithDefaults() {
        }
    }
}
