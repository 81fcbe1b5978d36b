using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       IClassConfigGet ::= CHOICE {
     *         iClass15693EnableGet [3] ICLASS15693EnableGet,
     *         iClass15693DelayTimeGet [4] ICLASS15693DelayTimeGet,
     *         iClass15693TimeoutGet [5] ICLASS15693TimeoutGet,
     *         iClassActallTimeoutGet [6] ICLASSActallTimeoutGet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "IClassConfigGet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class IClassConfigGet : IASN1PreparedElement {
                
        /// <summary>
        /// Built once for the type and shared across instances, so selection state never lives
        /// here.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(IClassConfigGet));
        
        /// <summary>
        /// Tags 3 to 6 tell the alternatives apart on the wire; changing a tag changes what the
        /// reader receives.
        /// </summary>
        [org.bn.attributes.ASN1Element(Name = "iClass15693EnableGet", IsOptional =  false , HasTag =  true, Tag = 3, HasDefaultValue =  false)]
        public ICLASS15693EnableGet IClass15693EnableGet
        {
            get { 
                return iClass15693EnableGet_;
            }        
            set {
                // Assigning through the property also selects this alternative and clears the
                // others, so setting two properties leaves only the last one selected.
                selectIClass15693EnableGet(value);
            }
        }
        
        /// <summary>
        /// The value field alone does not show which alternative is chosen; the flag beside it
        /// does.
        /// </summary>
        private ICLASS15693EnableGet iClass15693EnableGet_;
        private bool iClass15693EnableGet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iClass15693DelayTimeGet", IsOptional =  false , HasTag =  true, Tag = 4, HasDefaultValue =  false)]
        public ICLASS15693DelayTimeGet IClass15693DelayTimeGet
        {
            get { 
                return iClass15693DelayTimeGet_;
            }        
            set {
                selectIClass15693DelayTimeGet(value);
            }
        }
        
        private ICLASS15693DelayTimeGet iClass15693DelayTimeGet_;
        private bool iClass15693DelayTimeGet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iClass15693TimeoutGet", IsOptional =  false , HasTag =  true, Tag = 5, HasDefaultValue =  false)]
        public ICLASS15693TimeoutGet IClass15693TimeoutGet
        {
            get { 
                return iClass15693TimeoutGet_;
            }        
            set {
                selectIClass15693TimeoutGet(value);
            }
        }
        
        private ICLASS15693TimeoutGet iClass15693TimeoutGet_;
        private bool iClass15693TimeoutGet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iClassActallTimeoutGet", IsOptional =  false , HasTag =  true, Tag = 6, HasDefaultValue =  false)]
        public ICLASSActallTimeoutGet IClassActallTimeoutGet
        {
            get { 
                return iClassActallTimeoutGet_;
            }        
            set {
                selectIClassActallTimeoutGet(value);
            }
        }
        
        private ICLASSActallTimeoutGet iClassActallTimeoutGet_;
        private bool iClassActallTimeoutGet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iClass15693EnableGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClass15693EnableGetSelected() {
            return iClass15693EnableGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClass15693EnableGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClass15693EnableGet(ICLASS15693EnableGet val) {
            // Selection does not reject null, since the chosen alternative is a bare type whose
            // value may be null.
            this.iClass15693EnableGet_ = val;
            iClass15693EnableGet_selected = true;
            
            // Clearing the other flags keeps at most one alternative selected, which a CHOICE
            // requires; their old values stay in their fields but are no longer selected.
            iClass15693DelayTimeGet_selected = false;
            iClass15693TimeoutGet_selected = false;
            iClassActallTimeoutGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iClass15693DelayTimeGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClass15693DelayTimeGetSelected() {
            return iClass15693DelayTimeGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClass15693DelayTimeGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClass15693DelayTimeGet(ICLASS15693DelayTimeGet val) {
            this.iClass15693DelayTimeGet_ = val;
            iClass15693DelayTimeGet_selected = true;
            
            // Keeps the one-selected rule; drop any of these and an earlier choice could remain
            // selected beside this one.
            iClass15693EnableGet_selected = false;
            iClass15693TimeoutGet_selected = false;
            iClassActallTimeoutGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iClass15693TimeoutGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClass15693TimeoutGetSelected() {
            return iClass15693TimeoutGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClass15693TimeoutGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClass15693TimeoutGet(ICLASS15693TimeoutGet val) {
            this.iClass15693TimeoutGet_ = val;
            iClass15693TimeoutGet_selected = true;
            
            iClass15693EnableGet_selected = false;
            iClass15693DelayTimeGet_selected = false;
            iClassActallTimeoutGet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iClassActallTimeoutGet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClassActallTimeoutGetSelected() {
            return iClassActallTimeoutGet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClassActallTimeoutGet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClassActallTimeoutGet(ICLASSActallTimeoutGet val) {
            this.iClassActallTimeoutGet_ = val;
            iClassActallTimeoutGet_selected = true;
            
            // Leaves the other alternatives' stored values untouched, so read their flags rather
            // than their fields to know what is chosen.
            iClass15693EnableGet_selected = false;
            iClass15693DelayTimeGet_selected = false;
            iClass15693TimeoutGet_selected = false;
        }
        
        
        
        public void initWithDefaults() {
        }
    }
}
