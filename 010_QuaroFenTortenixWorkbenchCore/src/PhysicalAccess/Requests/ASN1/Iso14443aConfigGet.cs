using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       Iso14443aConfigGet ::= CHOICE {
     *         iso14443aEnableGet [0] Iso14443aEnableGet,
     *         iso14443aRxTxBaudRateGet [1] Iso14443aRxTxBaudRateGet,
     *         mifareKeyCacheGet [3] MifareKeyCacheGet,
     *         mifarePreferredGet [4] MifarePreferredGet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "Iso14443aConfigGet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class Iso14443aConfigGet : IASN1PreparedElement {
                
        /// <summary>
        /// Built once for the type and shared across instances, so selection state never lives
        /// here.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443aConfigGet));
        
        /// <summary>
        /// The tags are 0, 1, 3 and 4 with 2 unused; keep them as listed, because the wire form
        /// depends on them.
        /// </summary>
        [org.bn.attributes.ASN1Element(Name = "iso14443aEnableGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false)]
        public Iso14443aEnableGet Iso14443aEnableGet
        {
            get { 
                return iso14443aEnableGet_;
            }        
            set {
                // Assigning through the property selects this alternative and clears the others,
                // so only the last property set counts.
                selectIso14443aEnableGet(value);
            }
        }
        
        /// <summary>
        /// The value field alone does not show which alternative is chosen; the flag beside it
        /// does.
        /// </summary>
        private Iso14443aEnableGet iso14443aEnableGet_;
        private bool iso14443aEnableGet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iso14443aRxTxBaudRateGet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false)]
        public Iso14443aRxTxBaudRateGet Iso14443aRxTxBaudRateGet
        {
            get { 
                return iso14443aRxTxBaudRateGet_;
            }        
            set {
                selectIso14443aRxTxBaudRateGet(value);
            }
        }
        
        private Iso14443aRxTxBaudRateGet iso14443aRxTxBaudRateGet_;
        private bool iso14443aRxTxBaudRateGet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "mifareKeyCacheGet", IsOptional =  false , HasTag =  true, Tag = 3, HasDefaultValue =  false)]
        public MifareKeyCacheGet MifareKeyCacheGet
        {
            get { 
                return mifareKeyCacheGet_;
            }        
            set {
                selectMifareKeyCacheGet(value);
            }
        }
        
        private MifareKeyCacheGet mifareKeyCacheGet_;
        private bool mifareKeyCacheGet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "mifarePreferredGet", IsOptional =  false , HasTag =  true, Tag = 4, HasDefaultValue =  false)]
        public MifarePreferredGet MifarePreferredGet
        {
            get { 
                return mifarePreferredGet_;
            }        
            set {
                selectMifarePreferredGet(value);
            }
        }
        
        private MifarePreferredGet mifarePreferredGet_;
        private bool mifarePreferredGet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iso14443aEnableGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14443aEnableGetSelected() {
            return iso14443aEnableGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14443aEnableGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14443aEnableGet(Iso14443aEnableGet val) {
            // Selection needs no value, since the chosen alternative is an ASN.1 NULL type.
            this.iso14443aEnableGet_ = val;
            iso14443aEnableGet_selected = true;
            
            // Clearing the other flags keeps at most one alternative selected, which a CHOICE
            // requires; their stored values remain.
            iso14443aRxTxBaudRateGet_selected = false;
            mifareKeyCacheGet_selected = false;
            mifarePreferredGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iso14443aRxTxBaudRateGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14443aRxTxBaudRateGetSelected() {
            return iso14443aRxTxBaudRateGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14443aRxTxBaudRateGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14443aRxTxBaudRateGet(Iso14443aRxTxBaudRateGet val) {
            this.iso14443aRxTxBaudRateGet_ = val;
            iso14443aRxTxBaudRateGet_selected = true;
            
            // Keeps the one-selected rule; drop any of these and an earlier choice could remain
            // selected beside this one.
            iso14443aEnableGet_selected = false;
            mifareKeyCacheGet_selected = false;
            mifarePreferredGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'mifareKeyCacheGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isMifareKeyCacheGetSelected() {
            return mifareKeyCacheGet_selected;
        }
        
        /**
         * 
         *      Sets the 'mifareKeyCacheGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectMifareKeyCacheGet(MifareKeyCacheGet val) {
            this.mifareKeyCacheGet_ = val;
            mifareKeyCacheGet_selected = true;
            
            iso14443aEnableGet_selected = false;
            iso14443aRxTxBaudRateGet_selected = false;
            mifarePreferredGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'mifarePreferredGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isMifarePreferredGetSelected() {
            return mifarePreferredGet_selected;
        }
        
        /**
         * 
         *      Sets the 'mifarePreferredGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectMifarePreferredGet(MifarePreferredGet val) {
            this.mifarePreferredGet_ = val;
            mifarePreferredGet_selected = true;
            
            // Leaves the other alternatives' stored values untouched, so read their flags rather
            // than their fields to know what is chosen.
            iso14443aEnableGet_selected = false;
            iso14443aRxTxBaudRateGet_selected = false;
            mifareKeyCacheGet_selected = false;
        }
        
        
        
        public void initWithDefaults() {
        }
    }
}
