/*
 * Models an ASN.1 CHOICE between two NULL requests: FelicaEnableGet under context tag 0 and
 * FelicaRxTxBaudRateGet under tag 1. Each alternative has a stored object and a selection flag.
 * Both the select methods and the property setters keep at most one flag true. A new instance has
 * neither flag set, so no alternative is chosen until a select method or a setter runs.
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
    [ASN1Choice (Name = "FelicaConfigGet" )]            
    public class FelicaConfigGet : IASN1PreparedElement
    {
        /// <summary>
        /// Assigning through this property calls selectFelicaEnableGet, so it also switches the
        /// current alternative.
        /// </summary>
        [ASN1Element (Name = "felicaEnableGet", IsOptional =  false , HasTag =  true, Tag = 0, HasDefaultValue =  false )]
        public FelicaEnableGet FelicaEnableGet
        {
            get { return felicaEnableGet_; }
            set { selectFelicaEnableGet(value); }
        }
        
        [ASN1Element (Name = "felicaRxTxBaudRateGet", IsOptional =  false , HasTag =  true, Tag = 1, HasDefaultValue =  false )]
        public FelicaRxTxBaudRateGet FelicaRxTxBaudRateGet
        {
            get { return felicaRxTxBaudRateGet_; }
            set { selectFelicaRxTxBaudRateGet(value); }
        }
        
        /// <summary>
        /// The two flags, not null checks on the fields, record which alternative is current.
        /// </summary>
        private FelicaEnableGet felicaEnableGet_;
        private bool felicaEnableGet_selected = false;
        private FelicaRxTxBaudRateGet felicaRxTxBaudRateGet_;
        private bool felicaRxTxBaudRateGet_selected = false;
        
        public bool isFelicaEnableGetSelected()
        {
            return this.felicaEnableGet_selected;
        }
        
        /// <summary>
        /// Clears the other flag but leaves the other stored object in place, so its getter can
        /// still return an old value. Selecting with null still marks this alternative as chosen.
        /// </summary>
        public void selectFelicaEnableGet(FelicaEnableGet val)
        {
            this.felicaEnableGet_ = val;
            this.felicaEnableGet_selected = true;
            felicaRxTxBaudRateGet_selected = false;
        }
        
        public bool isFelicaRxTxBaudRateGetSelected()
        {
            return this.felicaRxTxBaudRateGet_selected;
        }
        
        /// <summary>
        /// Mirrors selectFelicaEnableGet. For example, after selectFelicaEnableGet(a) and then
        /// selectFelicaRxTxBaudRateGet(b), only isFelicaRxTxBaudRateGetSelected returns true, yet
        /// the FelicaEnableGet getter still returns a.
        /// </summary>
        public void selectFelicaRxTxBaudRateGet(FelicaRxTxBaudRateGet val)
        {
            this.felicaRxTxBaudRateGet_ = val;
            this.felicaRxTxBaudRateGet_selected = true;
            felicaEnableGet_selected = false;
        }
        
        public void initWithDefaults()
        {
        }

        /// <summary>
        /// Coder metadata built once for the type and shared by all instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(FelicaConfigGet));
        public IASN1PreparedElementData PreparedData
        {
            get { return preparedData; }
        }
    }
}
