/*
 * Declares the ICLASS15693DelayTimeGet request as an ASN.1 NULL element. It holds no data, so
 * every instance encodes identically and only its type matters.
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
    [ASN1Null (Name = "ICLASS15693DelayTimeGet" )]            
    public class ICLASS15693DelayTimeGet : IASN1PreparedElement 
    {            
        public void initWithDefaults()
        {
        }       
        /// <summary>
        /// Coder metadata created once for the type and returned by PreparedData for all instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ICLASS15693DelayTimeGet));
        public IASN1PreparedElementData PreparedData
        {
            get {return preparedData; }
        }
    }
}
