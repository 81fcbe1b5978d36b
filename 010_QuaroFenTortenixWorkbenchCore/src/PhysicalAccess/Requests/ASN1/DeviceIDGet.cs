/*
 * Declares the DeviceIDGet request as an ASN.1 NULL element. It has no fields, so every instance
 * encodes the same way and carries only its type.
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
    [ASN1Null (Name = "DeviceIDGet" )]            
    public class DeviceIDGet : IASN1PreparedElement 
    {            
        public void initWithDefaults()
        {  
        }    
        /// <summary>
        /// Coder metadata, created once when the type initializes and returned by PreparedData for
        /// all instances.
        /// </summary>
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(DeviceIDGet));
        public IASN1PreparedElementData PreparedData
        {
            get {return preparedData; }
        }        
    }
}
