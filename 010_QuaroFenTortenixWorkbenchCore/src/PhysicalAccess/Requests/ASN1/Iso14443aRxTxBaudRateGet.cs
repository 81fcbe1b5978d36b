/*
 * Declares the ASN.1 NULL type Iso14443aRxTxBaudRateGet, so an instance has no content of its own.
 * It only exposes a static prepared-data object, created once on first use of the type and shared
 * by all instances.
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
 *         Iso14443aRxTxBaudRateGet ::= NULL 
 *         
 */
[org.bn.attributes.ASN1Null(Name = "Iso14443aRxTxBaudRateGet")]
[org.bn.attributes.ASN1PreparedElement]
public class Iso14443aRxTxBaudRateGet : IASN1PreparedElement{



private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443aRxTxBaudRateGet));

public void initWithDefaults() {
}

public IASN1PreparedElementData PreparedData {
  get {
    return preparedData;
  }
}



}
}
