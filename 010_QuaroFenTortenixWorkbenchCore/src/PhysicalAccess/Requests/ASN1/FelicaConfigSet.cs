/*
 * Models an ASN.1 CHOICE between FelicaEnableSet under context tag 0 and FelicaRxTxBaudRateSet
 * under tag 1. Each alternative keeps its object and a selection flag. Selecting either one
 * through its method or its property setter clears the other flag, so at most one alternative is
 * marked. A fresh instance has neither alternative selected.
 */
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.coders.der;
using org.bn.types;
using org.bn.utils;

namespace QuaroFen.Tortenix.Workbench.Core.PhysicalAccess.Requests.ASN1
{
    [ASN1PreparedElement]
    [ASN1Choice (Name = "FelicaConfigSet" )]            
    public class FelicaConfigSet : IASN1PreparedElement
    {
        /// <summary>
        /// The setter routes through selectFelicaEnableSet, so assigning here also deselects
        /// FelicaRxTxBaudRateSet.
        /// </summary>
        [ASN1Element (Name = "felicaEnableSet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false )]
        public FelicaEnableSet FelicaEnableSet
        {
            get { return felicaEnableSet_; }
            set { selectFelicaEnableSet(value); }
        }
        
        [ASN1Element (Name = "felicaRxTxBaudRateSet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false )]
        public FelicaRxTxBaudRateSet FelicaRxTxBaudRateSet
        {
            get { return felicaRxTxBaudRateSet_; }
            set { selectFelicaRxTxBaudRateSet(value); }
        }
        
        /// <summary>
        /// Callers use the selected flags to tell which alternative is current; the fields alone do
        /// not show it.
        /// </summary>
        private FelicaEnableSet felicaEnableSet_;
        private bool felicaEnableSet_selected = false;
        private FelicaRxTxBaudRateSet felicaRxTxBaudRateSet_;
        private bool felicaRxTxBaudRateSet_selected = false;
        
        public bool isFelicaEnableSetSelected()
        {
            return this.felicaEnableSet_selected;
        }
        
        /// <summary>
        /// Only the other alternative's flag is cleared; its object stays referenced and its getter
        /// still returns it. Passing null still marks this alternative as selected.
        /// </summary>
        public void selectFelicaEnableSet(FelicaEnableSet val)
        {
            this.felicaEnableSet_ = val;
            this.felicaEnableSet_selected = true;
            felicaRxTxBaudRateSet_selected = false;
        }
        
        public bool isFelicaRxTxBaudRateSetSelected()
        {
            return this.felicaRxTxBaudRateSet_selected;
        }
        
        /// <summary>
        /// Same pattern in reverse. For example, selectFelicaEnableSet(x) followed by
        /// selectFelicaRxTxBaudRateSet(y) leaves isFelicaEnableSetSelected false while the
        /// FelicaEnableSet getter still returns x.
        /// </summary>
        public void selectFelicaRxTxBaudRateSet(FelicaRxTxBaudRateSet val)
        {
            this.felicaRxTxBaudRateSet_ = val;
            this.felicaRxTxBaudRateSet_selected = true;
            felicaEnableSet_selected = false;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Built once per type by the coder factory singleton and returned by PreparedData.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(FelicaConfigSet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
