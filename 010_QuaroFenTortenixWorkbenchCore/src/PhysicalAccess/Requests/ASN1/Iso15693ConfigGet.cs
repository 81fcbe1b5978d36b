/*
 * Models the ASN.1 CHOICE Iso15693ConfigGet, which has a single alternative, iso15693EnableGet,
 * under context tag 0. Setting the property or calling selectIso15693EnableGet stores the value
 * and raises the selection flag that isIso15693EnableGetSelected reports. The coders read both
 * through the attributes and the shared static prepared data.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       Iso15693ConfigGet ::= CHOICE {
     *         iso15693EnableGet [0] Iso15693EnableGet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "Iso15693ConfigGet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class Iso15693ConfigGet : IASN1PreparedElement {
                
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso15693ConfigGet));
        
        [org.bn.attributes.ASN1Element(Name = "iso15693EnableGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false)]
        public Iso15693EnableGet Iso15693EnableGet
        {
            get { 
                return iso15693EnableGet_;
            }        
            // Goes through the select method, so any assignment, including null, also marks the
            // alternative as selected.
            set {
                selectIso15693EnableGet(value);
            }
        }
        
        private Iso15693EnableGet iso15693EnableGet_;
        /// <summary>
        /// False on a new instance; nothing here clears it once it has been set.
        /// </summary>
        private bool iso15693EnableGet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iso15693EnableGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIso15693EnableGetSelected() {
            return iso15693EnableGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iso15693EnableGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIso15693EnableGet(Iso15693EnableGet val) {
            this.iso15693EnableGet_ = val;
            // There is no other alternative whose flag would need clearing.
            iso15693EnableGet_selected = true;
            
        }
        
        
        
        /// <summary>
        /// Selects nothing, so a fresh instance reports no alternative chosen until a value is set.
        /// </summary>
        public void initWithDefaults() {
        }
    }
}
