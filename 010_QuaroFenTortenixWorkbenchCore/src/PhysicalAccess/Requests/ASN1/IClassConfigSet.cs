using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1 {
    /**
     * 
     *       IClassConfigSet ::= CHOICE {
     *         iClass15693EnableSet [3] ICLASS15693EnableSet,
     *         iClass15693DelayTimeSet [4] ICLASS15693DelayTimeSet,
     *         iClass15693TimeoutSet [5] ICLASS15693TimeoutSet,
     *         iClassActallTimeoutSet [6] ICLASSActallTimeoutSet
     *         
     *       }
     *     
     */
    [org.bn.attributes.ASN1Choice(Name = "IClassConfigSet")]
    [org.bn.attributes.ASN1PreparedElement]
    public class IClassConfigSet : IASN1PreparedElement {
                
        /// <summary>
        /// Built once for the type and shared across instances, so selection state never lives
        /// here.
        /// </summary>
        private static org.bn.coders.IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(IClassConfigSet));
        
        /// <summary>
        /// Tags 3 to 6 tell the alternatives apart on the wire and pair with the same tags in the
        /// get variant.
        /// </summary>
        [org.bn.attributes.ASN1Element(Name = "iClass15693EnableSet", IsOptional =  false , HasTag =  true, Tag = 3, HasDefaultValue =  false)]
        public ICLASS15693EnableSet IClass15693EnableSet
        {
            get { 
                return iClass15693EnableSet_;
            }        
            set {
                // Assigning through the property selects this alternative and clears the others,
                // so only the last property set is sent.
                selectIClass15693EnableSet(value);
            }
        }
        
        /// <summary>
        /// The value field alone does not show which alternative is chosen; the flag beside it
        /// does.
        /// </summary>
        private ICLASS15693EnableSet iClass15693EnableSet_;
        private bool iClass15693EnableSet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iClass15693DelayTimeSet", IsOptional =  false , HasTag =  true, Tag = 4, HasDefaultValue =  false)]
        public ICLASS15693DelayTimeSet IClass15693DelayTimeSet
        {
            get { 
                return iClass15693DelayTimeSet_;
            }        
            set {
                selectIClass15693DelayTimeSet(value);
            }
        }
        
        private ICLASS15693DelayTimeSet iClass15693DelayTimeSet_;
        private bool iClass15693DelayTimeSet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iClass15693TimeoutSet", IsOptional =  false , HasTag =  true, Tag = 5, HasDefaultValue =  false)]
        public ICLASS15693TimeoutSet IClass15693TimeoutSet
        {
            get { 
                return iClass15693TimeoutSet_;
            }        
            set {
                selectIClass15693TimeoutSet(value);
            }
        }
        
        private ICLASS15693TimeoutSet iClass15693TimeoutSet_;
        private bool iClass15693TimeoutSet_selected;
        
        [org.bn.attributes.ASN1Element(Name = "iClassActallTimeoutSet", IsOptional =  false , HasTag =  true, Tag = 6, HasDefaultValue =  false)]
        public ICLASSActallTimeoutSet IClassActallTimeoutSet
        {
            get { 
                return iClassActallTimeoutSet_;
            }        
            set {
                selectIClassActallTimeoutSet(value);
            }
        }
        
        private ICLASSActallTimeoutSet iClassActallTimeoutSet_;
        private bool iClassActallTimeoutSet_selected;
        
                
        
        public IASN1PreparedElementData PreparedData {
            get {
                return preparedData;
            }
        }
        
        
        
        /**
         * 
         *      Check the selection status of the element 'iClass15693EnableSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClass15693EnableSetSelected() {
            return iClass15693EnableSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClass15693EnableSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClass15693EnableSet(ICLASS15693EnableSet val) {
            // Null is accepted here; the coder then meets a selected alternative that holds no
            // value.
            this.iClass15693EnableSet_ = val;
            iClass15693EnableSet_selected = true;
            
            // Clearing the other flags keeps at most one alternative selected, which a CHOICE
            // requires; their old values remain but are ignored.
            iClass15693DelayTimeSet_selected = false;
            iClass15693TimeoutSet_selected = false;
            iClassActallTimeoutSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iClass15693DelayTimeSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClass15693DelayTimeSetSelected() {
            return iClass15693DelayTimeSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClass15693DelayTimeSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClass15693DelayTimeSet(ICLASS15693DelayTimeSet val) {
            this.iClass15693DelayTimeSet_ = val;
            iClass15693DelayTimeSet_selected = true;
            
            // Keeps the one-selected rule; drop any of these and an earlier choice could remain
            // selected beside this one.
            iClass15693EnableSet_selected = false;
            iClass15693TimeoutSet_selected = false;
            iClassActallTimeoutSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iClass15693TimeoutSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClass15693TimeoutSetSelected() {
            return iClass15693TimeoutSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClass15693TimeoutSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClass15693TimeoutSet(ICLASS15693TimeoutSet val) {
            this.iClass15693TimeoutSet_ = val;
            iClass15693TimeoutSet_selected = true;
            
            iClass15693EnableSet_selected = false;
            iClass15693DelayTimeSet_selected = false;
            iClassActallTimeoutSet_selected = false;
        }
        
        /**
         * 
         *      Check the selection status of the element 'iClassActallTimeoutSet'.
         *      @return true if selected, false otherwise.
         *     
         */
        public bool isIClassActallTimeoutSetSelected() {
            return iClassActallTimeoutSet_selected;
        }
        
        /**
         * 
         *      Sets the 'iClassActallTimeoutSet' element as selected.
         *      The method could be used to select null-valued elements.
         *      @param val value to be set.
         *     
         */
        public void selectIClassActallTimeoutSet(ICLASSActallTimeoutSet val) {
            this.iClassActallTimeoutSet_ = val;
            iClassActallTimeoutSet_selected = true;
            
            // Leaves the other alternatives' stored values untouched, so read their flags rather
            // than their fields to know what is chosen.
            iClass15693EnableSet_selected = false;
            iClass15693DelayTimeSet_selected = false;
            iClass15693TimeoutSet_selected = false;
        }
        
        
        
        public void initWithDefaults() {
        }
    }
}
