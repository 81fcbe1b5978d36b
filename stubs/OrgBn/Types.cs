// Stand-in for the ASN.1 library's value types (org.bn.types) that 010's generated classes use.
namespace org.bn.types
{
    /// <summary>An OBJECT IDENTIFIER in dotted form, e.g. "1.3.6.1.4.1".</summary>
    public class ObjectIdentifier
    {
        public ObjectIdentifier(string value) { Value = value; }
        public string Value { get; set; }
    }

    /// <summary>A BIT STRING's bytes.</summary>
    public class BitString
    {
        public BitString(byte[] value) { Value = value; }
        public byte[] Value { get; set; }
    }

    /// <summary>The value of an ASN.1 NULL.</summary>
    public class NullObject { }
}
