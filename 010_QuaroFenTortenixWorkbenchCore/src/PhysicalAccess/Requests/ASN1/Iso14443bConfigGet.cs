using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       Iso14443bConfigGet ::= CHOICE {
     *         iso14443bEnableGet [0] Iso14443bEnableGet,
     *         iso14bRxTxBaudRateGet [1] Iso14443bRxTxBaudRateGet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "Iso14443bConfigGet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class Iso14443bConfigGet : IASN1PreparedElement {
                
        /// <summary>
        /// Built once for the type and shared across instances, so selection state never lives
        /// here.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443bConfigGet));
        
        [org.bn.attributes.ASN1Element(Name = "iso14443bEnableGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false)]
        public Iso14443bEnableGet Iso14443bEnableGet
        {
            get { 
                return iso14443bEnableGet_;
            }        
            set {
                selectIso14443bEnableGet(value);
            }
        }
        
        private Iso14443bEnableGet iso14443bEnableGet_;
        private bool iso14443bEnableGet_selected;
        
        /// <summary>
        /// The ASN.1 element name is the short form iso14bRxTxBaudRateGet while the type is
        /// Iso14443bRxTxBaudRateGet; the coder matches on the name given here.
        /// </summary>
        [org.bn.attributes.ASN1Element(Name = "iso14bRxTxBaudRateGet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false)]
        public Iso14443bRxTxBaudRateGet Iso14bRxTxBaudRateGet
        {
            get { 
                return iso14bRxTxBaudRateGet_;
            }        
            set {
                // Assigning through the property selects this alternative and clears the other
                // one.
                selectIso14bRxTxBaudRateGet(value);
            }
        }
        
        private Iso14443bRxTxBaudRateGet iso14bRxTxBaudRateGet_;
        private bool iso14bRxTxBaudRateGet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iso14443bEnableGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14443bEnableGetSelected() {
            return iso14443bEnableGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14443bEnableGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14443bEnableGet(Iso14443bEnableGet val) {
            this.iso14443bEnableGet_ = val;
            // With two alternatives, selecting one has to clear the flag of the other so that only
            // one is encoded.
            iso14443bEnableGet_selected = true;
            
            iso14bRxTxBaudRateGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iso14bRxTxBaudRateGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso14bRxTxBaudRateGetSelected() {
            return iso14bRxTxBaudRateGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso14bRxTxBaudRateGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso14bRxTxBaudRateGet(Iso14443bRxTxBaudRateGet val) {
            this.iso14bRxTxBaudRateGet_ = val;
            iso14bRxTxBaudRateGet_selected = true;
            
            // Without this reset both flags could be true after switching choices, which a CHOICE
            // must never have.
            iso14443bEnableGet_selected = false;
        }
        
        
        
        public void initWithDefaults() {
        }
    }
}
