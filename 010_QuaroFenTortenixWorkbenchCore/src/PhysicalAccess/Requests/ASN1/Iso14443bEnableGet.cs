/*
 * Declares the ASN.1 NULL type Iso14443bEnableGet, which holds no value. An instance only exposes
 * a static prepared-data object, built once for the type, that the coders use to encode and decode
 * it.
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
 *         Iso14443bEnableGet ::= NULL 
 *         
 */
[org.bn.attributes.ASN1Null(Name = "Iso14443bEnableGet")]
[org.bn.attributes.ASN1PreparedElement]
public class Iso14443bEnableGet : IASN1PreparedElement{



private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443bEnableGet));

public void initWithDefaults() {
}

public IASN1PreparedElementData PreparedData {
  get {
    return preparedData;
  }
}



}
}
