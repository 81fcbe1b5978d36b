// Copies, trimmed to their members, of four of 010's generated ASN.1 classes
// (010_QuaroFenTortenixWorkbenchCore/src/PhysicalAccess/Requests/ASN1: Iso14443bConfigSet, Iso14443bEnableSet,
// Iso14443bRxTxBaudRateSet, ResponseIso14443bConfigGet), used until 010 compiles; then these tests use 010's own.
using org.bn;
using org.bn.attributes;
using org.bn.attributes.constraints;
using org.bn.coders;
using org.bn.types;

namespace Workbench.Tests.Asn1
{
    [ASN1Choice(Name = "Iso14443bConfigSet")]
    [ASN1PreparedElement]
    public class Iso14443bConfigSet : IASN1PreparedElement
    {
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443bConfigSet));
        private Iso14443bEnableSet iso14443bEnableSet_;
        private bool iso14443bEnableSet_selected;
        private Iso14443bRxTxBaudRateSet iso14bRxTxBaudRateSet_;
        private bool iso14bRxTxBaudRateSet_selected;

        [ASN1Element(Name = "iso14443bEnableSet", IsOptional = false, HasTag = true, Tag = 0, HasDefaultValue = false)]
        public Iso14443bEnableSet Iso14443bEnableSet { get { return iso14443bEnableSet_; } set { selectIso14443bEnableSet(value); } }

        [ASN1Element(Name = "iso14bRxTxBaudRateSet", IsOptional = false, HasTag = true, Tag = 1, HasDefaultValue = false)]
        public Iso14443bRxTxBaudRateSet Iso14bRxTxBaudRateSet { get { return iso14bRxTxBaudRateSet_; } set { selectIso14bRxTxBaudRateSet(value); } }

        public IASN1PreparedElementData PreparedData { get { return preparedData; } }
        public bool isIso14443bEnableSetSelected() { return iso14443bEnableSet_selected; }
        public void selectIso14443bEnableSet(Iso14443bEnableSet val) { iso14443bEnableSet_ = val; iso14443bEnableSet_selected = true; iso14bRxTxBaudRateSet_selected = false; }
        public bool isIso14bRxTxBaudRateSetSelected() { return iso14bRxTxBaudRateSet_selected; }
        public void selectIso14bRxTxBaudRateSet(Iso14443bRxTxBaudRateSet val) { iso14bRxTxBaudRateSet_ = val; iso14bRxTxBaudRateSet_selected = true; iso14443bEnableSet_selected = false; }
        public void initWithDefaults() { }
    }

    [ASN1BoxedType(Name = "Iso14443bEnableSet")]
    [ASN1PreparedElement]
    public class Iso14443bEnableSet : IASN1PreparedElement
    {
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443bEnableSet));
        public Iso14443bEnableSet() { }
        public Iso14443bEnableSet(byte[] value) { Value = value; }

        [ASN1OctetString(Name = "Iso14443bEnableSet")]
        [ASN1SizeConstraint(Max = 1L)]
        public byte[] Value { get; set; }

        public void initWithDefaults() { }
        public IASN1PreparedElementData PreparedData { get { return preparedData; } }
    }

    [ASN1BoxedType(Name = "Iso14443bRxTxBaudRateSet")]
    [ASN1PreparedElement]
    public class Iso14443bRxTxBaudRateSet : IASN1PreparedElement
    {
        private static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(Iso14443bRxTxBaudRateSet));
        public Iso14443bRxTxBaudRateSet() { }
        public Iso14443bRxTxBaudRateSet(byte[] value) { Value = value; }

        [ASN1OctetString(Name = "Iso14443bRxTxBaudRateSet")]
        [ASN1SizeConstraint(Max = 1L)]
        public byte[] Value { get; set; }

        public void initWithDefaults() { }
        public IASN1PreparedElementData PreparedData { get { return preparedData; } }
    }

    [ASN1PreparedElement]
    [ASN1BoxedType(Name = "ResponseIso14443bConfigGet")]
    public class ResponseIso14443bConfigGet : IASN1PreparedElement
    {
        static IASN1PreparedElementData preparedData = CoderFactory.getInstance().newPreparedElementData(typeof(ResponseIso14443bConfigGet));

        [ASN1Element(Name = "ResponseIso14443bConfigGet", IsOptional = false, HasTag = true, Tag = 29, HasDefaultValue = false)]
        public Iso14443bConfigSet Value { get; set; }

        public void initWithDefaults() { }
        public IASN1PreparedElementData PreparedData { get { return preparedData; } }
    }
}
