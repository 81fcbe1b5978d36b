/*
 * Declares the HfControllerTypeGet request as an ASN.1 NULL element. Having no state, it encodes
 * the same way every time.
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
    [ASN1Null (Name = "HfControllerTypeGet" )]            
    public class HfControllerTypeGet : IASN1PreparedElement 
    {       
        public void initWithDefaults()
        {
        }        
        /// <summary>
        /// Prepared coder metadata built once for the type and returned by PreparedData for all
        /// instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(HfControllerTypeGet));
        public IASN1PreparedElementData PreparedData
        {
            get {return preparedData; }
        }
    }
}
